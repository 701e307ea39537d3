/*
 * Shows the player's current military rank, the next rank with its costs, and the level-up and
 * daily-reward buttons. Refresh reads Game.player and looks up rank data through
 * Game.MilitaryRankmgr. It runs on enable and again whenever the rank manager reports a prestige,
 * rank or reward-taken change. The two click handlers only send messages, so the panel redraws
 * only when one of those update events arrives.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 元老殿奖励领取界面
    /// </summary>
    public class PalaceReward : MonoBehaviour
    {
        public UILabel nowDailyCrystal;
        public UILabel nowPrestige;
        public UILabel nowRank;
        public UISprite nowIcon;
        public UILabel nextRank;
        public UILabel nextPrestige;
        public UILabel nextGold;
        public UILabel nextDailyCrystal;
        public UISprite nextIcon;
        public GameObject levelupButton;
        public GameObject takeButton;
        public UILabel takedLabel;

        void Start()
        {

        }

        void Update()
        {

        }

        void OnEnable()
        {
            Game.dmranks.onMRankDataUpdate += dmranks_onMRankDataUpdate;
            this.Refresh();
        }

        void OnDisable()
        {
            Game.dmranks.onMRankDataUpdate -= dmranks_onMRankDataUpdate;
        }

        void dmranks_onMRankDataUpdate(DynamicMilitaryRankManager.UpdateType type, int diff)
        {
            if (type == DynamicMilitaryRankManager.UpdateType.PRESTIGE
            || type == DynamicMilitaryRankManager.UpdateType.RANK
            || type == DynamicMilitaryRankManager.UpdateType.TAKE_REWORD)
            {
                this.Refresh();
            }
        }

        private void Refresh()
        {
            //领取军阶奖励这个按钮，如果今天已经领取过了，则显示已经领取过的信息，否则显示按钮
            //上一级，下一级(升级所需的元勋值及铜钱）

            //当前军阶情况
            MilitaryRank current = Game.MilitaryRankmgr.GetMilitaryRank(Game.player.m_MilitaryRank);
            // The take button set here is set again by the daily-reward block at the end of
            // Refresh, which decides its final state.
            if (current.daily_crystal > 0)
            {
                nowDailyCrystal.text = "(C) * " + current.daily_crystal;
                takeButton.gameObject.SetActive(true);
            }
            else
            {
                nowDailyCrystal.text = string.Empty;
                takeButton.gameObject.SetActive(false);
            }

            nowPrestige.text = (Game.player.m_Prestige/100).ToString();
            nowRank.text = current.name;
            nowRank.color = current.rcolor;

            nowIcon.spriteName = current.icon;

            // At rank 15 no next rank is looked up. The next-rank labels, icon and level-up button
            // then keep whatever they showed before.
            if (Game.player.m_MilitaryRank != 15)
            {
                //下一级军阶之元勋
                MilitaryRank next = Game.MilitaryRankmgr.GetMilitaryRank(Game.player.m_MilitaryRank + 1);

                nextDailyCrystal.text = "(C) * " + next.daily_crystal;

                nextRank.text = next.name;
                nextRank.color = next.rcolor;

                nextIcon.spriteName = next.icon;

                //如果元勋够了，则字体为绿色，并且添加升级按钮按钮
                bool canLevelup = false;
                bool hasPrestige = false;
                // The comparison uses raw prestige, but the label shows it divided by 100.
                nextPrestige.text =(next.prestige/ 100).ToString();
                if (Game.player.m_Prestige >= next.prestige)
                {
                    nextPrestige.color = Color.green;
                    hasPrestige = true;
                }
                else
                {
                    nextPrestige.color = Color.red;
                    hasPrestige = false;
                }


                nextGold.text = next.gold.ToString();
                if (Game.player.Coin >= next.gold)
                {
                    nextGold.color = Color.green;
                    canLevelup = true;
                }
                else
                {
                    nextGold.color = Color.red;
                    canLevelup = false;
                }


                //元勋、铜板达到要求了，可以升级
                if (canLevelup && hasPrestige)
                {
                    levelupButton.gameObject.SetActive(true);
                }
                else
                {
                    levelupButton.gameObject.SetActive(false);
                }
            }


            //领取军阶奖励
            if (Game.player.m_HasTakeMilitaryRewardToday == 1)
            {
                //已经领取过了
                takeButton.gameObject.SetActive(false);
                takedLabel.gameObject.SetActive(true);
            }
            else
            {
                if (Game.player.m_MilitaryRank > 0)
                {
                    takeButton.gameObject.SetActive(true);
                }
                else
                {
                    takeButton.gameObject.SetActive(false);
                }
                takedLabel.gameObject.SetActive(false);
            }
        }


        public void OnLevelupClicked()
        {
            Beltefen.MilitaryRankLevelup levelup = new Beltefen.MilitaryRankLevelup();
            Game.network.Send(levelup);
        }


        public void OnTakeRewordClicked()
        {
            Beltefen.TakeMilitaryRankReward takeReward = new Beltefen.TakeMilitaryRankReward();
            Game.network.Send(takeReward);
        }
    }
}
