/*
 * Shows one gem entry in the list and holds how many compositions the player has picked for it.
 * OnShow binds the data and parent and resets the count. OnAddCount, OnDecCount and OnMax change
 * the count, and each calls OnRefresh to redraw the labels, colours and blocking sprite. OnCompose
 * tells the parent list, then sends a compose request with the item id and the picked count;
 * OnIcon opens the item's tips in the bag.
 */
using UnityEngine;
using Beltefen;
using Game;

namespace Game
{
    public class GemItem : MonoBehaviour
    {
        public UISprite m_Black;
        public UISprite m_icon;
        public UILabel m_Level;
        public UILabel m_Count;

        public UILabel m_Cost;
        public UILabel m_Cur;

        /// <summary>
        /// Null until OnShow succeeds; the count handlers return early while it is null.
        /// </summary>
        private GemData m_CurData;
        private int m_CurCount;
        private GemContent m_Parrent;

        // Use this for initialization
        void Start()
        {
            m_CurCount = 0;
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Raises the count by one but never past m_can_compose, showing a notice instead.
        /// </summary>
        public void OnAddCount()
        {
            if (m_CurData == null)
            {
                return;
            }
            if (m_CurCount >= m_CurData.m_can_compose)
            {
                Global.GetMainUi().SendNotifyMessage("不能合成更多了！");
                return;
            }
            m_CurCount++;
            OnRefresh();
        }

        /// <summary>
        /// Lowers the count by one, stopping at zero with a notice.
        /// </summary>
        public void OnDecCount()
        {
            if (m_CurData == null)
            {
                return;
            }
            if (m_CurCount <= 0)
            {
                Global.GetMainUi().SendNotifyMessage("不能在减少了！");
                return;
            }
            m_CurCount--;
            OnRefresh();
        }

        /// <summary>
        /// Jumps to the full composable count, capped at 100: with m_can_compose at 250, the count
        /// becomes 100.
        /// </summary>
        public void OnMax()
        {
            if (m_CurData == null)
            {
                return;
            }
            m_CurCount = m_CurData.m_can_compose;
            if (m_CurCount > 100)
            {
                m_CurCount = 100;
            }
            OnRefresh();
        }

        /// <summary>
        /// Expects m_CurData to be set. The cost is compose_gold times the count and turns green
        /// only when it is strictly below the player's coins. At 50 gold each, 3 picks cost 150,
        /// which shows red if the player has exactly 150.
        /// </summary>
        public void OnRefresh()
        {
            m_Cur.text = m_CurCount.ToString();
            if (m_CurCount == 0 || m_CurCount > m_CurData.m_can_compose)
            {
                m_Cur.color = Color.red;
            }
            else
            {
                m_Cur.color = Color.green;
            }
            int fCost = m_CurData.compose_gold * m_CurCount;
            m_Cost.text = fCost.ToString();
            if (fCost < Game.player.Coin)
            {
                m_Cost.color = Color.green;
            }
            else
            {
                m_Cost.color = Color.red;
            }

            m_Count.text = m_CurData.m_can_compose.ToString();
            // The blocking sprite covers the entry whenever nothing of this gem can be composed.
            if (m_CurData.m_can_compose > 0)
            {
                m_Black.gameObject.SetActive(false);
            }
            else
            {
                m_Black.gameObject.SetActive(true);
            }
        }

        public void OnShow(GemContent parrent, GemData gData)
        {
            if (gData == null || parrent == null)
            {
                return;
            }
            m_Parrent = parrent;
            m_CurData = gData;

            m_icon.spriteName = m_CurData.m_icon;
            m_CurCount = 0;
            // Labels the level as the stored quality plus one.
            m_Level.text = (gData.m_level + 1) + "级";
            OnRefresh();
        }

        public void OnCompose()
        {
            if (m_Parrent == null)
            {
                return;
            }
            // Notifies the list's OnGemCompose subscribers before the request is sent.
            m_Parrent.OnItemInListClicked(m_CurData);
            GemCompose fCmd = new GemCompose();
            fCmd.index = m_CurData.m_item_id;
            fCmd.count = m_CurCount;
            Game.network.Send(fCmd);
        }

        public void OnIcon()
        {
            if (m_Parrent == null)
            {
                return;
            }
            Game.bag.OnShowItemTips(m_CurData.m_item_id, false, -1);
        }
    }
}
