/*
 * One numbered equipment build slot: SetSelected shows or hides its highlight sprite, and
 * SetActivated tints its number yellow when active or a muted grey-beige otherwise.
 */
using UnityEngine;

namespace Game
{
    public class ActorEquipBuildNum : MonoBehaviour
    {
        public int m_BuildIndex;
        public UISprite m_EquipBuildSelect;
        public UILabel m_Number;
        public UISprite m_EquipBuildActivated;

		void Start () {
		
		}
        public void SetSelected(bool isis)
        {
            m_EquipBuildSelect.gameObject.SetActive(isis);
        }

        public void SetActivated(bool isis)
        {
            if (isis)
            {
                m_Number.color = new Color32(255, 255, 0, 255);
            }
            else
            {
                m_Number.color = new Color32(201, 201, 177, 255);
            }
        }
    }
}
