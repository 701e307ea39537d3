/*
 * Shows one day of a monthly sign-in calendar: a day title, its rewards, and one of three state
 * markers. OnShow hides every reward widget and marker, then turns on the marker that matches the
 * state. It then walks m_data's parallel arrays m_type, m_value and m_count to show the gold,
 * crystal and item slots. The four click handlers pass fixed slot indices to OnItemClick, which
 * opens tooltips. OnSignClicked hands this day's data to the owning MonthSignPanel.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
    public class MonthSignItem : MonoBehaviour
    {
        public UILabel m_Title;
        public UIWidget m_Gold;
        public UIWidget m_Crystal;
        /// <summary>
        /// Item slots indexed by reward position, so reward i uses m_Item[i]. Gold and crystal use
        /// their own widgets instead.
        /// </summary>
        public UIWidget[] m_Item;
        /// <summary>
        /// m_type, m_value and m_count are read at the same index, and the loop runs over m_value's
        /// length.
        /// </summary>
        public SignRewardData m_data;
        /// <summary>
        /// Owning panel that receives sign clicks. It must be set before OnSignClicked runs.
        /// </summary>
        public MonthSignPanel m_parrent;
        public UISprite m_Sign;
        public UISprite m_Signed;
        public UISprite m_ReSign;
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void OnShow(Reward.signState state)
        {
            m_Gold.gameObject.SetActive(false);
            m_Crystal.gameObject.SetActive(false);
            for (int i = 0; i < m_Item.Length; i++)
            {
                m_Item[i].gameObject.SetActive(false);
            }

            m_ReSign.gameObject.SetActive(false);
            m_Signed.gameObject.SetActive(false);
            m_Sign.gameObject.SetActive(false);


            // At most one marker shows. e_signed shows Signed, e_reward shows Sign and e_resign
            // shows ReSign. Any other state shows none.
            if (state == Reward.signState.e_signed)
            {
                m_Signed.gameObject.SetActive(true);
            }
            else if (state == Reward.signState.e_reward)
            {
                m_Sign.gameObject.SetActive(true);
            }
            else if (state == Reward.signState.e_resign)
            {
                m_ReSign.gameObject.SetActive(true);
            }


            if (m_data != null)
            {
                // The title is the day id followed by a day suffix, so id 5 reads 5天.
                m_Title.text = m_data.m_id.ToString() + "天";

                for (int i = 0; i < m_data.m_value.Length; i++)
                {

                    if (m_data.m_type[i] == "gold")
                    {

                        // Gold and crystal have one widget each. If several entries share one of
                        // these types, the later entry's count overwrites the earlier one.
                        m_Gold.gameObject.SetActive(true);
                        m_Gold.transform.FindChild("Count").GetComponent<UILabel>().text = "x" + m_data.m_count[i].ToString();

                    }
                    else if (m_data.m_type[i] == "crystal")
                    {
                        m_Crystal.gameObject.SetActive(true);
                        m_Crystal.transform.FindChild("Count").GetComponent<UILabel>().text = "x" + m_data.m_count[i].ToString();
                    }
                    else if (m_data.m_type[i] == "item")
                    {
                        ItemData data = Game.itemmgr.GetItemData(m_data.m_value[i]);
                        // An item id with no data skips the entry and leaves its slot hidden.
                        if (data == null)
                        {
                            continue;
                        }
                        m_Item[i].gameObject.SetActive(true);

                        m_Item[i].transform.FindChild("Icon").GetComponent<UISprite>().spriteName = data.icon;

                        m_Item[i].transform.FindChild("Count").GetComponent<UILabel>().text = "x" + m_data.m_count[i].ToString();

                        m_Item[i].transform.FindChild("Back").GetComponent<UISprite>().spriteName = Game.equipmentmgr.GetBackgroundByQuality((Quality)data.quality);

                        m_Item[i].transform.FindChild("Frame").GetComponent<UISprite>().spriteName = Game.equipmentmgr.GetFrameByQuality((Quality)data.quality);
                    }
                    else if (m_data.m_type[i] == "soul")
                    {
                        GlyphData data = Game.soulmgr.GetGlyphData(m_data.m_value[i]);
                        if (data == null)
                        {
                            continue;
                        }
                        m_Item[i].gameObject.SetActive(true);

                        m_Item[i].transform.FindChild("Icon").GetComponent<UISprite>().spriteName = data.icon;

                        m_Item[i].transform.FindChild("Count").GetComponent<UILabel>().text = "x" + m_data.m_count[i].ToString();

                        // Soul rewards get no background and a fixed white frame, instead of
                        // quality-based sprites.
                        m_Item[i].transform.FindChild("Back").GetComponent<UISprite>().spriteName = string.Empty;

                        m_Item[i].transform.FindChild("Frame").GetComponent<UISprite>().spriteName = "item_frame_white";

                    }
                    else if (m_data.m_type[i] == "equip")
                    {
                        EquipmentData data = Game.equipmentmgr.GetEquipmentData(m_data.m_value[i]);
                        if (data == null)
                        {
                            continue;
                        }
                        m_Item[i].gameObject.SetActive(true);

                        m_Item[i].transform.FindChild("Icon").GetComponent<UISprite>().spriteName = data.icon;

                        m_Item[i].transform.FindChild("Count").GetComponent<UILabel>().text = "x" + m_data.m_count[i].ToString();

                        // Equipment quality is already a Quality value, so no cast is needed.
                        m_Item[i].transform.FindChild("Back").GetComponent<UISprite>().spriteName = Game.equipmentmgr.GetBackgroundByQuality(data.quality);

                        m_Item[i].transform.FindChild("Frame").GetComponent<UISprite>().spriteName = Game.equipmentmgr.GetFrameByQuality(data.quality);
                    }
                    else
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Each handler is wired to one slot and passes that slot's fixed index.
        /// </summary>
        public void OnItem0Clicked()
        {

            OnItemClick(0);

        }
        public void OnItem1Clicked()
        {
            OnItemClick(1);
        }
        public void OnItem2Clicked()
        {
            OnItemClick(2);
        }
        public void OnItem3Clicked()
        {
            OnItemClick(3);
        }

        /// <summary>
        /// Looks up reward i in the parallel arrays. Gold and crystal open a token tip, but only
        /// when the count is positive. Item, soul and equip open an item tip by id. Negative
        /// indices are ignored.
        /// </summary>
        void OnItemClick(int i)
        {
            if (i < 0)
            {
                return;
            }



            if (m_data.m_type[i] == "crystal" || m_data.m_type[i] == "gold")
            {
                if (m_data.m_count[i] > 0)
                {
                    Game.bag.OnShowTokenTips(m_data.m_type[i], m_data.m_count[i]);
                }
            }
            else if (m_data.m_type[i] == "item" || m_data.m_type[i] == "soul" || m_data.m_type[i] == "equip")
            {

                Game.bag.OnShowItemTips(m_data.m_value[i]);
            }
        }

        /// <summary>
        /// Forwards this day's reward data to the panel, which handles the sign action.
        /// </summary>
        public void OnSignClicked()
        {
            m_parrent.OnSignClicked(m_data);
        }
    }
}
