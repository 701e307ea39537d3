/*
 * Lets the player donate once a day for prestige, sending DonateForPrestige with use_crystal set
 * to 0 or 1. Refresh switches between the donate container and a donated label based on
 * Game.player.m_HasDonateToday. It runs on enable and on each DONATE update from the rank manager.
 */
using UnityEngine;

namespace Game
{
    public class PalaceTask : MonoBehaviour
    {
        public GameObject m_DonateContainer;
        public UILabel m_DonatedLabel;
        void Start()
        {

        }

        void Update()
        {

        }

        private void Refresh()
        {
            // Only the value 1 counts as donated; any other value shows the donate container.
            if (Game.player.m_HasDonateToday == 1)
            {
                m_DonateContainer.gameObject.SetActive(false);
                m_DonatedLabel.gameObject.SetActive(true);
            }
            else
            {
                m_DonateContainer.gameObject.SetActive(true);
                m_DonatedLabel.gameObject.SetActive(false);
            }
        }

        void OnEnable()
        {
            //数据更新时会有警报刷新
            Game.dmranks.onMRankDataUpdate += dmranks_onMRankDataUpdate;
            //初始化界面
            this.Refresh();
        }

        void OnDisable()
        {
            Game.dmranks.onMRankDataUpdate -= dmranks_onMRankDataUpdate;
        }

        void dmranks_onMRankDataUpdate(DynamicMilitaryRankManager.UpdateType type, int diff)
        {
            if (type == DynamicMilitaryRankManager.UpdateType.DONATE)
            {
                this.Refresh();
            }
        }

        public void OnDonateGoldClicked()
        {
            Beltefen.DonateForPrestige paydouble = new Beltefen.DonateForPrestige();
            // The two donate handlers differ only in this flag: 0 here and 1 in the crystal
            // handler.
            paydouble.use_crystal = 0;
            Game.network.Send(paydouble);
        }

        public void OnDonateCrystalClicked()
        {
            Beltefen.DonateForPrestige paydouble = new Beltefen.DonateForPrestige();
            paydouble.use_crystal = 1;
            Game.network.Send(paydouble);
        }
    }
}
