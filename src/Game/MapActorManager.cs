/*
 * Places the player's team and capture flags on the world map. On enable it subscribes to team
 * events, positions the team from the current fight type and creates flags. SetTeamPosOnMap
 * converts a scene's map coordinates into a local target, which Update approaches at a fixed speed
 * through MovingTeam. Per-actor markers are built by InitData and refreshed by UpdateActorOnMap.
 * OnMapScale counter-scales the markers so they keep their on-screen size while the map zooms.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
    public class MapActorManager : MonoBehaviour
    {
        public UI2DSprite m_Map;
        public GameObject m_MapActorsContainer;
        public MapSceneManager m_MapSceneManager;
        public GameObject m_ActorOnMapPrefab;
        public GameObject m_TeamOnMap;

        public UISprite m_TeamAction;
        public GameObject m_FlagPrefab;

        /// <summary>
        /// Target local position for the team marker; it is only meaningful while m_HasTarget is
        /// true.
        /// </summary>
        private Vector2 m_vec2RunDest;
        private bool m_HasTarget;
        private List<ActorOnMap> m_ActorOnMapList = new List<ActorOnMap>();
        /// <summary>
        /// Flag objects keyed by scene id; a scene gets at most one flag, so RefreshFlags never
        /// creates duplicates.
        /// </summary>
        private Dictionary<int, GameObject> m_FlagMap = new Dictionary<int, GameObject>();

        /// <summary>
        /// Last zoom factor from OnMapScale, reused when the team marker is given a new target.
        /// </summary>
        private float m_CurrentScale = 1.0f;
        /// <summary>
        /// Direction of the previous movement step, used to detect when the marker has passed its
        /// target.
        /// </summary>
        private Vector2 m_vec2LastDistance = new Vector2(0, 0);
        /// <summary>
        /// Speed in local units per second: 360, which is about 6 units per frame at 60 frames per
        /// second.
        /// </summary>
        private float m_fMoveSpeed = 1.0f * 360.0f;


        // Use this for initialization
        void Start()
        {

        }

        void OnEnable()
        {
            Game.team.onFightRequestReply += OnTeamInfoUpdate;
            Game.team.onBossKill += OnBossKill;
            // Calls the handler once with the current fight type, so the team marker is placed
            // without waiting for a reply event.
            OnTeamInfoUpdate(Game.player.FightType);
            RefreshFlags();
        }

        void OnDisable()
        {
            Game.team.onFightRequestReply -= OnTeamInfoUpdate;
            Game.team.onBossKill -= OnBossKill;
        }

        /// <summary>
        /// Returns true only on the frame the marker reaches its target; Update ignores the result.
        /// </summary>
        bool MovingTeam()
        {
            if (!m_HasTarget)
                return false;

            Vector2 vec2CurPos = m_TeamOnMap.transform.localPosition;
            Vector2 vec2Dest = m_vec2RunDest;

            Vector2 vec2Vector = vec2Dest - vec2CurPos;
            // Arrival means being within 0.01 units of the target or having passed it. After an
            // overshoot the new direction points back, so its dot product with the previous
            // direction turns negative. On the first step the previous direction is zero, the dot
            // is 0, and this does not count as arrival.
            if (vec2Vector.magnitude <= 0.01 || Vector2.Dot(vec2Vector, m_vec2LastDistance) < 0.0f)
            {
                m_TeamOnMap.transform.localPosition = vec2Dest;
                m_HasTarget = false;
                return true;
            }
            vec2Vector.Normalize();
            m_vec2LastDistance = vec2Vector;
            vec2Vector *= m_fMoveSpeed;

            vec2CurPos.x += vec2Vector.x * Time.deltaTime;
            vec2CurPos.y += vec2Vector.y * Time.deltaTime;
            // A new Vector3 keeps the marker's current z instead of letting a Vector2 conversion
            // set z to 0.
            Vector3 v = new Vector3();
            v.x = vec2CurPos.x;
            v.y = vec2CurPos.y;
            v.z = m_TeamOnMap.transform.localPosition.z;
            m_TeamOnMap.transform.localPosition = v;
            return false;
        }

        // Update is called once per frame
        void Update()
        {
            MovingTeam();
        }

        void OnTeamInfoUpdate(Beltefen.BattleType type)
        {
            // With no fight, or with player-versus-player, Babel and farm types, the team goes to
            // scene 0. Map fights, invasions and boss challenges use the team's fight scene. Any
            // type not listed leaves the marker where it is.
            if (type == Beltefen.BattleType.NONE)
            {
                m_TeamOnMap.gameObject.SetActive(true);
                m_TeamAction.spriteName = "challenge";
                SetTeamPosOnMap(0);
                return;
            }

            if (type == Beltefen.BattleType.PEOPLE_VS_PEOPLE || type == Beltefen.BattleType.PLAYER_SOLO_PLAYER || type == Beltefen.BattleType.HOURS_PEOPLE_VS_PEOPLE)
            {
                m_TeamOnMap.gameObject.SetActive(true);
                m_TeamAction.spriteName = "challenge";
                SetTeamPosOnMap(0);
                return;
            }

            if (type == Beltefen.BattleType.MAP_INVADE)
            {
                m_TeamOnMap.gameObject.SetActive(true);
                m_TeamAction.spriteName = "challenge";
                SetTeamPosOnMap(Game.team.GetTeamFightScen());
                return;
            }

            if (type == Beltefen.BattleType.MAP_FIGHT)
            {
                m_TeamOnMap.gameObject.SetActive(true);
                m_TeamAction.spriteName = "challenge";
                SetTeamPosOnMap(Game.team.GetTeamFightScen());
                return;
            }

            if (type == Beltefen.BattleType.BOSS_CHALLENGE || type == Beltefen.BattleType.BOSS_CHALLENGE)
            {
                m_TeamOnMap.gameObject.SetActive(true);
                m_TeamAction.spriteName = "challenge";
                SetTeamPosOnMap(Game.team.GetTeamFightScen());
                return;
            }

            if (type == Beltefen.BattleType.BABEL_FIGHT || type == Beltefen.BattleType.COW_FARM || type == Beltefen.BattleType.RAIN_BOW_FARM)
            {
                m_TeamOnMap.gameObject.SetActive(true);
                m_TeamAction.spriteName = "challenge";
                SetTeamPosOnMap(0);
                return;
            }
        }

        void OnBossKill()
        {
            RefreshFlags();
        }

        void InitData()
        {
            // Destroys every existing marker before rebuilding, so repeated calls do not pile up
            // objects.
            while (m_ActorOnMapList.Count > 0)
            {
                NGUITools.Destroy(m_ActorOnMapList[0].gameObject);
                m_ActorOnMapList.RemoveAt(0);
            }
            m_ActorOnMapList.Clear();


            int c = Game.player.ActorCount;
            if (c == 0)
                return;

            for (int i = 0; i < c; ++i)
            {
                ulong guid = Game.player[i];
                ActorData ad = Game.actors.FindActor(guid);
                if (ad == null)
                {
                    Game.GameLogError("can not find data for " + guid);
                    continue;
                }
                AddActorToList(ad);
                // Markers are created inactive and UpdateActorOnMap keeps them inactive, changing
                // only their action sprite.
                UpdateActorOnMap(guid);
            }

        }

        void AddActorToList(ActorData actorData)
        {
            GameObject go = NGUITools.AddChild(m_MapActorsContainer, m_ActorOnMapPrefab);
            ActorOnMap actor = go.GetComponent<ActorOnMap>();
            actor.SetActor(actorData.guid, actorData.head);
            go.SetActive(false);
            m_ActorOnMapList.Add(actor);
        }

        void RefreshFlags()
        {
            // Scans scene ids 0 to 98, the same 99-entry range MapSceneManager uses.
            for (int i = 0; i < 99; ++i)
            {
                DynamicScene scene = Game.scenes.GetScene(i);
                if (scene != null)
                {
                    Scene staticScene = Game.scenemgr.GetScene(scene.m_Id);
                    float x = staticScene.m_PositionX;
                    float y = staticScene.m_PositionY;
                    // Scenes that already have a flag are skipped, so this method only ever adds
                    // flags and never removes them.
                    if (m_FlagMap.ContainsKey(scene.m_Id))
                        continue;
                    if (scene.m_State == Beltefen.SceneState.CAPTURE)
                    {
                        GameObject go = NGUITools.AddChild(m_MapActorsContainer, m_FlagPrefab);
                        UISprite sprite = go.GetComponent<UISprite>();
                        sprite.spriteName = "tb";
                        go.SetActive(true);

                        Vector2 posit = new Vector2();
                        // Map coordinates have a top-left origin with y pointing down. This
                        // converts them to a centred origin with y pointing up, plus 25 on y. For
                        // a 1000 by 600 map and a scene at (300, 100), x = 300 - 500 = -200 and y
                        // = 300 - 100 + 25 = 225.
                        posit.x = x - m_Map.width / 2;
                        posit.y = m_Map.height / 2 - y + 25;

                        // Workaround for iOS: assigning the Vector2 directly to localPosition gives imprecise values.
                        Vector3 v = new Vector3();
                        v.x = posit.x;
                        v.y = posit.y;
                        v.z = go.transform.localPosition.z;
                        go.transform.localPosition = v;
                        m_FlagMap.Add(scene.m_Id, go);
                    }
                }
            }
            for (int i = 0; i < 99; ++i)
            {
                // Flags for scenes whose id does not exceed HasDefeatedBossLevel switch to the
                // "tbl" sprite; with level 3, the flags for scenes 0 to 3 change.
                if (m_FlagMap.ContainsKey(i) && Game.player.HasDefeatedBossLevel >= i)
                {
                    GameObject go = m_FlagMap[i];
                    UISprite flag = go.GetComponent<UISprite>();
                    flag.spriteName = "tbl";
                }
            }
        }

        void SetTeamPosOnMap(int sceneId)
        {
            Scene scene = Game.scenemgr.GetScene(sceneId);
            if (scene != null)
            {
                Vector2 posit = m_TeamOnMap.transform.localPosition;
                // This is the same conversion as for flags, without the 25 offset. m_Map.width and
                // height are integers, so an odd width such as 1001 halves to 500.
                posit.x = scene.m_PositionX - m_Map.width / 2;
                posit.y = m_Map.height / 2 - scene.m_PositionY;

                m_vec2RunDest = posit;

                // Reapplies the counter-scale for the current zoom; a scale of 2 gives the marker
                // a scale of 0.5.
                m_TeamOnMap.transform.localScale = new Vector3(1.0f / m_CurrentScale, 1.0f / m_CurrentScale, 1.0f / m_CurrentScale);
                m_HasTarget = true;
                // Clearing the last direction stops a direction left from an earlier move from
                // being read as an overshoot.
                m_vec2LastDistance = new Vector2(0, 0);

                Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "UpdateActorOnMap find scene, pos: " + posit);

                if (m_MapSceneManager != null)
                {
                    // The map view is also panned, but MapSceneManager ignores scene id 0, so the
                    // view stays put when the team returns to scene 0.
                    m_MapSceneManager.FlyToScene(sceneId);
                }
            }
            else
            {
                Game.GameLogError("can not find scene " + sceneId + " for team");
            }
        }

        void UpdateActorOnMap(ulong guid)
        {
            Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "UpdateActorOnMap: " + guid);
            foreach (ActorOnMap actor in m_ActorOnMapList)
            {
                if (actor.m_Guid == guid)
                {
                    ActorData actorData = Game.actors.FindActor(guid);
                    // Assumes FindActor succeeds for every guid that has a marker.
                    Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "UpdateActorOnMap find data, state: " + actorData.state);
                    actor.gameObject.SetActive(false);
                    actor.SetAction(GetActionByOnHookState(actorData.state));
                    break;
                }
            }
        }

        public void OnTeamClicked()
        {
            Global.GetMainUi().SetTab("battle");
        }

        public void OnMapScale(float scale)
        {
            m_CurrentScale = scale;
            foreach (ActorOnMap actor in m_ActorOnMapList)
            {
                // Inactive markers keep their old scale.
                if (actor.gameObject.activeInHierarchy)
                {
                    actor.transform.localScale = new Vector3(1.0f / scale, 1.0f / scale, 1.0f / scale);
                }

            }
            m_TeamOnMap.transform.localScale = new Vector3(1.0f / scale, 1.0f / scale, 1.0f / scale);
        }

        void OnActorInfoUpdate(ulong guid, ActorManager.ACTOR_DATA_CHANGE_TYPE type, int value, int oldValue)
        {
            // Only scene, experience and on-hook changes affect a marker's action sprite.
            if (type == ActorManager.ACTOR_DATA_CHANGE_TYPE.SCENE
                || type == ActorManager.ACTOR_DATA_CHANGE_TYPE.EXP
                || type == ActorManager.ACTOR_DATA_CHANGE_TYPE.ONHOOK_REPLY
                || type == ActorManager.ACTOR_DATA_CHANGE_TYPE.ONHOOK_FINISH)
            {
                UpdateActorOnMap(guid);
            }
        }

        void OnActorCountUpdate(ulong guid, bool isAdd)
        {
            InitData();
        }

        string GetActionByOnHookState(Beltefen.State state)
        {
            // Actors in the ONHOOK_CLOSED state show "button_plan"; every other state shows "ask".
            if (state == Beltefen.State.ONHOOK_CLOSED)
            {
                return "button_plan";
            }
            return "ask";
        }
    }
}
