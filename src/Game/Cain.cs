/*
 * Shows timed hint bubbles from a helper character, choosing between advice about the player's
 * current state and random flavour lines. Each frame Update first runs ThinkAboutSuggestion, whose
 * 60-second countdown gates checks on unopened boxes, better gear, hoarded coins and death rate;
 * only when it pushes nothing does RandomBuble advance its own countdown and call ShowBubble. A
 * hero-death listener registered in Start can also push advice and restart the suggestion
 * countdown. Every message is handed to the sibling CainSuggestion component, which queues and
 * displays it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
    public class Cain : MonoBehaviour
    {
        private BattleGround m_BattleGround;
        private CainSuggestion m_Suggestion;
        private bool m_MuteForBoss = false;

        /// <summary>
        /// Seconds until the next random bubble; the first one fires 40 s after load, and
        /// RandomBuble resets it to 120 s after each later one.
        /// </summary>
        private float m_RandomBubbleInterval = 40f;

        private List<string> m_CommonRandomBubble = new List<string>();
        /// <summary>
        /// Indexed by the scene number read from Game.team.m_CurrentFightScene; only scenes 1 to 10
        /// receive lines, all other slots stay empty lists.
        /// </summary>
        private List<string>[] m_SceneRandomBubble = new List<string>[100];
        private int[] m_MoneyForLevel = new int[21];

        /// <summary>
        /// Seconds left before ThinkAboutSuggestion runs its checks again; the death handler also
        /// resets it to 60, delaying the next periodic check.
        /// </summary>
        private float m_SuggentionCd = 60f;

        void Awake()
        {
            m_CommonRandomBubble.Add("每个BOSS身上，总有那么几件宝贝");
            m_CommonRandomBubble.Add("获取好的装备是提升战力的有效方式");
            m_CommonRandomBubble.Add("即使你下线了，你的英雄还使会持续战斗24小时");
            m_CommonRandomBubble.Add("燃焰地狱三魔神：迪亚波罗、巴尔、墨菲斯托");
            m_CommonRandomBubble.Add("痛苦女王安达利尔和苦痛之王督瑞尔是孪生兄妹");
            m_CommonRandomBubble.Add("野蛮人拥有巨大的体型和无可比拟的力量，是近身战的强者");
            m_CommonRandomBubble.Add("秘法师懂得操作操作任何力量来瓦解、点燃或冻住她们的敌人");
            m_CommonRandomBubble.Add("武僧可以赤手空拳或者使用一些简单的武器来打出他们迅速的攻击");
            m_CommonRandomBubble.Add("猎魔人是无情的复仇者，任何被盯上的目标都会瞬间被她们从远处狙杀");
            m_CommonRandomBubble.Add("Boss会掉装备，小怪，嗯，掉金币");
            m_CommonRandomBubble.Add("装备有普通、魔法、稀有、传说和套装这几个等级");
            m_CommonRandomBubble.Add("打败每个守关BOSS并返回该场景挂机可以获得BOO级别的苦力");

            // Every slot gets its own list so ShowBubble can read the Count of any scene index
            // below 99 without a null check.
            for (int i = 0; i < 100; i++)
				m_SceneRandomBubble[i] = new List<string>();

            m_SceneRandomBubble[1].Add("战胜这个场景的boss，就可以在挂机的时候刷他身上的装备了");
            m_SceneRandomBubble[1].Add("战斗力是英雄实力的体现，受等级和装备的影响");
            m_SceneRandomBubble[1].Add("在地图上点击场景可以看到很多关于这个场景的信息");
            m_SceneRandomBubble[1].Add("打到其他职业的装备，先留着吧，因为我预感将来会有其他职业的伙伴加入");
            m_SceneRandomBubble[1].Add("战斗过程中掉落的金币可以在小镇的市场购买装备和药水");

            m_SceneRandomBubble[2].Add("战斗结束之后，英雄要回复一定的血量才会前进，穿戴防御力高的装备能缩短这个时间");
            m_SceneRandomBubble[2].Add("怪太强打不过？回到上一个地图刷boss提升战力或者去小镇的市场购买装备都是不错的选择");

            m_SceneRandomBubble[3].Add("利用好药水，可以事半功倍");
            m_SceneRandomBubble[3].Add("营地的商店有药水可以买");

            m_SceneRandomBubble[4].Add("提升战斗力的方式有两种：获取更好的装备；获取更好的传奇宝石");

            m_SceneRandomBubble[5].Add("安达利尔有很多宝藏，很多传说级别的装备");
            m_SceneRandomBubble[5].Add("要找到安达利尔，需要去到修道院的最底层");

            m_SceneRandomBubble[6].Add("有钱了去赌博商店赌一点装备是不错的选择");
            m_SceneRandomBubble[6].Add("有钱了就多买一点药水，药水会自动使用");

            m_SceneRandomBubble[7].Add("安达利尔擅长使用剧毒的力量，有一种传奇宝石，可以瞬间让剧毒无效");
            m_SceneRandomBubble[7].Add("每个英雄都要穿装备");

			m_SceneRandomBubble[8].Add("第一幕只是试炼，真正的战斗在第二幕");
			m_SceneRandomBubble[8].Add("真正的战斗开始，现在升一级需要很长的时间了");

			m_SceneRandomBubble[9].Add("第一幕只是试炼，真正的战斗在第二幕");
			m_SceneRandomBubble[9].Add("真正的战斗开始，现在升一级需要很长的时间了");

			m_SceneRandomBubble[10].Add("第一幕只是试炼，真正的战斗在第二幕");
			m_SceneRandomBubble[10].Add("真正的战斗开始，现在升一级需要很长的时间了");
        }

        void Start()
        {
            // Start needs an object tagged BattleGround carrying a BattleGround component in the
            // scene; without it this line throws.
            m_BattleGround = GameObject.FindGameObjectWithTag("BattleGround").GetComponent<BattleGround>();
			m_BattleGround.onActorDie += new BattleGround.BattleActorDieNotify(m_BattleGround_onActorDie);

            m_Suggestion = GetComponent<CainSuggestion>();
        }

        /// <summary>
        /// Only hero deaths are handled, and only while HasDefeatedBossLevel is below 30.
        /// </summary>
        void m_BattleGround_onActorDie(ulong guid, bool isMonster, bool isBoss, int bossId)
        {
            if (isMonster)
                return;

            if (Game.player.HasDefeatedBossLevel < 30)
            {
                ActorData actorData = Game.actors.FindActor(guid);
                // The type key is shared with the death-rate check and duplicates are refused, so
                // repeated deaths do not stack the same advice while one is still queued.
                m_Suggestion.PushMessage("如果" + actorData.name + "总是躺地板的话，给他弄多一些防具，或者强化现有的防具", "too_much_death", false);
                m_SuggentionCd = 60f;
            }
        }

        /// <summary>
        /// Runs every frame but does real work once every 60 s; the checks run in priority order
        /// and the first match pushes one message and returns true, so at most one suggestion is
        /// pushed per pass.
        /// </summary>
        private bool ThinkAboutSuggestion()
        {
            m_SuggentionCd -= Time.deltaTime;
            if (m_SuggentionCd > 0f)
                return false;
            m_SuggentionCd = 60f;

            if (Game.bag.GetAllBox().Count > 0)
            {
                m_Suggestion.PushMessage("背包里面还有宝箱，快去打开看看有什么好东西。", "box", false);
                return true;
            }

            for (int i = 0; i < Game.player.ActorCount; i++)
            {
                ActorData actorData = Game.actors.FindActor(Game.player[i]);
                if (actorData.ActorHasBetterEquipmentInBag(Beltefen.EquipmentSlot.EQUIPMENT_INVALID))
                {
                    m_Suggestion.PushMessage("背包里面还有更好的装备，快去穿上吧。", "better_equipment", false);
                    return true;
                }
            }

            // Example: at level 10 the player needs more than 5000 coins, a level under 18 and
            // HasDefeatedBossLevel above 15 before this fires.
            if (Game.player.Coin > 500 * Game.player.Level && Game.player.Level < 18 && Game.player.HasDefeatedBossLevel > 15)
            {
                m_Suggestion.PushMessage("存了不少钱了，速度花掉吧，去商店买点装备或者是去强化装备。", "too_much_money", false);
                return true;
            }

            if (Game.player.m_BattleData != null)
            {
                // Elapsed seconds since the current battle record began, used as the denominator
                // of the death-rate ratio.
                int nowseconds = (int)(Game.GetNowSeconds() - Game.player.m_BattleData.start_time);
                // Example: after 3600 s the advice appears once dead_time exceeds 72, since 72 /
                // 3600 = 0.02.
                if ((float)Game.player.m_BattleData.dead_time / (float)nowseconds > 0.02)
                {
                    m_Suggestion.PushMessage("死亡次数有点多，考虑换个更容易的地方挂机？", "too_much_death", false);
                    return true;
                }
            }

            return false;
        }

		void Update ()
        {
            // RandomBuble only advances when no suggestion was pushed this frame, so its countdown
            // also skips the frames in which a suggestion fires.
            if (!ThinkAboutSuggestion())
                RandomBuble();
        }

        /// <summary>
        /// A coin flip picks a general line or a line for the current scene; if the scene has no
        /// lines or its index is 99 or more, nothing is shown. Also called directly when the
        /// character's head is clicked while no bubble is visible.
        /// </summary>
        public void ShowBubble()
        {
            float f = UnityEngine.Random.Range(0f, 1f);
            if (f >= 0f && f < 0.5)
            {
                int n = UnityEngine.Random.Range(0, m_CommonRandomBubble.Count);
                m_Suggestion.PushMessage(m_CommonRandomBubble[n], "gossip", true);
            }
            else
            {
                int s = Game.team.m_CurrentFightScene;
                if (s < 99 && m_SceneRandomBubble[s].Count > 0)
                {
                    int n = UnityEngine.Random.Range(0, m_SceneRandomBubble[s].Count);
                    m_Suggestion.PushMessage(m_SceneRandomBubble[s][n], "gossip", true);
                }
            }
        }

        /// <summary>
        /// Counts down with frame time; when it reaches zero it shows one bubble and restarts at
        /// 120 s.
        /// </summary>
        private void RandomBuble()
        {
            m_RandomBubbleInterval -= Time.deltaTime;
            if (m_RandomBubbleInterval > 0f)
                return;

            ShowBubble();
            m_RandomBubbleInterval = 120f;
        }
    }  
}
