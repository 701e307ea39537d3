/*
 * Builds the list of fixed-price shop items for one market. The market type picks a type-group
 * string, and the grid is emptied. Each static item of that group that is open and within the
 * player's level range is then filtered by class group, and for equipment also by profession and
 * step. It is filled in with name, icon and quality from the equipment or item tables and added as
 * a prefab row. At the end the grid is laid out again.
 */
using Beltefen;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class MarketStaticItemList : MonoBehaviour
    {
        //itemlist相关
        public UIGrid m_ListGridRoot;
        public GameObject m_ListItemPrefab;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnDestroy()
        {


        }

        void InitData()
        {

        }

        public void OnHide()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// type_group "equip" and "glyph_gem" show only that class group, and any other value shows
        /// every item outside those two groups. prof InvalidProfession and step -1 turn those
        /// filters off; both apply to equipment only.
        /// </summary>
        public void OnShowStatic( MarketType type,string type_group, Class prof = Class.InvalidProfession,int step = -1)
        {
            string str_type = string.Empty;
            switch (type)
            { 
                case MarketType.e_potion_market:
                    str_type = "static_gold_store";
                    break;
                case MarketType.e_arena_static_market:
                    str_type = "arena_static_store";
                    break;
                case MarketType.e_babel_static_market:
                    str_type = "babel_static_store";
                    break;
                default:
                    // Other market types return before the panel is shown or cleared.
                    return;
            }

            this.gameObject.SetActive(true);

            //清理ui
            while (m_ListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
            }
            m_ListGridRoot.transform.DetachChildren();
            List<Transform> list_grid = m_ListGridRoot.GetChildList( false);
            list_grid.Clear();

            Dictionary<int, MarketStaticItemData> statics_list = Game.storemgr.GetStaticDic();
            foreach (KeyValuePair<int, MarketStaticItemData> item in statics_list)
            {
                if (item.Value.m_TypeGroup != str_type)
                {
                    continue;
                }

                // The level window includes both ends: with GenLevel 10 and EndLevel 20, the item
                // is shown at levels 10 through 20.
                if (item.Value.m_Open == true &&
                    item.Value.m_GenLevel <= Game.player.Level
                    && Game.player.Level <= item.Value.m_EndLevel)
                {
                    if (type_group == "equip")
                    {
                        if (type_group != item.Value.m_ClassGroup)
                        { 
                            continue;
                        }

                        EquipmentData equip = Game.equipmentmgr.GetEquipmentData(item.Value.m_EffectValue);

                        //不是这个职业就不处理
                        if (prof != Class.InvalidProfession && null != equip && prof != equip.profession)
                        {
                            continue;
                        }

                        //不是这个阶级就不处理
                        if (-1 != step && null != equip && step != equip.step)
                        {
                            continue;
                        }

                        // item.Value is changed in place, so the entry in the dictionary returned
                        // by GetStaticDic keeps these display fields.
                        if (null != equip)
                        {
                            item.Value.m_ItemName = equip.name;
                            item.Value.m_Description = equip.description;
                            item.Value.m_Icon = equip.icon;
                            item.Value.m_Quality = equip.quality;
                            item.Value.m_Level = equip.step;
                            item.Value.m_Profession = equip.profession;
                            item.Value.m_type = type;

                            AddItemToList(item.Value);
                        }
                        else
                        {
                            Game.GameLogError("static market item invalid ! the item cfgid is:" + item.Value.m_EffectValue);
                        }
                    }
                    else if (type_group == "glyph_gem")
                    {
                        if (type_group != item.Value.m_ClassGroup)
                        { 
                            continue;
                        }

                        ItemData item_ = Game.itemmgr.GetItemData(item.Value.m_EffectValue);
                        if (null != item_)
                        {                            
                            item.Value.m_ItemName = item_.name;
                            item.Value.m_Description = item_.shotDescription;
                            item.Value.m_Icon = item_.icon;
                            // The item quality is an integer cast to Quality.
                            item.Value.m_Quality = (Quality)item_.quality;
                            item.Value.m_Level = item_.level;
                            item.Value.m_type = type;

                            AddItemToList(item.Value);
                        }
                        else
                        {
                            Game.GameLogError("static market item invalid ! the item cfgid is:" + item.Value.m_EffectValue);
                        }  
                    }
                    else
                    {
                        // The default view skips both special groups, so an item appears only in
                        // the view for its group.
                        if (item.Value.m_ClassGroup == "equip" || item.Value.m_ClassGroup == "glyph_gem")
                        { 
                            continue;
                        }

                        ItemData item_ = Game.itemmgr.GetItemData(item.Value.m_EffectValue);
                        if (null != item_)
                        {
                            item.Value.m_ItemName = item_.name;
                            item.Value.m_Description = item_.shotDescription;
                            item.Value.m_Icon = item_.icon;
                            item.Value.m_Quality = (Quality)item_.quality;
                            item.Value.m_Level = item_.level;
                            item.Value.m_type = type;

                            AddItemToList(item.Value);
                        }
                        else
                        {
                            Game.GameLogError("static market item invalid ! the item cfgid is:" + item.Value.m_EffectValue);
                        }
                    }
                }
            }


            //ui重设
            m_ListGridRoot.Reposition();
            m_ListGridRoot.ResetScrollViewPosition();
        }

        private void AddItemToList(MarketStaticItemData itemData)
        {
            // Each row is named "I_" plus the item id (id 12 gives "I_12"). The prefab must carry
            // a MarketStaticItem component, which draws itself in ResetItem.
            GameObject obj = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
            obj.name = "I_" + itemData.m_Id;

            MarketStaticItem item_info = obj.transform.GetComponent<MarketStaticItem>();
            item_info.m_itemData = itemData;
            item_info.ResetItem();
        }
    }
}
