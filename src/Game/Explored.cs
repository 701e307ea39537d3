/*
 * Drives the widget that shows how far the current scene has been explored. Start finds the
 * BattleGround by tag, and while the widget is enabled it listens to player updates; a
 * SCENE_EXPLORED update refreshes it through SetSceneBattleTimes for the BattleGround's current
 * scene id. SetSceneBattleTimes compares the player's HasDefeatedBossLevel with that id and calls
 * either SetProgress or SetFinished. Those two set m_CanNext, which OnNextSceneClicked checks
 * before it opens the scene info panel for the id after the current one.
 */
using UnityEngine;

namespace Game
{
    public class Explored : MonoBehaviour {

        public UISprite m_Progress;
        public UILabel m_Label;
        public UILabel m_Percent;
        public UISprite m_Icon;

        public UISprite m_FrameOk;
        public UISprite m_AnimationOk;

        /// <summary>
        /// Set true only by SetFinished and false only by SetProgress, and read by
        /// OnNextSceneClicked to decide between a notice and opening the next scene.
        /// </summary>
        public bool m_CanNext = false;

        BattleGround m_b;
        // Use this for initialization
        void Start () {
            m_b = GameObject.FindGameObjectWithTag("BattleGround").GetComponent<BattleGround>();
        }
    
        // Update is called once per frame
        void Update () {
        }

        /// <summary>
        /// The handler is added on enable and removed on disable, so a hidden widget gets no player
        /// updates and each enable leaves exactly one subscription.
        /// </summary>
        void OnEnable()
        {
            Game.player.OnPlayerUpdate += player_OnPlayerUpdate;
        }

        void OnDisable()
        {
            Game.player.OnPlayerUpdate -= player_OnPlayerUpdate;
        }


        void player_OnPlayerUpdate(PlayerManager.UpdateType type, int diff, int param)
        {
            if (type == PlayerManager.UpdateType.SCENE_EXPLORED)
            {
                // The refresh waits until Start has found the BattleGround and that BattleGround
                // reports a scene id other than -1.
                if(m_b==null || m_b.CurrentSceneId==-1)
                {
                    return;
                }
                SetSceneBattleTimes(m_b.CurrentSceneId,0);
            }
        }

        void SetProgress(int now, int max,string prefix, string surfix)
        {

            m_Icon.gameObject.SetActive(true);

            m_CanNext = false;
            m_FrameOk.gameObject.SetActive(false);
            m_AnimationOk.gameObject.SetActive(false);
            m_Label.gameObject.SetActive(true);

            m_Label.text = prefix + now + "/" + max + surfix;
            // Example: now 3 and max 10 give a fill of 0.3, and the P1 format shows 30.0 with the
            // culture's percent sign.
            float percent = (float)now / (float)max;
            m_Progress.fillAmount = percent;
            m_Percent.text = string.Format("{0:P1}", percent);
        }

        void SetFinished(bool challengeBoss)
        {
            // This runs before fillAmount is forced to 1 below. So the hint or guide fires only on
            // the call that switches the widget from progress to finished, and only while
            // HasDefeatedBossLevel is under 3.
            if (m_Progress.fillAmount != 1 && Game.player.HasDefeatedBossLevel < 3)
            {
                if (Game.player.CheckNewbieContent(4))
                {

                    GameObject t = transform.Find("Container/Next").gameObject;

                    Global.GetUiManager().ShowNBNotify("探索度满，点击挑战boss", NoneBlockNotify.TipsPosition.DOWN, t);

                } else
                {
                    Global.GetNewbieGuide().TriggerGuide(Beltefen.NewbieGuideContent.GUIDE_FIRST_BOSS);
                }
            }

            if (challengeBoss)
            {
                m_Label.text = "挑战boss！";
            }
            else
            {
                m_Label.text = "下一场景";
            }
            m_CanNext = true;
            m_Icon.gameObject.SetActive(false);
            m_FrameOk.gameObject.SetActive(true);
            m_AnimationOk.gameObject.SetActive(true);

            m_Progress.fillAmount = 1;

        }

        public void OnNextSceneClicked()
        {
            if (!m_CanNext)
            {
                Global.GetMainUi().SendNotifyMessage("探索度满就能激活下一关挑战事件！");
                return;
            }
            if (m_b != null)
            {
                UiManager uiManager = Global.GetUiManager();

                SceneInfo sceneInfo = uiManager.OpenPanel(UI_NAME.SCENE_INFO, true).GetComponent<SceneInfo>();

                sceneInfo.SetScene(m_b.CurrentSceneId + 1);
            }
        }

        public void SetSceneBattleTimes(int sceneId, int battleTimes)
        {
            if (Game.player.CheckNewbieContent(20) || Game.player.Level>1)
            {
                // A scene id equal to the defeated-boss level is the scene still to clear. It
                // shows as finished with a boss challenge once the explored count reaches
                // m_MaxExplored, and as a count until then. A lower id is a scene already passed,
                // which shows as finished with no boss.
                if (Game.player.HasDefeatedBossLevel == sceneId)
                {
                    Scene s = Game.scenemgr.GetScene(sceneId); 
                    if (s == null)
                    {
                        return;
                    }
                    if (s.m_MaxExplored <= Game.player.m_Scene_Explored)
                    {
                        SetFinished(true);
                    }
                    else
                    {
                        SetProgress(Game.player.m_Scene_Explored, s.m_MaxExplored, "杀死小怪：", "波");
                    }
                }
                else if (Game.player.HasDefeatedBossLevel > sceneId)
                {
                    SetFinished(false);
                }
                else
                {
                    m_Label.text = "出错了";
                }
            }
        }

    }

}
