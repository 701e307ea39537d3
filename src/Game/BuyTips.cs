/*
 * Quantity dialog for buying a market item. ShowTips binds the item data and the market entry's
 * game object. The add, decrease and max buttons move a count bounded by the player's coin, and
 * OnRefresh recolors the count and cost labels. OnBuy passes the count to the entry's
 * MarketStaticItem and closes the panel through the UI manager. The count is set to zero on
 * enable, disable, start and in each ShowTips.
 */
using UnityEngine;

namespace Game
{
    public class BuyTips : MonoBehaviour
    {
        public UILabel m_PotionName;
        public UISprite m_Icon;
        public UISprite m_Back;
        public UILabel m_Description;
        public UILabel m_Cost;
        public UILabel m_Count;
        /// <summary>
        /// Null until a ShowTips call with non-null arguments, so the count buttons do nothing
        /// before then.
        /// </summary>
        private MarketStaticItemData m_CurData;
        private int m_CurCount;
        private GameObject m_Parrent;

        public void OnAddCount()
        {
            if (m_CurData != null)
            {
                // The cap is coin divided by unit price with integer division. For example, 250
                // coin at price 60 allows 4. At the cap the press only shows a notice.
                if (m_CurCount >= ((int)Game.player.Coin / m_CurData.m_PriceValue))
                {
                    Global.GetMainUi().SendNotifyMessage("不能购买更多了！");
                }
                else
                {
                    m_CurCount++;
                    this.OnRefresh();
                }
            }
        }

        public void OnBuy()
        {
            // Buying needs a bound parent. Without one nothing is sent and the panel stays open.
            if (this.m_Parrent != null)
            {
                MarketStaticItem component = this.m_Parrent.GetComponent<MarketStaticItem>();
                if (component != null)
                {
                    component.SendBuyMessage(this.m_CurCount);
                }
                this.OnCloseClicked();
            }
        }

        public void OnCloseClicked()
        {
            UiManager uiManager = Global.GetUiManager();
            uiManager.ClosePanel(UI_NAME.BUY_TIPS);
        }

        public void OnDecCount()
        {
            if (m_CurData != null)
            {
                // The count never goes below zero. At zero the press only shows a notice.
                if (m_CurCount <= 0)
                {
                    Global.GetMainUi().SendNotifyMessage("不能在减少了！");
                }
                else
                {
                    m_CurCount--;
                    this.OnRefresh();
                }
            }
        }

        private void OnDisable()
        {
            m_CurCount = 0;
        }

        private void OnEnable()
        {
            m_CurCount = 0;
        }

        public void OnMax()
        {
            if (m_CurData != null)
            {
                // Sets the largest affordable count and then clamps it to 100. For example, 10000
                // coin at price 5 gives 2000, which is clamped to 100.
                m_CurCount = (int)Game.player.Coin / m_CurData.m_PriceValue;
                if (m_CurCount > 100)
                {
                    m_CurCount = 100;
                }
                this.OnRefresh();
            }
        }

        public void OnRefresh()
        {
            m_Count.text = m_CurCount.ToString();
            // The count is red when it is zero or more than the coin affords, and green otherwise.
            if ((m_CurCount == 0) || (m_CurCount > ((int)Game.player.Coin / m_CurData.m_PriceValue)))
            {
                m_Count.color = Color.red;
            }
            else
            {
                m_Count.color = Color.green;
            }
            // The total is unit price times count. For example, price 60 and count 4 give 240,
            // which is green only when coin is at least 240.
            int num = m_CurData.m_PriceValue * m_CurCount;
            m_Cost.text = num.ToString();
            if (num <= Game.player.Coin)
            {
                m_Cost.color = Color.green;
            }
            else
            {
                m_Cost.color = Color.red;
            }
        }

        public void ShowTips(GameObject parrent, MarketStaticItemData e)
        {
            // Nothing is bound if either argument is null. If the item lookup by the entry's
            // effect value fails, the data and count are still set, but the labels are not
            // refreshed.
            if ((e != null) && (parrent != null))
            {
                m_CurData = e;
                this.m_Parrent = parrent;
                m_CurCount = 0;
                ItemData itemData = Game.itemmgr.GetItemData(e.m_EffectValue);
                if (itemData != null)
                {
                    m_PotionName.text = itemData.name;
                    m_Icon.spriteName = itemData.icon;
                    m_Description.text = "效果：" + itemData.description;
                    m_Back.spriteName = Game.equipmentmgr.GetBackgroundByQuality((Beltefen.Quality)itemData.quality);
                    this.OnRefresh();
                }
            }
        }

        private void Start()
        {
            m_CurCount = 0;
        }

        private void Update()
        {
        }
    }
}
