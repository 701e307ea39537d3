/*
 * Four-slot reward picker. SetIconConfigId fills the slots from equipment config ids. The
 * OnIconNClicked handlers open a tips panel for that slot's equipment, and the OnIconNChoosed
 * handlers raise onChoosed with the slot index and config id and then close the panel. Listeners
 * are dropped whenever the component is disabled.
 */
namespace Game
{
    using UnityEngine;

    public class ChooseReward : MonoBehaviour
    {
        public UISprite[] m_Icon;
        public UISprite[] m_Frame;
        public UISprite[] m_Back;
        public GameObject[] m_Button;
        /// <summary>
        /// Listeners receive the slot index, 0 to 3, and the config id stored for that slot.
        /// </summary>
        public delegate void ChoosedHandler(int index, int configId);
        public event ChoosedHandler onChoosed;
        /// <summary>
        /// Config ids for the four slots, kept so that the click handlers can look up the slot's
        /// equipment later.
        /// </summary>
        private int[] m_ConfigId = new int[4];

        void Start ()
        {
        
        }
	
        void Update ()
        {
	    
        }

        void OnEnable()
        {
        }

        void OnDisable()
        {
            // Because listeners are cleared here, a caller must subscribe again each time the
            // panel is shown.
            onChoosed = null;
        }

        public void SetIconConfigId(int icon1, int icon2, int icon3, int icon4)
        {
            m_ConfigId[0] = icon1;
            m_ConfigId[1] = icon2;
            m_ConfigId[2] = icon3;
            m_ConfigId[3] = icon4;

            // The icon, frame, back and button arrays must each hold at least four entries, as
            // slots 0 to 3 are indexed directly.
            for (int i = 0; i < 4; ++i)
            {
                EquipmentData data = Game.equipmentmgr.GetEquipmentData(m_ConfigId[i]);
                if (data != null)
                {
                    m_Button[i].SetActive(true);
                    m_Frame[i].gameObject.SetActive(true);
                    m_Icon[i].spriteName = data.icon;
                    m_Frame[i].spriteName = Game.equipmentmgr.GetFrameByQuality(data.quality);
                    m_Back[i].spriteName = Game.equipmentmgr.GetBackgroundByQuality(data.quality);
                }
                else
                {
                    // An id with no equipment data hides the slot's button and frame, but its icon
                    // and back sprites keep their previous names.
                    m_Button[i].SetActive(false);
                    m_Frame[i].gameObject.SetActive(false);
                }
            }
        }

        void OnIconClicked(int i)
        {
            EquipmentData equipData = Game.equipmentmgr.GetEquipmentData(m_ConfigId[i]);
            EquipSimpleTips tips = Global.GetUiManager().OpenPanel(UI_NAME.EQUIP_SIMPLE_TIPS, false).GetComponent<EquipSimpleTips>();
            tips.ShowTips(equipData, ulong.MaxValue);
        }

        void OnIconChoosed(int i)
        {
            // The event fires before the panel closes, so listeners run while this panel is still
            // open.
            if (onChoosed != null)
                onChoosed(i, m_ConfigId[i]);

            Global.GetUiManager().ClosePanel(UI_NAME.CHOOSE_REWARD);
        }

        public void OnIcon1Clicked()
        {
            OnIconClicked(0);
        }

        public void OnIcon2Clicked()
        {
            OnIconClicked(1);
        }

        public void OnIcon3Clicked()
        {
            OnIconClicked(2);
        }

        public void OnIcon4Clicked()
        {
            OnIconClicked(3);
        }


        public void OnIcon1Choosed()
        {
            OnIconChoosed(0);
        }

        public void OnIcon2Choosed()
        {
            OnIconChoosed(1);
        }

        public void OnIcon3Choosed()
        {
            OnIconChoosed(2);
        }

        public void OnIcon4Choosed()
        {
            OnIconChoosed(3);
        }
    }
}
