/*
 * Info panel for two timed farm activities, cow and rainbow. It shows the boss, the monster list,
 * the rewards for each difficulty and the remaining daily attempts, and it starts a run at a
 * chosen difficulty. OnShow picks the activity from the panel name and stores it in m_CurType and
 * m_SceneId; every other method branches on m_CurType, so OnShow must run first. A difficulty
 * click goes through ChallengeCheck, then ClosePanel, then SendRequest, which starts a resource
 * preload. The preload callback then sends the enter message using m_Curactivityid.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
    public class FarmInfo : MonoBehaviour
    {
        public int m_SceneId = 0;
        public UILabel m_TitleName = null;
        public UILabel m_RuleDesc = null;
        public UISprite m_BossIcon = null;
        public UIButton[] m_Fight;
        public MonsterList m_MonsterList = null;
        public UILabel[] m_Drop;
        public UILabel m_Times = null;

        //外部组件     
        private MainSceneManager m_MainSceneManager;
        private UiManager m_UIManager;
        /// <summary>
        /// Boss of the activity on show; OnShow sets it and OnBossIcon passes it to the monster
        /// tooltip.
        /// </summary>
        private int m_CurBossId = 0;
        private BattleType m_CurType;
        /// <summary>
        /// Activity id chosen by the last difficulty click. It is kept in a field because the
        /// preload callback takes no arguments.
        /// </summary>
        private int m_Curactivityid = 0;

        // Use this for initialization
        void Awake()
        {
            m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
            m_UIManager = Global.GetUiManager();
        }

        // Use this for initialization
        void Start()
        {
        }


        void OnEnable()
        {
            // While the panel is enabled, each day refresh calls OnDayUpdate, which recomputes the
            // remaining-attempts label.
            Game.player.onDayRefreshUpdate += new PlayerManager.DayRefreshHandler(this.OnDayUpdate);
        }

        void OnDisable()
        {
            Game.player.onDayRefreshUpdate -= new PlayerManager.DayRefreshHandler(this.OnDayUpdate);
        }

        public void OnBossIcon()
        {
            GameObject mointerTips = m_UIManager.OpenPanel(UI_NAME.MONSTER_TIPS, false);
            MonsterTips scrip = mointerTips.GetComponent<MonsterTips>();
            // If the opened panel has no MonsterTips component, the tooltip is skipped.
            if (scrip != null)
            {
                scrip.ShowTips(m_CurBossId);
            }
        }


        public void OnShow(UI_NAME panelName)
        {
            // Any panel name other than these two keeps m_CurType and m_SceneId from the previous
            // call or from their defaults.
            if (panelName == UI_NAME.RAINBOW_FARM_INFO)
            {
                m_CurType = BattleType.RAIN_BOW_FARM;
                m_SceneId = 1001;

            }
            if (panelName == UI_NAME.COW_FARM_INFO)
            {
                m_CurType = BattleType.COW_FARM;
                m_SceneId = 1000;
            }

            // The Game.scenes lookup only gates the rest: if it returns null, no label is filled
            // and an error is logged instead.
            DynamicScene sceneinfo = Game.scenes.GetScene(m_SceneId);
            if (sceneinfo != null)
            {
                Scene cowScene = Game.scenemgr.GetScene(m_SceneId);
                if (m_CurType == BattleType.COW_FARM)
                {
                    m_TitleName.text = "[b]奶牛关[-]";

                    //获取随机怪物列表
                    ActivityData data = Game.ActivityDatamgr.GetActivityData((int)0);
                    // The one-argument lookup with id 0 holds the cow farm's random monster list
                    // and boss; the rainbow branch uses id 100.
                    if (data != null)
                    {
                        m_MonsterList.OnShow(data.m_MonsterIdList, MonsterList.SourcType.eCowFarm);
                    }

                    //根据boss_id
                    m_CurBossId = data.m_BossId[0];
                    // Only the first boss id is shown and kept for the tooltip.
                    MonsterType monsterData = Game.MonsterTypemgr.GetMonsterType(data.m_BossId[0]);
                    if (monsterData != null)
                    {
                        m_BossIcon.spriteName = monsterData.m_icon;
                    }
                    m_RuleDesc.text = "在单位时间内尽可能的杀死更多的牛,杀得越多,经验收益就越高!";

                    //次数
                    int extra_count = Game.vipmgr.GetAbilityValue((int)PrivilegeType.eExtra_Cow_Farm, Game.player.VipLevel);
                    // Remaining attempts are 2 base plus the VIP extra minus attempts used, so
                    // extra 1 with 2 used shows 1. OnDayUpdate and ChallengeCheck use the same
                    // formula, so change all three together.
                    m_Times.text = (extra_count + 2 - Game.player.m_cow_count).ToString();

                    //经验
                    for (int i = 0; i < 4; i++)
                    {
                        // Difficulties 0 to 3 are looked up by index under the cow_farm key and
                        // fill m_Drop[0] to m_Drop[3]; a missing entry leaves its label as it was.
                        data = Game.ActivityDatamgr.GetActivityData(i, "cow_farm");
                        if (data != null)
                        {
                            m_Drop[i].text = data.m_ExpReward.ToString() + "经验";
                        }
                    }
                }
                else if (m_CurType == BattleType.RAIN_BOW_FARM)
                {
                    m_TitleName.text = "[b]彩虹关[-]";

                    //获取随机怪物列表
                    ActivityData data = Game.ActivityDatamgr.GetActivityData((int)100);
                    if (data != null)
                    {
                        m_MonsterList.OnShow(data.m_MonsterIdList, MonsterList.SourcType.eRainbowFarm);
                    }

                    //根据boss_id
                    m_CurBossId = data.m_BossId[0];
                    MonsterType monsterData = Game.MonsterTypemgr.GetMonsterType(data.m_BossId[0]);
                    if (monsterData != null)
                    {
                        m_BossIcon.spriteName = monsterData.m_icon;
                    }
                    m_RuleDesc.text = "在单位时间内尽可能的杀死更多的熊,杀得越多,金币收益就越高,注意技巧，怒熊杀死后同色熊就会死亡！";

                    //次数
                    int extra_count = Game.vipmgr.GetAbilityValue((int)PrivilegeType.eExtra_Rain_Bow, Game.player.VipLevel);
                    // Rainbow has 1 base attempt instead of 2, so extra 0 with 0 used shows 1.
                    m_Times.text = (extra_count + 1 - Game.player.m_rainbow_count).ToString();

                    //金币
                    for (int i = 0; i < 4; i++)
                    {
                        data = Game.ActivityDatamgr.GetActivityData(i, "rain_bow");
                        if (data != null)
                        {
                            m_Drop[i].text = data.m_CoinReward.ToString() + "金币";
                        }
                    }
                }
            }
            else
            {
                // Reached when there is no dynamic scene for m_SceneId; the labels keep their
                // previous contents.
                Game.GameLogError("MonsterGroup data load failed:");
            }
        }

        void OnDayUpdate()
        {
            if (m_CurType == BattleType.COW_FARM)
            {
                int extra_count = Game.vipmgr.GetAbilityValue((int)PrivilegeType.eExtra_Cow_Farm, Game.player.VipLevel);
                m_Times.text = (extra_count + 2 - Game.player.m_cow_count).ToString();
            }
            else if (m_CurType == BattleType.RAIN_BOW_FARM)
            {
                int extra_count = Game.vipmgr.GetAbilityValue((int)PrivilegeType.eExtra_Rain_Bow, Game.player.VipLevel);
                m_Times.text = (extra_count + 1 - Game.player.m_rainbow_count).ToString();
            }
        }

        /// <summary>
        /// Returns the configured activity id for difficulty index hard (0 to 3 from the four click
        /// handlers), or -1 after a notice. The checks run in this order: attempts used up, no
        /// config for that difficulty, then player level below the entry's m_level.
        /// </summary>
        public int ChallengeCheck(int hard)
        {
            string databaseKey = string.Empty;
            if (m_CurType == BattleType.RAIN_BOW_FARM)
            {
                databaseKey = "rain_bow";
                int extra_count = Game.vipmgr.GetAbilityValue((int)PrivilegeType.eExtra_Rain_Bow, Game.player.VipLevel);
                // Attempts are used up once used >= 1 + extra; with extra 0, a single rainbow run
                // blocks further runs.
                if (Game.player.m_rainbow_count >= (1 + extra_count))
                {
                    string message = "今日挑战次数已经用完！";
                    Global.GetMainUi().SendNotifyMessage(message);
                    return -1;
                }
            }
            else if (m_CurType == BattleType.COW_FARM)
            {
                databaseKey = "cow_farm";
                int extra_count = Game.vipmgr.GetAbilityValue((int)PrivilegeType.eExtra_Cow_Farm, Game.player.VipLevel);
                if (Game.player.m_cow_count >= (2 + extra_count))
                {
                    string message = "今日挑战次数已经用完！";
                    Global.GetMainUi().SendNotifyMessage(message);
                    return -1;
                }
            }

            // This is the same index-plus-key lookup that filled the reward labels in OnShow, so
            // the id returned belongs to the row that was shown.
            ActivityData data = Game.ActivityDatamgr.GetActivityData((int)hard, databaseKey);
            if (data == null)
            {
                string message = "配置数据错误！";
                Global.GetMainUi().SendNotifyMessage(message);
                return -1;
            }

            if (Game.player.Level < data.m_level)
            {
                string message = "等级不足！" + data.m_level + "级才能开启该难度挑战！";
                Global.GetMainUi().SendNotifyMessage(message);
                return -1;
            }

            return data.m_id;
        }

        public void OnCommonChallengeClick()
        {
            // The other three handlers differ from this one only in the index they pass (1, 2 or
            // 3).
            int activeid = ChallengeCheck(0);
            if (activeid < 0)
            {
                return;
            }

            // The panel closes only after the checks pass; on a rejection it stays open with the
            // notice.
            ClosePanel();

            SendRequest(activeid);
        }

        public void OnHardChallengeClick()
        {
            int activeid = ChallengeCheck(1);
            if (activeid < 0)
            {
                return;
            }

            ClosePanel();

            SendRequest(activeid);
        }

        public void OnNightmareChallengeClick()
        {
            int activeid = ChallengeCheck(2);
            if (activeid < 0)
            {
                return;
            }

            ClosePanel();

            SendRequest(activeid);
        }

        public void OnHellChallengeClick()
        {
            int activeid = ChallengeCheck(3);
            if (activeid < 0)
            {
                return;
            }

            ClosePanel();

            SendRequest(activeid);
        }

        public void OnCloseClicked()
        {
            // A GoStartBattle message is sent only when the main UI's current tab is "battle";
            // from any other tab, closing just hides the panel.
            ClosePanel();

            //挑战结束返回主界面
            if (Global.GetMainUi().GetTab() == "battle")
            {
                GoStartBattle challenge = new GoStartBattle();
                Game.network.Send(challenge);
            }
        }

        public void OnOpenVip()
        {
            // Shows a notice about VIP raising daily counts, then opens the charge store directly
            // on its VIP tab.
            Global.GetMainUi().SendNotifyMessage("提升vip等级可以增加每日刷新次数！");
            GameObject chargeTips = Global.GetUiManager().OpenPanel(UI_NAME.CHARGE_STORE, false);
            ChargeStore scrip = chargeTips.GetComponent<ChargeStore>();
            scrip.OnVipTabClicked();
        }

        void ClosePanel()
        {
            UiManager manager = Global.GetUiManager();
            // One component serves both farm panels, so m_CurType decides which panel to close.
            if (m_CurType == BattleType.COW_FARM)
            {
                manager.ClosePanel(UI_NAME.COW_FARM_INFO);
            }
            else if (m_CurType == BattleType.RAIN_BOW_FARM)
            {
                manager.ClosePanel(UI_NAME.RAINBOW_FARM_INFO);
            }
        }

        void SendRequest(int activityid)
        {
            m_Curactivityid = activityid;
            // The enter message is not sent here. It is sent from ResourcesFinishedGoActivity,
            // which is handed to the scene manager as the callback.
            Game.scenemgr.PreLoadSceneRelatedResources(m_CurType, (ulong)m_Curactivityid, new LACallBack(this.ResourcesFinishedGoActivity));
        }

        public void ResourcesFinishedGoActivity()
        {
            // Cow and rainbow use different message types that carry the same activity id.
            if (m_CurType == BattleType.COW_FARM)
            {
                GoCowFarm activity = new GoCowFarm();
                activity.activity_id = m_Curactivityid;
                Game.network.Send(activity);
            }
            else if (m_CurType == BattleType.RAIN_BOW_FARM)
            {
                GoRainBowFarm activity = new GoRainBowFarm();
                activity.activity_id = m_Curactivityid;
                Game.network.Send(activity);
            }

            ActivityData data = Game.ActivityDatamgr.GetActivityData((int)m_Curactivityid);

            // After sending, the id is stored on the player as the client activity and the
            // config's level name goes to Game.GAStartLevel; if the config is missing, both steps
            // are skipped.
            if (data != null)
            {
                Game.player.m_ClientActivityID = (int)m_Curactivityid;
                Game.GAStartLevel(data.m_LevelName);
            }

        }
    }

}
