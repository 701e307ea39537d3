/*
 * A notification panel for a newly accepted or a completed quest. ShowNew or ShowFinished fills
 * the labels and sets m_Shoot. The next Update then plays the matching sound and sets the title,
 * so these show one frame after the call. For a completed quest, onOk either opens the
 * choose-one-of-four reward panel or closes right away. Closing raises onQuestNotifyClosed and
 * hands the object to the UI manager. If the reward text set m_Crystal or m_Coin, OnDisable spawns
 * the flying effect from the reward label.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using Beltefen;
using UnityEngine;

namespace Game
{
    public class QuestNotify : MonoBehaviour
    {
        public UILabel m_Title;
        public UILabel m_QuestName;
        public UILabel m_QuestDiscription;
        public UILabel m_Reward;
        public UILabel m_Text;

        public UILabel m_ButtonLabel;

        public GameObject m_TakeReward;

        public GameObject m_Close;

        public GameObject m_Acommplished;

        /// <summary>
        /// True for a new quest, false for a completed one.
        /// </summary>
        private bool m_IsNew = true;

        /// <summary>
        /// A one-shot flag that Update consumes and clears.
        /// </summary>
        private bool m_Shoot = false;

        /// <summary>
        /// m_Step and m_Type look up the reward items and are passed on to the challenge manager.
        /// </summary>
        private int m_Step = 0;

        private PlayerRewardsType m_Type;

        private bool m_Coin = false;

        private bool m_Crystal = false;

        /// <summary>
        /// Set only for completed quests whose type and step offer a choice of four.
        /// </summary>
        private bool m_Choose1In4 = false;

        private GameObject m_Root;

        void Awake()
        {
        }

        void Start()
        {
            // The UIRoot object is kept as the parent argument for the fly effects spawned in
            // OnDisable.
            m_Root = NGUITools.FindInParents<UIRoot>(gameObject).gameObject;
        }

        void Update()
        {
            if (m_Shoot)
            {
                if (m_IsNew)
                {
                    MasterAudio.PlaySound("UI_missionaccept");
                    m_Title.text = "新任务";
                    m_Acommplished.SetActive(false);
                }
                else
                {
                    MasterAudio.PlaySound("UI_MissionComplete");
                    m_Title.text = "任务完成";
                    m_Acommplished.SetActive(true);
                    // PlayQueued starts "WordPrint" after the current clip finishes.
                    GetComponent<Animation>().PlayQueued("WordPrint");
                }
                m_Shoot = false;
            }
        }

        void OnEnable()
        {

        }

        void OnApplicationQuit()
        {
            // Unity calls OnApplicationQuit before OnDisable on quit, so clearing the flags stops
            // effects from spawning during shutdown.
            m_Crystal = false;
            m_Coin = false;
        }

        void OnDisable()
        {
            if (m_Crystal)
            {
                Game.bag.CreateFlyCrystal(m_Reward.gameObject, m_Root);
                // Each flag is cleared after use, so an effect spawns once per completion shown.
                m_Crystal = false;
            }
            if (m_Coin)
            {
                Game.bag.CreateFlyCoin(m_Reward.gameObject, m_Root);
                m_Coin = false;
            }
        }

        public void ShowFinished(string name, string discription, string reward, int step, PlayerRewardsType type)
        {
            Show(false, name, discription, reward, step, type);
        }

        public void ShowNew(string name, string discription, string reward, int step, PlayerRewardsType type)
        {
            Show(true, name, discription, reward, step, type);
        }

        private void Show(bool newQuest, string name, string discription, string reward, int step, PlayerRewardsType type)
        {
            m_QuestName.text = name;
            m_QuestDiscription.text = "[b]" + discription + "[/b]";
            m_Reward.text = reward;
            m_IsNew = newQuest;
            m_Shoot = true;
            // Both flags are reset on every show, so a new-quest notice never spawns effects.
            m_Crystal = false;
            m_Coin = false;
            m_Step = step;
            m_Type = type;
            m_Close.SetActive(false);
            m_TakeReward.SetActive(false);
            if (!m_IsNew)
            {
                // A reward text such as "100(C) 50(G)" sets both flags.
                if (m_Reward.text.IndexOf("(C)") != -1)
                {
                    m_Crystal = true;
                }
                if (m_Reward.text.IndexOf("(G)") != -1)
                {
                    m_Coin = true;
                }
                m_Close.SetActive(true);
                if (Game.Rewardsmgr.IsReward4Choose1(type, step))
                {
                    m_Choose1In4 = true;
                    m_ButtonLabel.text = "选择奖励";
                }
                else
                {
                    m_Choose1In4 = false;
                    m_ButtonLabel.text = "领取奖励";
                }
            }
            else
            {
                m_Close.SetActive(true);
            }
        }

        public delegate void NotifyCloseNotify();
        public event NotifyCloseNotify onQuestNotifyClosed;

        public void onOk()
        {
            if (m_IsNew)
            {
                // New quests do not close here; CloseSelf runs later from onGotoCainPlayEnd.
                GetComponent<Animation>().PlayQueued("GotoCain");
                Game.GATaskBegin(m_QuestName.text, DCTaskType.DC_GuideLine);
            }
            else
            {
                Game.GATaskEnd(m_QuestName.text);
                if (m_Choose1In4)
                {
                    ChooseReward chooser = Global.GetUiManager().OpenPanel(UI_NAME.CHOOSE_REWARD, false).GetComponent<ChooseReward>();
                    // c_onChoosed records the chosen index for non-mission rewards and then closes
                    // this panel.
                    chooser.onChoosed += new ChooseReward.ChoosedHandler(c_onChoosed);
                    List<PlayerRewardsItem> item = Game.Rewardsmgr.GetRewardItemList(m_Type, m_Step);
                    // The reward list for this type and step must hold at least four entries;
                    // indices 0 to 3 go to the chooser.
                    chooser.SetIconConfigId(item[0].itemid, item[1].itemid, item[2].itemid, item[3].itemid);
                }
                else
                {
                    CloseSelf();
                }
            }
        }

        void c_onChoosed(int index, int configId)
        {
            if (m_Type == PlayerRewardsType.MISSION_STEP)
            {
            }
            else
            {
                Game.player.m_ChallengeManager.m_RewardIndex = index;
            }
            CloseSelf();
        }

        private void CloseSelf()
        {
            // Listeners are notified before the UI manager closes the notify.
            if (onQuestNotifyClosed != null)
            {
                onQuestNotifyClosed.Invoke();
            }
            UiManager uimanager = Global.GetUiManager();
            uimanager.CloseNotify(gameObject);
        }

        public void onGotoCainPlayEnd()
        {


            // Rewind, Play, Sample and Stop together put the object at the first frame of
            // "GotoCain" before it closes.
            GetComponent<Animation>().Rewind("GotoCain");
            GetComponent<Animation>().Play("GotoCain");
            GetComponent<Animation>().Sample();
            GetComponent<Animation>().Stop("GotoCain");
            CainSuggestion suggestion = GameObject.FindGameObjectWithTag("Cain").GetComponent<CainSuggestion>();
            CloseSelf();
        }

        public void OnRewardClicked()
        {
            if (m_Type == PlayerRewardsType.MISSION_STEP)
            {

            }
            else
            {
                // Mission-step rewards do nothing here; others pass the step to the challenge
                // manager.
                Game.player.m_ChallengeManager.OnRewardClicked(m_Step);
            }
        }
    }
}
