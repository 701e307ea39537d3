/*
 * Draws one static market row and sends its purchase. OnShow hides every info group and shows the
 * count. Then, for the class groups soul, gem, potion and material, it fetches the item data and
 * sets the icon atlas, sprite and size, the background, frame and name, plus an info block for
 * soul, potion and material; any other group hides the count. Finally, the price icon follows the
 * price type and the price label shows the value. OnBuyClicked sends a buy request for one unit of
 * m_marketId in m_type, and OnIconClicked opens the item tips for m_itemId.
 */
using System.Xml.Serialization;
using Beltefen;
using Network;
using ProtoBuf;
using UnityEngine;

namespace Game
{
    public class StaticItem : MonoBehaviour
    {
        /// <summary>
        /// Config index sent with buy requests; m_itemId below is used for the tips. OnShow sets
        /// neither field.
        /// </summary>
        public int m_marketId;
        public int m_itemId;

        //头像atlas
        public UIAtlas m_Heads;
        //物品atlas
        public UIAtlas m_Items;
        //技能atlas
        public UIAtlas m_Skills;
        //type
        public MarketType m_type;

        /// <summary>
        /// Info blocks are hidden at the start of each OnShow, so only the one matching the class
        /// group becomes visible.
        /// </summary>
        public UIWidget[] m_InfoGroup;

	    // Use this for initialization
	    void Start () 
        {
	
	    }
	
	    // Update is called once per frame
	    void Update () 
        {

	    }

        public void OnBuyClicked()
        {
            SendBuyMessage(1);
        }

        //购买方法
        private void SendBuyMessage( int count )
        {
            // The request carries this row's market id and market type; OnBuyClicked always passes
            // a count of 1.
            BuyStaticItem sbi = new BuyStaticItem();
            sbi.cfg_index = m_marketId;
            sbi.market_type = m_type;
            sbi.count = count;

            Game.network.Send(sbi);
        }

        public void OnIconClicked()
        { 
            Game.bag.OnShowItemTips(m_itemId, false, -1);
        }

