/*
 * Fills a UIGrid with purchasable store rows for one charge type. OnShow takes the charge
 * dictionary for "crystal" and the sell dictionary for any other type, clears the grid, adds a row
 * for each entry whose m_EffectType equals the type, then repositions the grid. AddItemToList
 * builds each row from the prefab, with separate layouts for crystal and coin entries, and gives
 * the row's ChargeItem the entry id so a click buys that entry.
 */
using System;

using System.Collections.Generic;




using ProtoBuf;

using Beltefen;



using UnityEngine;



namespace Game

{
    public class ChargeList : MonoBehaviour

    {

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



        public void OnShow(string type)

        {

            this.gameObject.SetActive(true);

            Dictionary<int, StoreItemData> item_list = null;

            if (type == "crystal")

            {

                item_list = Game.storemgr.GetChargeItemDic();

                // The return on an empty dictionary comes before the grid is cleared, so rows from
                // the previous call stay visible.
                if (item_list.Count <= 0)

                    return;

            }

            else

            {

                item_list = Game.storemgr.GetSellItemDic();

                if (item_list.Count <= 0)

                    return;

            }

            

            // The loop ends only because each destroyed child leaves the grid's transform and
            // lowers childCount; DetachChildren and clearing the child list follow before new rows
            // are added.
            while (m_ListGridRoot.transform.childCount > 0)

            {

                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);

            }

            m_ListGridRoot.transform.DetachChildren();

            List<Transform> list = m_ListGridRoot.GetChildList(false);

            list.Clear();



            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "Soul Start!!");

            foreach (var item in item_list)

            {

                // Entries are filtered by exact match with the requested type, so a dictionary
                // holding several effect types adds only the matching rows.
                if(item.Value.m_EffectType == type)

                    AddItemToList(item.Value);

            }

            // Reposition lays out all the new children once, after they have all been added.
            m_ListGridRoot.Reposition();

        }



        private void AddItemToList(StoreItemData itemData)

        {

            // Rows are named I_ plus the store id; every lookup below depends on the prefab's
            // ExCount, Icon, ItemIcon, Count, Price and Tip children.
            GameObject item = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);

            item.name = "I_" + itemData.m_Id;

            var ex_count = item.transform.FindChild("ExCount").FindChild("Label").GetComponent<UILabel>();



            ex_count.text = itemData.m_Description;



            

            // Crystal rows use the Icon sprite, hide the price icon and strike line, and show the
            // price as the currency flag followed by the amount, both indexed by the player's cash
            // type.
            if(itemData.m_EffectType == "crystal")

            {

                item.transform.FindChild("ItemIcon").gameObject.SetActive(false);

                var item_icon = item.transform.FindChild("Icon").GetComponent<UISprite>();

                item_icon.spriteName = itemData.m_Icon;



                

                item_icon.gameObject.SetActive(true);

                item.transform.FindChild("Count").FindChild("Label").GetComponent<UILabel>().text = itemData.m_ItemName;



                item.transform.FindChild("Price").FindChild("Icon").GetComponent<UISprite>().gameObject.SetActive(false);

                item.transform.FindChild("ExCount").FindChild("Line").GetComponent<UISprite>().gameObject.SetActive(false);



                item.transform.FindChild("Price").FindChild("Label").GetComponent<UILabel>().text = 

                    itemData.m_CashFlag[(int)Game.player.m_CashType]

                    + itemData.m_NewPrice[(int)Game.player.m_CashType].ToString();

            }

            if(itemData.m_EffectType == "coin")

            {

                item.transform.FindChild("Icon").gameObject.SetActive(false);

                var item_icon = item.transform.FindChild("ItemIcon").GetComponent<UISprite>();

                item_icon.spriteName = itemData.m_Icon;



                item_icon.gameObject.SetActive(true);

                // The gold amount depends on the player's step: step 3, for example, reads
                // m_EffectCount[2]. Only steps 1 to 7 are read, matching indexes 0 to 6.
                int step = CommonDefine.get_step_by_level(Game.player.Level);

                if (step >= 1 && step <= 7)

                {

                    int coin = itemData.m_EffectCount[step - 1];

                    item.transform.FindChild("Count").FindChild("Label").GetComponent<UILabel>().text = coin + "金币";

                }

                else

                    return;



                item.transform.FindChild("Price").FindChild("Icon").GetComponent<UISprite>().gameObject.SetActive(true);

                item.transform.FindChild("ExCount").FindChild("Line").GetComponent<UISprite>().gameObject.SetActive(true);

                item.transform.FindChild("Price").FindChild("Label").GetComponent<UILabel>().text =

                    itemData.m_NewPrice[(int)Game.player.m_CashType].ToString();

            }





            // The Tip badge shows only when m_Tip is exactly "New".
            if(itemData.m_Tip == "New")

                item.transform.FindChild("Tip").GetComponent<UISprite>().gameObject.SetActive(true);

            else

                item.transform.FindChild("Tip").GetComponent<UISprite>().gameObject.SetActive(false);



            item.SetActive(true);



            // The prefab must carry a ChargeItem; storing the id here is what makes the row's
            // click buy the right entry.
            var picked_script = item.transform.GetComponent<ChargeItem>();

            picked_script.m_ChargeItemId = itemData.m_Id;



            picked_script.m_Parent = this;

        }



        public UIGrid m_ListGridRoot;

        public GameObject m_ListItemPrefab;

    }

}
