/*
 * Drives one medicine slot of an actor's medicine settings: the chosen potion's icon, count and
 * description, plus a row of toggles for when to use it. SetMedicConfigId fills the slot from item
 * config and bag count. SetWhenToUse and GetWhen2Use write and read the toggle index, and a click
 * passes m_ArrayIndex and the config id to m_Parent.
 */
using UnityEngine;

namespace Game
{
    // 用于显示界面的药物图标，一般情况下的使用方法
    public class MedicInActorInfo : MonoBehaviour
    {
        public UIToggle[]       m_When2Use;     // 使用条件, 0  hp < 30%， 1  hp < 50%, 2 hp < 80%, 3 off
        public int              m_ConfigId;     // 药品的config id, 0 代表没有设置
        public UISprite         m_Icon;         // 药品的图标
        public UISprite         m_Plus;         // 加号图标
        public UILabel          m_Count;        // 药品的剩余数量
        public UISprite         m_CountBg;      // 药品的剩余数量的背景
        public UILabel          m_Description;  // 药品的描述

        public ActorMedicInfo   m_Parent;
        public int              m_ArrayIndex;   // 数组id,0代表掉血的药，1代表掉魔法的药，2代表掉战魄的药
        // Use this for initialization
        void Start () 
        {
	    }
	
	    // Update is called once per frame
	    void Update () 
        {
	    }

        // 0  hp < 30%， 1  hp < 50%, 2 hp < 80%, 3 off
        public void SetWhenToUse(int options)
        {
            // A negative option selects the first toggle; an index past the array changes nothing.
            if(options < 0)
            {
                m_When2Use[0].value = true;
            }
            else if ( options < m_When2Use.Length)
            {
                m_When2Use[options].value = true;
            }
        }

        public void EnableIt(bool enable)
        {
            foreach (UIToggle t in m_When2Use)
            {
                t.enabled = enable;
            }
        }

        public void SetMedicConfigId(int configIndex)
        {
            m_ConfigId = configIndex;
            // A config id of 0 or less is treated as an empty slot: the toggles and count
            // background are hidden, and the plus sign is shown with a prompt to pick a medicine.
            if (m_ConfigId <= 0)
            {
                m_Icon.spriteName      = null;
                m_CountBg.gameObject.SetActive(false);
                m_Plus.gameObject.SetActive(true);
                m_Description.text     = "点击左面的框选择药品";
                foreach (UIToggle t in m_When2Use)
                {
                    t.gameObject.SetActive(false);
                }
            }
            else
            {
                foreach (UIToggle t in m_When2Use)
                {
                    t.gameObject.SetActive(true);
                }
                m_Plus.gameObject.SetActive(false);
                ItemData itemData = Game.itemmgr.GetItemData(m_ConfigId);
                if(itemData != null)
                {
                    m_Icon.spriteName      = itemData.icon;
                    m_CountBg.gameObject.SetActive(true);
                    
                    // The count shown is the bag total for this config id.
                    int num = Game.bag.GetItemCountByID(m_ConfigId);
                    m_Count.text       = num.ToString();


                    m_Description.text     = itemData.description;
                }
                else
                {
                    // When the item config is missing, the slot shows the error description and a
                    // count of -0.
                    m_Icon.spriteName = null;
                    m_Count.text = "-0";
                    m_Description.text = "出错了，没找到指定药的配置";
                }
            }
        }
      
        public void OnClick()
        {
            m_Parent.OnBuffMedicClicked(m_ArrayIndex, m_ConfigId);
        }

        public int GetConfigId()
        {
            return m_ConfigId;
        }

        // 获取使用的条件
        public int GetWhen2Use()
        {
            // Returns the index of the first toggle that is on, for example 2 when only the third
            // is on, or -1 when none is.
            int ret = 0;
            bool find = false;
            foreach(UIToggle t in m_When2Use)
            {
                if(t.value == true)
                {
                    find = true;
                    break;
                }
                ret++;
            }
            
            if(find)
                return ret;
            else
                return -1;

        }
    }
}
