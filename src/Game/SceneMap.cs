/*
 * Draws one group of stages on the map. SetScene loads the group that holds a scene, and OnUpdate
 * colours one flag per stage by progress, marks the stage being fought with the team marker and
 * shows a boss icon on the last stage. Flag buttons open the scene info panel for their stage. The
 * previous and next buttons move between groups in the same chapter, and the next button is
 * limited by how far the player has got. While enabled, the map follows fight request replies.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
    public class SceneMap : MonoBehaviour
    {
        /// <summary>
        /// Bounds for group ids when stepping between groups.
        /// </summary>
        private const int s_k_minGroupId = 0;
        private const int s_k_maxGroupId = 41;

        public UISprite[] m_Flags;
        public UILabel m_AreaName;

        private int m_curScene;
        /// <summary>
        /// Stages of the current group, indexed the same way as m_Flags.
        /// </summary>
        List<Scene> m_PartList;

        public GameObject m_TeamOnMap;
        public UISprite m_TeamAction;

        // Use this for initialization
        void OnEnable()
        {
            SetScene(Game.team.GetTeamFightScen());

            // OnDisable removes this handler, so each enable adds exactly one.
            Game.team.onFightRequestReply += OnTeamInfoUpdate;
        }

        void OnDisable()
        {
            Game.team.onFightRequestReply -= OnTeamInfoUpdate;
        }

        /// <summary>
        /// Moves the map to the battleground's current scene. A value of -1 means there is none,
        /// and the map is left as it is.
        /// </summary>
        void OnTeamInfoUpdate(Beltefen.BattleType type)
        {
            BattleGround battleground = GameObject.FindGameObjectWithTag("BattleGround").GetComponent<BattleGround>(); //战场
            if (battleground == null || battleground.CurrentSceneId == -1)
            {
                return;
            }

            SetScene(battleground.CurrentSceneId);
        }

        void Start()
        {
            OnUpdate();
        }

        // Update is called once per frame
        void Update()
        {

        }

        void InitData()
        {

        }

        public void SetScene(int sceneId)
        {
            // An unknown id leaves everything unchanged.
            Scene scene = Game.scenemgr.GetScene(sceneId);
            if (scene == null)
            {
                return;
            }
            m_curScene = sceneId;

            // [b] and [/b] are NGUI bold markup.
            m_AreaName.text = "[b]" + scene.m_AreaName + "[/b]";

            m_PartList = Game.scenemgr.GetGroupPartByGroupId(scene.m_GroupId);

            // The team marker stays hidden until OnUpdate finds the current battle stage in this
            // group.
            m_TeamOnMap.gameObject.SetActive(false);

            OnUpdate();
        }

        void OnUpdate()
        {
            // m_Flags needs at least as many entries as the group has stages; extra flags stay
            // hidden.
            if (m_PartList != null)
            {
                for (int i = 0; i < m_Flags.Length; i++)
                {
                    m_Flags[i].gameObject.SetActive(false);
                    m_Flags[i].transform.FindChild("Head").gameObject.SetActive(false);
                }

                for (int i = 0; i < m_PartList.Count; i++)
                {
                    m_Flags[i].gameObject.SetActive(true);

					DynamicScene dscene = Game.scenes.GetScene(m_PartList[i].m_Id);
					// Stages with no dynamic scene data keep a visible flag whose label and colour
					// are not updated.
					if(dscene!=null)
					{
	                    UILabel label = m_Flags[i].transform.FindChild("Label").GetComponent<UILabel>();
	                    label.text = "[b]" + m_PartList[i].m_SceneName + "[/b]";

	                    if (label != null)
	                    {
	                        // Stage ids at or below HasDefeatedBossLevel count as cleared and get
	                        // a white flag with a green label. Later stages are greyed and get a
	                        // dark green label.
	                        if (m_PartList[i].m_Id <= Game.player.HasDefeatedBossLevel)
	                        {
	                            m_Flags[i].color = Color.white;
	                            label.color = Color.green;
	                        }
	                        else
	                        {
	                            m_Flags[i].SetGray();

	                            label.color = new Color(0, 0.5f, 0, 1);
	                        }
	                    }

	                    BattleGround battleground = GameObject.FindGameObjectWithTag("BattleGround").GetComponent<BattleGround>(); //战场
	                    if (battleground != null)
	                    {
	                        // The stage being fought gets the tb sprite and the team marker just
	                        // below its flag: a flag at (120, 40) puts the marker at (118, -25).
	                        if (m_PartList[i].m_Id == (int)Game.player.m_cur_battleid)
	                        {
	                            m_Flags[i].spriteName = "tb";
	                            m_Flags[i].color = Color.white;
	                            label.color = Color.green;

	                            m_TeamOnMap.gameObject.SetActive(true);

	                            Vector2 va = m_TeamOnMap.transform.localPosition;
	                            va.x = m_Flags[i].transform.localPosition.x - 2;
	                            va.y = m_Flags[i].transform.localPosition.y - 65;
	                            m_TeamOnMap.transform.localPosition = va;
	                        }
	                        else
	                        {
	                            m_Flags[i].spriteName = "tbl";
	                        }
	                    }

	                    // Only the last stage shows a head, using the icon of the first monster in
	                    // its boss pool that is flagged as a boss. If none is, the sprite keeps
	                    // its previous name.
	                    if (i == m_PartList.Count - 1)
	                    {
	                        UISprite head = m_Flags[i].transform.FindChild("Head").GetComponent<UISprite>();
	                        if (head != null)
	                        {
	                            head.gameObject.SetActive(true);

	                            foreach (int monsterid in m_PartList[i].m_BossIdPool)
	                            {
	                                MonsterType monstertype = Game.MonsterTypemgr.GetMonsterType(monsterid);
	                                if (monstertype != null && monstertype.is_boss == true)
	                                {
	                                    head.spriteName = monstertype.m_icon;
	                                    break;
	                                }
	                            }
	                        }
	                    }
					}
                }
            }
        }

        public void OnPart0Click()
        {
            OnSceneClick(0);
        }

        public void OnPart1Click()
        {
            OnSceneClick(1);
        }

        public void OnPart2Click()
        {
            OnSceneClick(2);
        }

        public void OnPart3Click()
        {
            OnSceneClick(3);
        }

        public void OnPart4Click()
        {
            OnSceneClick(4);
        }

        /// <summary>
        /// offset indexes m_PartList, so it must be below the group's stage count.
        /// </summary>
        public void OnSceneClick(int offset)
        {
            SceneInfo sceneInfo = Global.GetUiManager().OpenPanel(UI_NAME.SCENE_INFO, false).GetComponent<SceneInfo>();
            sceneInfo.SetScene(m_PartList[offset].m_Id);
        }

        /// <summary>
        /// Goes to the first scene in the same chapter whose group id is one lower. At group 0, or
        /// if no such scene exists, nothing changes.
        /// </summary>
        public void OnPreSceneGroupClick()
        {
            Scene curscene = Game.scenemgr.GetScene(m_curScene);
            if (curscene == null)
            {
                return;
            }

            if (curscene.m_GroupId <= s_k_minGroupId)
            {
                return;
            }

            List<Scene> scenes = Game.scenemgr.GetScenesByChapter(curscene.m_Chapter);

            for (int i = 0; i < scenes.Count; i++)
            {
                if (scenes[i].m_GroupId == curscene.m_GroupId - 1)
                {
                    SetScene(scenes[i].m_Id);
                    break;
                }
            }
        }

        /// <summary>
        /// Finds the next group in the same chapter. If the player's furthest cleared scene lies in
        /// a lower group, the first scene found in the next group is shown. Otherwise that scene is
        /// shown when the cleared level is past it, and the cleared scene itself is shown when it
        /// is not. Example: the next group starts at scene 20 and the cleared level is 22 in that
        /// group, so scene 20 is shown.
        /// </summary>
        public void OnNextSceneGroupClick()
        {
            Scene curscene = Game.scenemgr.GetScene(m_curScene);
            if (curscene == null)
            {
                return;
            }

            if (curscene.m_GroupId >= s_k_maxGroupId)
            {
                return;
            }

            List<Scene> scenes = Game.scenemgr.GetScenesByChapter(curscene.m_Chapter);
            Scene maxscene = Game.scenemgr.GetScene(Game.player.HasDefeatedBossLevel);

            // An unknown furthest-cleared scene stops the move.
            if (maxscene == null)
            {
                return;
            }
            for (int i = 0; i < scenes.Count; i++)
            {
                if (scenes[i].m_GroupId == curscene.m_GroupId + 1)
                {
                    if (maxscene.m_GroupId < scenes[i].m_GroupId)
                    {
                        SetScene(scenes[i].m_Id);
                        return;
                    }
                    else
                    {
                        if (Game.player.HasDefeatedBossLevel > scenes[i].m_Id)
                        {
                            SetScene(scenes[i].m_Id);
                            return;
                        }
                        else
                        {
                            SetScene(Game.player.HasDefeatedBossLevel);
                            return;
                        }
                    }
                }
            }
        }
    }
}
