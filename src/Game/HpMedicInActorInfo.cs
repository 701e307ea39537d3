/*
 * Shows and edits the HP potion auto-use setting, with a row of toggles chosen by index, and shows
 * how many potions the player can currently use.
 */
using UnityEngine;

namespace Game
{
    public class HpMedicInActorInfo : MonoBehaviour
    {
        public UIToggle[]       m_HpPercent;    //  < 30%, 50%, 80%，关闭
        public UILabel          m_Count;        //  剩余药水的数量
	    void Start () 
        {
        }
	
	    void Update () 
        {
        }


        public void EnableIt(bool enable)
        {
            foreach(UIToggle t in m_HpPercent)
            {
                t.enabled = enable;
            }
        }
        // options代表了现有的用药条件
        public void SetWhenToUse(int options)
        {
            // A negative option selects the first toggle; an index past the array leaves the
            // toggles as they are.
            if (options < 0)
            {
                m_HpPercent[0].value = true;
            }
            else if(options < m_HpPercent.Length)
            {
                m_HpPercent[options].value = true;
            }


            int count = 0;
            // Sums stack counts only for potion-class items whose level does not exceed the player
            // level.
            System.Collections.Generic.List<Item> itemlist = Game.bag.GetAllPotion();
            foreach (Item it in itemlist)
            {
                if (it.data.itemClass == (int)EQUIPMENT_CLASS._EQUIP_POTION && it.data.level <= Game.player.Level)
                {
                    count += it.count;
                }
            }
            m_Count.text = count.ToString();
        }
        // 取得药品设置情况，请参考sotcc
        public int GetWhenToUse()
        {
            // Returns the index of the first toggle that is on, for example 1 when only the second
            // is on, or -1 when none is.
            int ret;
            bool find = false;

            ret = 0;
            foreach (UIToggle t in m_HpPercent)
            {
                if (t.value == true)
                {
                    find = true;
                    break;
                }
                ret++;
            }
            
            if (!find)
            {
                ret = -1;
            }

            return ret;
        }
    }
}
