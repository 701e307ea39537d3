/*
 * Shows one required ritual item as a count label and the item's icon, looked up by config id; an
 * unknown config id clears the icon.
 */
using UnityEngine;

namespace Game
{
    // 用于降灵仪式的收集目标
    public class GatheredItem : MonoBehaviour
    {
        public UILabel              m_Count;            // 需要的数量
        public UISprite             m_Icon;
	    void Start () 
        {
        }
	
	    void Update () 
        {
	    }

        public void SetGatheredItem(int configId, int count)
        {
            m_Count.text    = count.ToString();
            ItemData itemData = Game.itemmgr.GetItemData(configId);
            if (itemData != null)
            {
                m_Icon.spriteName = itemData.icon;
            }
            else
            {
                m_Icon.spriteName = null;
            }
        }
    }
}