        public void OnShow(GameObject item, MarketStaticItemData itemData)
        {
            // A null row or null data returns without touching the row.
            if (null == item || null == itemData)
                return;

            for (int i = 0; i < m_InfoGroup.Length; i++)
            { 
                m_InfoGroup[i].gameObject.SetActive(false);
            }

            // Children are looked up by name, so the row must have Count, Icon, Back, IconFrame,
            // Name and Price (with an Icon child) for these chains to work.
            item.transform.FindChild("Count").gameObject.SetActive(true);
            // Example: an effect count of 5 shows "x5".
            item.transform.FindChild("Count").GetComponent<UILabel>().text = "x" + itemData.m_EffectCount.ToString();

            if (itemData.m_ClassGroup == "soul")
            {
                // For soul items, the item data's extra_data_id selects glyph data, which supplies
                // the skills, icon, frame and name.
                ItemData item_data = Game.itemmgr.GetItemData(itemData.m_EffectValue);
                if (null != item_data)
                {
                    GlyphData glyph = Game.soulmgr.GetGlyphData(item_data.extra_data_id);
                    if (null != glyph)
                    {
                        Transform info = item.transform.FindChild("SoulInfo");
                        if (null != info)
                        {
                            info.gameObject.SetActive(true);
                            // glyph.skill needs at least four entries, each found by the skill
                            // manager; the four profession rows show the skill names in order.
                            Skill skill = Game.skillmgr.GetSkill(glyph.skill[0]);

                            Transform assemble = info.FindChild("Profession1");
                            assemble.FindChild("Desc").GetComponent<UILabel>().text = skill.m_Name;

                            assemble = info.FindChild("Profession2");
                            skill = Game.skillmgr.GetSkill(glyph.skill[1]);
                            assemble.FindChild("Desc").GetComponent<UILabel>().text = skill.m_Name;

                            assemble = info.FindChild("Profession3");
                            skill = Game.skillmgr.GetSkill(glyph.skill[2]);
                            assemble.FindChild("Desc").GetComponent<UILabel>().text = skill.m_Name;

                            assemble = info.FindChild("Profession4");
                            skill = Game.skillmgr.GetSkill(glyph.skill[3]);
                            assemble.FindChild("Desc").GetComponent<UILabel>().text = skill.m_Name;
                        }

                        // Soul icons use the head atlas at 60×60, while the other groups use the
                        // item atlas at 80×80.
                        item.transform.FindChild("Icon").GetComponent<UISprite>().atlas = m_Heads;
                        UISprite icon = item.transform.FindChild("Icon").GetComponent<UISprite>();
                        icon.spriteName = glyph.icon;
                        icon.width = 60; 
                        icon.height = 60;//技能图标有问题，用60代替

                        // Soul rows clear the background, and the frame comes from the soul
                        // manager rather than from quality.
                        item.transform.FindChild("Back").GetComponent<UISprite>().spriteName = string.Empty;
                        item.transform.FindChild("IconFrame").GetComponent<UISprite>().spriteName = Game.soulmgr.GetFrameName(item_data.extra_data_id);
                        item.transform.FindChild("Name").GetComponent<UILabel>().text = glyph.name;
                    }
                }
            }
            else if (itemData.m_ClassGroup == "gem")
            {
                ItemData item_data = Game.itemmgr.GetItemData(itemData.m_EffectValue);
                if (null != item_data)
                {
                    Transform info = item.transform.FindChild("GemInfo");
                    if (null != info)
                    {
                    };

                    item.transform.FindChild("Icon").GetComponent<UISprite>().atlas = m_Items;
                    UISprite icon = item.transform.FindChild("Icon").GetComponent<UISprite>();
                    icon.spriteName = item_data.icon;
                    icon.width = 80;
                    icon.height = 80;

                    // Background and frame sprite names come from the item quality, an integer
                    // cast to Quality.
                    item.transform.FindChild("Back").GetComponent<UISprite>().spriteName = Game.equipmentmgr.GetBackgroundByQuality((Beltefen.Quality)item_data.quality);
                    item.transform.FindChild("IconFrame").GetComponent<UISprite>().spriteName = Game.equipmentmgr.GetFrameByQuality((Beltefen.Quality)item_data.quality);
                    item.transform.FindChild("Name").GetComponent<UILabel>().text = item_data.name;
                }
            }
            else if (itemData.m_ClassGroup == "potion")
            {
                ItemData item_data = Game.itemmgr.GetItemData(itemData.m_EffectValue);
                if (null != item_data)
                {
                    Transform info = item.transform.FindChild("PotionInfo");
                    if (null != info)
                    {
                        // The potion block gets a fixed title and the item description, then is
                        // made visible.
                        info.FindChild("Title").GetComponent<UILabel>().text = "效果:";
                        info.FindChild("Desc").GetComponent<UILabel>().text = item_data.description;
                        info.gameObject.SetActive(true);
                    };

                    item.transform.FindChild("Icon").GetComponent<UISprite>().atlas = m_Items;
                    UISprite icon = item.transform.FindChild("Icon").GetComponent<UISprite>();
                    icon.spriteName = item_data.icon;
                    icon.width = 80;
                    icon.height = 80;

                    item.transform.FindChild("Back").GetComponent<UISprite>().spriteName = Game.equipmentmgr.GetBackgroundByQuality((Beltefen.Quality)item_data.quality);
                    item.transform.FindChild("IconFrame").GetComponent<UISprite>().spriteName = Game.equipmentmgr.GetFrameByQuality((Beltefen.Quality)item_data.quality);
                    item.transform.FindChild("Name").GetComponent<UILabel>().text = item_data.name;
                }
            }
            else if (itemData.m_ClassGroup == "material")
            {
                ItemData item_data = Game.itemmgr.GetItemData(itemData.m_EffectValue);
                if (null != item_data)
                {
                    Transform info = item.transform.FindChild("MatInfo");
                    if (null != info)
                    {
                        // The material block is filled the same way with its own title.
                        info.FindChild("Title").GetComponent<UILabel>().text = "作用:";
                        info.FindChild("Desc").GetComponent<UILabel>().text = item_data.description;
                        info.gameObject.SetActive(true);
                    };

                    item.transform.FindChild("Icon").GetComponent<UISprite>().atlas = m_Items;
                    UISprite icon = item.transform.FindChild("Icon").GetComponent<UISprite>();
                    icon.spriteName = item_data.icon;
                    icon.width = 80;
                    icon.height = 80;

                    item.transform.FindChild("Back").GetComponent<UISprite>().spriteName = Game.equipmentmgr.GetBackgroundByQuality((Beltefen.Quality)item_data.quality);
                    item.transform.FindChild("IconFrame").GetComponent<UISprite>().spriteName = Game.equipmentmgr.GetFrameByQuality((Beltefen.Quality)item_data.quality);
                    item.transform.FindChild("Name").GetComponent<UILabel>().text = item_data.name;
                }
            }
            else
            {
                // Other groups keep whatever icon and name the row already has and only hide the
                // count.
                item.transform.FindChild("Count").gameObject.SetActive(false);
            }

            // The price types coin, crystal, brave and honor set the currency sprite, with coin
            // using "gold". Any other price type leaves the icon unchanged.
            if (itemData.m_PriceType == "coin")
            {
                item.transform.FindChild("Price").FindChild("Icon").GetComponent<UISprite>().spriteName = "gold";
            }
            else if (itemData.m_PriceType == "crystal")
            {
                item.transform.FindChild("Price").FindChild("Icon").GetComponent<UISprite>().spriteName = "crystal";
            }
            else if (itemData.m_PriceType == "brave")
            {
                item.transform.FindChild("Price").FindChild("Icon").GetComponent<UISprite>().spriteName = "brave";
            }
            else if (itemData.m_PriceType == "honor")
            {
                item.transform.FindChild("Price").FindChild("Icon").GetComponent<UISprite>().spriteName = "honor";
            }

            // The price label sits on the Price object itself, and its Icon child shows the
            // currency.
            item.transform.FindChild("Price").GetComponent<UILabel>().text = itemData.m_PriceValue.ToString();
        }
    }
}
