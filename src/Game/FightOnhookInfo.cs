/*
 * Shows idle-battle statistics in a mode chosen by SetMode. Map fight mode is fed from
 * Game.player.m_BattleData; the invade and world-boss modes are fed from the invade info in
 * Game.scenes. OnEnable subscribes to player and invade events, blanks or redraws the current mode
 * and requests fresh onhook info. player_OnPlayerUpdate and scenes_OnInvadeInfoReached redraw when
 * data changes, and Update asks again every 30 seconds while the main tab is "battle" and ticks
 * the elapsed-time label. m_FightType and the score-sampling fields are shared by these paths, and
 * an m_LastSetScoreTime of 0 means no sample has been taken yet.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using Beltefen;

namespace Game
{
    public class FightOnhookInfo : MonoBehaviour
    {
        public UILabel          m_SceneName;
        public UILabel          m_LastTime;             // 挂机时间
        public UILabel          m_ExpTotal;
        public UILabel          m_Gold;
        public UILabel          m_ExpPerMinute;
        public UILabel          m_GoldPerMinute;
        public UILabel          m_NextLevel;
        public UILabel          m_FightTimes;           // 战斗次数
        public UILabel          m_FightLength;          // 平均战斗时间
        public UILabel          m_DeathTimes;           // 死亡次数
        public UILabel          m_GotNormalEquipment;
        public UILabel          m_GotMagicalEquipment;
        public UILabel          m_GotRareEquipment;
        public UILabel          m_GotSetEquipment;
        public UILabel          m_GotUniqueEquipment;
        public UILabel          m_MeetBossTimes;
        public UILabel          m_WinBossTimes;
        public UILabel          m_TokenCount;
        public UILabel          m_KillCount;
        public UILabel          m_Suggestion;           // 通关建议

        public UIWidget         m_OnhookContainer;      // 挂机界面
        public UIWidget         m_InvadeContainer;     // 活动界面
        public UIWidget         m_Waiting;              // 等待接口数据界面
        public UITable          m_Table;                // NGUI的菜单表

        public UILabel[]        m_FightRating;          // 战斗时间比例
        public UILabel          m_RatingGold;           // 战斗赏金比例

        public UILabel          m_InvadeSceneName;
        public UILabel          m_InvadeLastTime;       // 开始的时间
        public UILabel          m_InvadeReamin;         // 剩余的怪物或者BOSS血量
        public UILabel          m_InvadeReaminTitle;    // 剩余的怪物或者BOSS血量
        public UILabel          m_InvadeMyScore;        // 我的战利品数值
        public UILabel          m_InvadeRemainTime;     // 剩余时间

        /// <summary>
        /// Compared in Update with the newly computed elapsed seconds, so the time label is
        /// rewritten only when the whole-second value changes; RefreshMapFight also stores it.
        /// </summary>
        [HideInInspector]
        public int              m_LastUpdateTime;       // 上次刷新时的挂机时间
        /// <summary>
        /// Set only by SetMode. Until SetMode is called it holds the enum's default value. It
        /// selects which container is shown and which refresh path OnEnable, Update and
        /// scenes_OnInvadeInfoReached take.
        /// </summary>
        private BattleType      m_FightType;
        /// <summary>
        /// The first pair of score and time fields is the baseline for the rate, and the last pair
        /// is the latest accepted sample. The score is the kill count in invade mode and the boss
        /// HP left in world-boss mode.
        /// </summary>
        private int             m_LastScore;            // 上次的分数
        private ulong           m_LastSetScoreTime;
        private int             m_FirstScore;           // 第一次的分数
        private ulong           m_FirstSetScoreTime;
        /// <summary>
        /// Counts down in Update; OnEnable sends its own request, so the periodic one first fires
        /// 30 seconds later.
        /// </summary>
        private float           m_Interval = 30.0f;     // 每30秒刷新一次

	    void Start () 
        {
        }

        void OnEnable()
        {
            // Each subscription here has a matching unsubscribe in OnDisable, so repeated enable
            // cycles keep one handler each.
            Game.player.OnPlayerUpdate   += player_OnPlayerUpdate;
            Game.scenes.OnInvadeInfoReached += scenes_OnInvadeInfoReached;

            // Invade modes blank their labels and restart sampling until a reply arrives; other
            // modes redraw from the m_BattleData already held, which does work only in MAP_FIGHT.
            if (m_FightType == BattleType.MAP_INVADE || m_FightType == BattleType.MAP_FIGHTWORLDBOSS)
            {
                ResetInvadeData();
            }
            else
            {
                RefreshMapBattleData();
            }
            Game.player.SendOnhookInfoRequest(false);
        }

        void scenes_OnInvadeInfoReached(InvadeSceneInfoReply reply)
        {
            // In any mode other than the two invade types, invade replies are ignored.
            if (m_FightType == BattleType.MAP_INVADE)
            {
                RefreshMapInvade();
            }
            else if (m_FightType == BattleType.MAP_FIGHTWORLDBOSS)
            {
                RefreshMapInvadeBoss();
            }
            else
            {
            }
        }

        void OnDisable()
        {
            Game.player.OnPlayerUpdate  -= player_OnPlayerUpdate;
            Game.scenes.OnInvadeInfoReached -= scenes_OnInvadeInfoReached;
        }

        void player_OnPlayerUpdate(PlayerManager.UpdateType type, int diff, int param)
        {
            if (type == PlayerManager.UpdateType.BATTLE_DATA)
            {
                RefreshMapBattleData();
            }

            // A level change is answered with a new onhook info request rather than an immediate
            // redraw.
            if (type == PlayerManager.UpdateType.LEVEL)
            {
                Game.player.SendOnhookInfoRequest(false);
            }
        }

	    void Update () 
        {
            // The timer runs down on every frame even off the battle tab, so after more than 30
            // seconds elsewhere a request goes out on the first frame back on that tab.
            m_Interval -= Time.deltaTime;

            if (Global.GetMainUi().GetTab() == "battle")
            {
                if(m_Interval <= 0.0f)
                {
                    m_Interval = 30.0f;
                    Game.player.SendOnhookInfoRequest(false);
                }
            }
 
            // With no battle data or a start_time of 0, the elapsed-time labels are left
            // untouched.
            if (Game.player.m_BattleData != null)
            { 
                // 开始时间
                if (Game.player.m_BattleData.start_time == 0)
                {
                    return;
                }

                // Whole seconds since start_time; for example, now 1000 and start_time 880 give
                // 120, which is written to the label of the current mode.
                int hookingtime = (int)(Game.GetNowSeconds() - Game.player.m_BattleData.start_time);

                // 刷新挂机时间
                if (m_LastUpdateTime != hookingtime)
                {
                    if (m_FightType == BattleType.MAP_FIGHT)
                    {
                        m_LastTime.text = Game.TransformSecondToStrSimple(hookingtime);
                    }
                    else if (m_FightType == BattleType.MAP_INVADE)
                    {
                        m_InvadeLastTime.text = Game.TransformSecondToStrSimple(hookingtime);
                    }
                    else if (m_FightType == BattleType.MAP_FIGHTWORLDBOSS)
                    {
                        m_InvadeLastTime.text = Game.TransformSecondToStrSimple(hookingtime);
                    }
                    else
                    {
                    }


                    m_LastUpdateTime = hookingtime;
                }
            }
	    }

        public void CloseIt()
        {
        }

        /// <summary>
        /// Only MAP_FIGHT has work here; the invade modes are redrawn from
        /// scenes_OnInvadeInfoReached instead.
        /// </summary>
        private void RefreshMapBattleData()
        {
            if (m_FightType == BattleType.MAP_FIGHT)
            {
                RefreshMapFight();
                RefreshPerMinuteData();
                RefreshLevelUpTime();
            }
        }

        private void RefreshMapInvade()
        {
            InvadeSceneInfoReply invadeInfo = Game.scenes.GetInvadeInfo();
            // Until invade info with a real scene id exists, the waiting widget replaces the
            // invade container; Reposition lays the UITable out again after each visibility
            // change.
            if (invadeInfo == null || invadeInfo.sceneid == -1)
            {
                m_Waiting.gameObject.SetActive(true);
                m_InvadeContainer.gameObject.SetActive(false);
                m_Table.Reposition();
                return;
            }

            m_Waiting.gameObject.SetActive(false);
            m_InvadeContainer.gameObject.SetActive(true);
            m_Table.Reposition();

            Scene invadeScene = Game.scenemgr.GetScene(invadeInfo.sceneid);

            // 场景
            m_InvadeSceneName.text = invadeScene.m_SceneName;
            // 剩余小怪
            m_InvadeReamin.text = (invadeInfo.kill_pro.total_count - invadeInfo.kill_pro.kill_count).ToString();
            m_InvadeReaminTitle.text = "剩余小怪：";

            // 计算剩余时间
            ulong curTime = Game.GetNowSeconds();
            // The first call after a reset only records the baseline. An estimate appears on a
            // later call where both a new second has started and the kill count has changed;
            // otherwise the previous estimate stays.
            if (m_LastSetScoreTime != 0)
            {
                // 需要是新的一秒而且分数已经发生了变化
                if (curTime != m_LastSetScoreTime && invadeInfo.kill_pro.kill_count != m_LastScore)
                {
                    // 计算击杀速率
                    float killSpeed = (invadeInfo.kill_pro.kill_count - m_FirstScore) / (float)(curTime - m_FirstSetScoreTime);
                    // The rate is kills per second averaged since the baseline. For example, 10
                    // kills at t=100 and 40 at t=130 give 1.0, and with total_count 100 the 60
                    // left show as 60 seconds. A zero rate leaves the previous estimate on screen.
                    if (killSpeed == 0.0f)
                    {
                    }
                    else
                    {
                        int date = (int)((invadeInfo.kill_pro.total_count - invadeInfo.kill_pro.kill_count) / killSpeed);
                        m_InvadeRemainTime.text = Game.TransformSecondToStr(date);
                    }
  
                    // 记录这一次的分数
                    m_LastScore         = invadeInfo.kill_pro.kill_count;
                    m_LastSetScoreTime  = curTime;
                }
                else
                {
                    // 保持当前不变
                }
            }
            else
            {
                // The baseline and the latest sample both start at the current count and time.
                m_FirstScore        = invadeInfo.kill_pro.kill_count;
                m_FirstSetScoreTime = curTime;
                m_LastScore         = invadeInfo.kill_pro.kill_count;
                m_LastSetScoreTime  = curTime;
            }
  
            // Per-player invade data is optional; without it the score reads ---.
            PlayerInvadeInfoReply myInvadeInfo = Game.scenes.GetPlayerInvadeInfo();
            if (myInvadeInfo != null)
            {
                // 我的击杀数
                m_InvadeMyScore.text = myInvadeInfo.kill_monster.ToString();
            }
            else
            {
                m_InvadeMyScore.text = "---";
            }

        }

        /// <summary>
        /// Uses the same waiting, baseline and sampling flow as RefreshMapInvade, but the score is
        /// the boss HP left, which falls over time.
        /// </summary>
        private void RefreshMapInvadeBoss()
        {
            InvadeSceneInfoReply invadeInfo = Game.scenes.GetInvadeInfo();
            if (invadeInfo == null || invadeInfo.sceneid == -1)
            {
                m_Waiting.gameObject.SetActive(true);
                m_InvadeContainer.gameObject.SetActive(false);
                m_Table.Reposition();
                return;
            }



            m_Waiting.gameObject.SetActive(false);
            m_InvadeContainer.gameObject.SetActive(true);
            m_Table.Reposition();

            Scene invadeScene = Game.scenemgr.GetScene(invadeInfo.sceneid);

            // 场景
            m_InvadeSceneName.text = invadeScene.m_SceneName;
            // 剩余BOSS的血量
            m_InvadeReamin.text = invadeInfo.boss_pro.left_bosshp.ToString();
            // 我造成的伤害值
            m_InvadeMyScore.text = "TODO";
            m_InvadeReaminTitle.text = "剩余血量：";

            // 计算剩余时间
            ulong curTime = Game.GetNowSeconds();
            if (m_LastSetScoreTime != 0)
            {
                // 需要是新的一秒而且分数已经发生了变化
                if (curTime != m_LastSetScoreTime && invadeInfo.boss_pro.left_bosshp != m_LastScore)
                {
                    // 计算伤害速率
                    float hurtSpeed = (m_FirstScore - invadeInfo.boss_pro.left_bosshp) / (float)(curTime - m_FirstSetScoreTime);
                    // The rate is damage per second since the baseline. For example, HP 10000 at
                    // t=100 and 7000 at t=130 give 100, so the 7000 left show as 70 seconds. A
                    // zero rate leaves the previous estimate.
                    if (hurtSpeed == 0.0f)
                    {
                    }
                    else
                    {
                        int date = (int)(invadeInfo.boss_pro.left_bosshp / hurtSpeed);
                        m_InvadeRemainTime.text = Game.TransformSecondToStr(date);
                    }
                    // 记录这一次的分数
                    m_LastScore = invadeInfo.boss_pro.left_bosshp;
                    m_LastSetScoreTime = curTime;
                }
                else
                {
                    // 保持当前不变
                }
            }
            else
            {
                m_FirstScore = invadeInfo.boss_pro.left_bosshp;
                m_FirstSetScoreTime = curTime;
                m_LastScore = invadeInfo.boss_pro.left_bosshp;
                m_LastSetScoreTime = curTime;
            }

            // Shows this player's boss damage when the per-player reply exists, otherwise ---.
            PlayerInvadeInfoReply myInvadeInfo = Game.scenes.GetPlayerInvadeInfo();
            if (myInvadeInfo != null)
            {
                // 我造成的伤害值
                m_InvadeMyScore.text = myInvadeInfo.bosshp_damage.ToString();
            }
            else
            {
                m_InvadeMyScore.text = "---";
            }
        }

        /// <summary>
        /// Blanks the invade labels and sets m_LastSetScoreTime to 0, so the next invade reply
        /// starts a new baseline instead of measuring a rate against older samples.
        /// </summary>
        private void ResetInvadeData()
        {
            m_InvadeContainer.gameObject.SetActive(true);
            // 以下数据是无效的
            m_InvadeSceneName.text      = string.Empty;
            m_InvadeReamin.text         = string.Empty;
            m_InvadeMyScore.text        = string.Empty;
            m_InvadeLastTime.text       = string.Empty;
            m_InvadeRemainTime.text     = string.Empty;
            m_LastSetScoreTime          = 0;
        }

        /// <summary>
        /// Builds the suffix for auto-sold and auto-smelted counts. Sell 3 and smelt 0 give (卖3), 0
        /// and 2 give (熔2), 3 and 2 give (卖3,熔2), and neither positive gives an empty string.
        /// </summary>
        private string GetSellSmeltString(int sell, int smelt)
        {
            string ret = string.Empty;
            if (sell > 0 && smelt <= 0)
            {
                ret = "(卖" + sell.ToString() + ")";
            }
            else if (sell <= 0 && smelt > 0)
            {
                ret = "(熔" + smelt.ToString() + ")";
            }
            else if (sell > 0 && smelt > 0)
            {
                ret = "(卖" + sell.ToString() + ",熔" + smelt.ToString() + ")";
            }
            else
            {
            }
            return ret;
        }

        /// <summary>
        /// Fills exp and gold per minute. It returns false with both values at -1 when m_BattleData
        /// is missing, start_time_this_minute is 0, or no whole second has passed since it.
        /// </summary>
        private bool GetPerMinuteData(out float exp, out float gold)
        {
            exp  = -1.0f;
            gold = -1.0f;
            // 数据不正确则立刻返回
            if(Game.player.m_BattleData == null)
            {
                return false;
            }

            int interval = (int)(Game.GetNowSeconds() - Game.player.m_BattleData.start_time_this_minute);
            if (interval == 0 || Game.player.m_BattleData.start_time_this_minute == 0)
            {
                // 数据不正确，无效的数据
                return false;
            }

            // A last_index of 0 wraps to slot 9, so the history arrays need at least 10 entries;
            // any other value points at the slot before it.
            int last_index = Game.player.m_BattleData.last_index;
            if (last_index > 0)
            {
                last_index--;
            }
            else
            {
                last_index = 9;
            }
            bool isEstimate = false;
            // 经验值
            if (Game.player.m_BattleData.exp_per_minute_history[last_index] > 0)
            {
                exp = Game.player.m_BattleData.exp_per_minute_history[last_index];
            }
            else
            {
                // When the history slot is not positive, the running value is scaled to a minute;
                // for example, battle_exp 50 over 20 seconds gives 150.
                exp = (float)Game.player.m_BattleData.battle_exp * 60.0f / (float)interval;
            }

            // 金币
            if (Game.player.m_BattleData.gold_per_minute_history[last_index] > 0)
            {
                gold = Game.player.m_BattleData.gold_per_minute_history[last_index];
                // The return value depends on the gold source alone: true when gold came from
                // history and false for the computed fallback, whatever the exp source was.
                isEstimate = true;
            }
            else
            {
                gold = (float)Game.player.m_BattleData.gold * 60.0f / (float)interval;
                isEstimate = false;
            }

            return isEstimate;
        }

        private void RefreshLevelUpTime()
        {
            string time;
            float exp;
            float gold;
            // The returned flag is not used; exp is tested directly, so -1 (no data) empties the
            // label and 0 reports that exp has stopped growing.
            bool isEstimate = GetPerMinuteData(out exp, out gold);
            if (exp == -1.0f)
            {
                time = string.Empty;
            }
            else if (exp == 0.0f)
            {
                time = "经验已经停止增长";
            }
            else
            {
                float allexp         = Game.Talentmgr.GetLevelExp(Game.player.Level);
                // needMinutes3 is the remaining exp divided by exp per minute. It is split into
                // needMinutes (whole sixties) and needSeconds (the remainder) for the 时/分 text.
                // For example, 9000 exp left at 100 per minute gives 90, shown as 1时30分, and
                // anything under one after truncation gives the under-a-minute text.
                float needMinutes3 = (allexp - Game.player.Exp)/(float)exp;
                int   needMinutes = (int)needMinutes3 / 60;
                int   needSeconds = (int)needMinutes3 - (needMinutes*60);
                if (needMinutes > 0)
                {
                    time = "达到下个等级还需要" + needMinutes + "时" + needSeconds + "分";
                }
                else if (needSeconds > 0)
                {
                    time = "达到下个等级还需要" + needSeconds + "分";
                }
                else
                {
                    time = "达到下个等级只需要不足1分钟";
                }
            }
            m_NextLevel.text = time;
        }

        private void RefreshPerMinuteData()
        {
            float exp;
            float gold;
            bool isEstimate = GetPerMinuteData(out exp, out gold);
            // Both rates are shown only when GetPerMinuteData returns true, so a computed gold
            // fallback puts ---- in both labels.
            if(!isEstimate)
            {
                m_ExpPerMinute.text = "----";
                m_GoldPerMinute.text = "----";
            }
            else
            {
                m_ExpPerMinute.text  = exp.ToString() + "/分钟";
                m_GoldPerMinute.text = gold.ToString() + "/分钟";
            }
        }

        /// <summary>
        /// Puts ---- in every map-fight label, including each fight-rating entry; Reset calls it
        /// before sending the reset request.
        /// </summary>
        private void ResetMapFight()
        {
            m_LastTime.text         = "----";
            m_SceneName.text        = "----";
            m_ExpTotal.text         = "----";
            m_Gold.text             = "----";
            m_FightTimes.text       = "----";
            m_FightLength.text      = "----";
            m_DeathTimes.text       = "----";
            m_GotNormalEquipment.text   = "----";
            m_GotMagicalEquipment.text  = "----";
            m_GotRareEquipment.text     = "----";
            m_GotSetEquipment.text      = "----";
            m_GotUniqueEquipment.text   = "----";
            m_MeetBossTimes.text    = "----";
            m_WinBossTimes.text     = "----";
            m_KillCount.text        = "----";
            m_TokenCount.text       = "----";
            for(int i = 0; i < m_FightRating.Length; ++i)
            {
                m_FightRating[i].text   = "----";
            }
            m_RatingGold.text       = "----";
        }

        // 刷新战斗界面
        private void RefreshMapFight()
        {
            // Without m_BattleData, the waiting widget replaces the onhook container and no label
            // is touched.
            if(Game.player.m_BattleData == null)
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "can not find m_BattleData");
                m_Waiting.gameObject.SetActive(true);
                m_OnhookContainer.gameObject.SetActive(false);
                m_Table.Reposition();
                return;
            }
            else
            {
                m_Waiting.gameObject.SetActive(false);
                m_OnhookContainer.gameObject.SetActive(true);
                m_Table.Reposition();

                int hookingtime = (int)(Game.GetNowSeconds() - Game.player.m_BattleData.start_time);

                // 刷新挂机时间
                m_LastTime.text = Game.TransformSecondToStrSimple(hookingtime);

                // 刷新副本名称
                Scene scene = Game.scenemgr.GetScene(Game.team.GetTeamFightScen());
                if (scene == null)
                {
                    // Without a scene, only a log line is written and the scene name label keeps
                    // its previous text.
                    Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "SetActorData no scene for ");
                }
                else
                {
                    // Scene ids are shown 1-based, so id 0 displays as 1- followed by the scene
                    // name.
                    m_SceneName.text = (scene.m_Id+1).ToString()  + "-" + scene.m_SceneName;
                }

                // Storing the same elapsed seconds lets Update skip rewriting the label until the
                // next second.
                m_LastUpdateTime = hookingtime;
                // 经验总数
                m_ExpTotal.text = Game.player.m_BattleData.battle_exp_total.ToString();
                // 金币总数
                m_Gold.text     = Game.player.m_BattleData.gold_total.ToString();
                // 战斗次数
                m_FightTimes.text   = Game.player.m_BattleData.battle_time.ToString() + "次";
                // 平均战斗时间
                if (Game.player.m_BattleData.battle_time != 0)
                {
                    // This is an integer average; 125 seconds over 4 fights shows 31秒, and zero
                    // fights shows 0秒 instead of dividing by zero.
                    m_FightLength.text  = (hookingtime / (int)Game.player.m_BattleData.battle_time).ToString() + "秒";
                }
                else
                {
                    m_FightLength.text = "0秒";
                }


                // 死亡次数
                m_DeathTimes.text       = Game.player.m_BattleData.dead_time.ToString() + "次";
                // 普通装备数目
                m_GotNormalEquipment.text = Game.player.m_BattleData.normal_equipment.ToString() + "件";
                // Each equipment line gets the GetSellSmeltString suffix, for example 5件(卖3,熔2).
                m_GotNormalEquipment.text += GetSellSmeltString(Game.player.m_BattleData.normal_equipment_auto_sell,
                                                                Game.player.m_BattleData.normal_equipment_auto_smelt);
                // 魔法装备
                m_GotMagicalEquipment.text = Game.player.m_BattleData.magical_equipment.ToString() + "件";
                m_GotMagicalEquipment.text += GetSellSmeltString(Game.player.m_BattleData.magical_equipment_auto_sell,
                                                                Game.player.m_BattleData.magical_equipment_auto_smelt);
                // 稀有装备
                m_GotRareEquipment.text = Game.player.m_BattleData.rare_equipment.ToString() + "件";
                m_GotRareEquipment.text += GetSellSmeltString(Game.player.m_BattleData.rare_equipment_auto_sell,
                                                                Game.player.m_BattleData.rare_equipment_auto_smelt);
                // 套装
                m_GotSetEquipment.text = Game.player.m_BattleData.set_equipment.ToString() + "件";
                m_GotSetEquipment.text += GetSellSmeltString(Game.player.m_BattleData.set_equipment_auto_sell,
                                                                Game.player.m_BattleData.set_equipment_auto_smelt);
                // 独特装备
                m_GotUniqueEquipment.text = Game.player.m_BattleData.unique_equipment.ToString() + "件";
                m_GotUniqueEquipment.text += GetSellSmeltString(Game.player.m_BattleData.unique_equipment_auto_sell,
                                                                Game.player.m_BattleData.unique_equipment_auto_smelt);
                // 遇到BOSS次数
                m_MeetBossTimes.text = Game.player.m_BattleData.boss_times.ToString() + "次";
                // 击杀BOSS次数
                m_WinBossTimes.text  = Game.player.m_BattleData.win_boss_times.ToString() + "次";
                // 击杀怪物次数
                m_KillCount.text = Game.player.m_BattleData.kill_monster_count.ToString();
                // 获得天赋解锁令
                m_TokenCount.text        = Game.player.m_BattleData.token_count.ToString() + "个";

                // 战斗时间比例
                int fightRatingCount = Mathf.Min(m_FightRating.Length, Game.player.m_BattleData.fight_rating.Count);
                // Only as many ratings as both the label array and fight_rating hold are used. The
                // labels are written only when those counts sum to a non-zero value; otherwise
                // they keep their previous text.
                int totalAllocCount = 0;
                for (int i = 0; i < fightRatingCount; ++i)
                {
                    totalAllocCount += Game.player.m_BattleData.fight_rating[i];
                }
                if (totalAllocCount != 0)
                {
                    for (int i = 0; i < fightRatingCount; ++i)
                    {
                        int percent = (int)(Game.player.m_BattleData.fight_rating[i] * 100 / totalAllocCount);
                        float value = percent;
                        m_FightRating[i].text = Game.player.m_BattleData.fight_rating[i].ToString() + "次";
                    }
                }

                // 战力赏金
                m_RatingGold.text = Game.player.m_BattleData.fight_rating_gold.ToString() + "金币";

            }
        }

        public void OnHistoryClicked()
        {
            Global.GetUiManager().OpenPanel(UI_NAME.DATA_HISTORY, true);
        }

        public void OnRefreshClicked()
        {
            Game.player.SendOnhookInfoRequest(false);
        }

        /// <summary>
        /// Restarts invade sampling and picks the visible container. MAP_FIGHT shows the onhook
        /// container only when m_BattleData exists, both invade modes show the invade container,
        /// and any other mode hides both; the table is laid out again afterwards.
        /// </summary>
        public void SetMode(BattleType type)
        {
            m_LastSetScoreTime = 0;
            m_FightType = type;
            if (m_FightType == BattleType.MAP_FIGHT)
            {
                if (Game.player.m_BattleData == null)
                {
                    m_OnhookContainer.gameObject.SetActive(false);
                }
                else
                {
                    m_OnhookContainer.gameObject.SetActive(true);
                }
                m_InvadeContainer.gameObject.SetActive(false);
            }
            else if (m_FightType == BattleType.MAP_INVADE)
            {
                m_OnhookContainer.gameObject.SetActive(false);
                m_InvadeContainer.gameObject.SetActive(true);
            }
            else if (m_FightType == BattleType.MAP_FIGHTWORLDBOSS)
            {
                m_OnhookContainer.gameObject.SetActive(false);
                m_InvadeContainer.gameObject.SetActive(true);
            }
            else
            {
                m_OnhookContainer.gameObject.SetActive(false);
                m_InvadeContainer.gameObject.SetActive(false);
            }
            m_Table.Reposition();
        }

        /// <summary>
        /// Clears the labels locally at once, then sends ResetBattleData with the player's guid.
        /// </summary>
        public void Reset()
        {
            ResetMapFight();
            ResetBattleData  send = new ResetBattleData();
            send.guid = Game.player.Guid;
            Game.network.Send(send);
        }
    }
}
