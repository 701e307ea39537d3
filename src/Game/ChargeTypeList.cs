/*
 * Builds a fixed menu of three charge-type buttons, crystal, coin and sheld, in a UIGrid and
 * passes their clicks on through its own OnTypeClicked event. Each OnShow clears the grid first,
 * so the buttons and their handler subscriptions are created fresh each time.
 */
using System.Collections.Generic;




using ProtoBuf;

using Beltefen;



using UnityEngine;



namespace Game

{
    public class ChargeTypeList : MonoBehaviour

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



        public void OnShow()

        {

            this.gameObject.SetActive(true);

            

            while (m_ListGridRoot.transform.childCount > 0)

            {

                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);

            }

            m_ListGridRoot.transform.DetachChildren();

            List<Transform> list = m_ListGridRoot.GetChildList(false);

            list.Clear();



            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "Soul Start!!");

            AddItemToList("crystal", "crystal_7", "default", "钻石充值");

            AddItemToList("coin", "refresh_selected", "default", "金币兑换");

            AddItemToList("sheld", "flag", "default", "离线护盾");

            m_ListGridRoot.Reposition();

        }



        private void AddItemToList(string type, string icon, string back_img, string title_name)

        {

            GameObject item = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);

            item.name = "I_" + title_name;



            var meta = item.transform.FindChild("Icon").GetComponent<UISprite>();

            meta.spriteName = icon;

            var title = item.transform.FindChild("Title").GetComponent<UILabel>();

            title.text = title_name;

            // The string "default" keeps the prefab's own background sprite; any other value
            // replaces it.
            if(back_img != "default")

            {

                var back = item.transform.FindChild("Back").GetComponent<UISprite>();

                back.spriteName = back_img;

            }

            item.SetActive(true);



            var type_script = item.transform.GetComponent<ChargeTypeItem>();

            type_script.m_ChargeType = type;

            // Each new button reports back through OnTypeClick, which drops empty types and then
            // raises OnTypeClicked if anyone listens.
            type_script.OnTypeClickedHandler += new ChargeTypeItem.TypeClickedHandler(OnTypeClick);

        }



        public void OnTypeClick(string type)

        {

            if (type == string.Empty)

                return;

            if(OnTypeClicked != null)

                OnTypeClicked(type);

        }



        public UIGrid m_ListGridRoot;

        public GameObject m_ListItemPrefab;

        public delegate void TypeClicked(string type);

        public event TypeClicked OnTypeClicked;

    }

}
