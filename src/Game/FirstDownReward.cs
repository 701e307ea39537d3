/*
 * Shows a reward panel: SetReward activates it, hides every slot, then fills slots in order with
 * the icon and quality background of each listed guid found in Game.bag, first as equipment and
 * then as an item. Guids found as neither are skipped without using a slot, and entries beyond the
 * slot count are ignored.
 */
using UnityEngine;

namespace Game
{
    public class FirstDownReward : MonoBehaviour
    {
        public UILabel m_BossName;
        public UISprite[] m_RewardBackground;
        public UISprite[] m_RewardIcon;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        public void SetReward(Beltefen.NotifyItemList Items)
        {
            gameObject.SetActive(true);

            for( int i = 0 ; i < m_RewardBackground.Length ; i++ )
            {
                // Slots are toggled through each icon's parent object, so every icon needs its own
                // slot parent.
                m_RewardIcon[i].transform.parent.gameObject.SetActive( false );
            }

            // For example 5 items and 3 slots give num 3; the loop may still walk all 5 items when
            // some guids are not found.
            int num = System.Math.Min( Items.items.Count , m_RewardBackground.Length );

            int imm = 0;

            for( int i = 0 ; i < Items.items.Count ; i ++ )
            {
                if ( imm >= num )
                    break;

                Equipment equip = Game.bag.GetEquipmentInBagByGuid( Items.items[i].guid );
                if (equip != null)
                {
                    m_RewardIcon[imm].transform.parent.gameObject.SetActive( true );
                    m_RewardIcon[imm].spriteName = equip.m_EquipmentData.icon;
                    m_RewardBackground[imm].spriteName = Game.equipmentmgr.GetBackgroundByQuality(equip.m_EquipmentData.quality);

                    // imm advances only on a filled slot, so the shown rewards stay packed from
                    // the first slot.
                    imm++;
                }else{
                    Item item = Game.bag.GetItemByGuid( Items.items[i].guid );
                    if (item != null)
                    {
                        m_RewardIcon[imm].transform.parent.gameObject.SetActive( true );
                        m_RewardIcon[imm].spriteName = item.data.icon;
                        m_RewardBackground[imm].spriteName = Game.equipmentmgr.GetBackgroundByQuality((Beltefen.Quality)(item.data.quality));

                        imm++;
                    }
                }
            }
        }

        public void OnCloseClicked()
        {
            Global.GetUiManager().ClosePanel(UI_NAME.FD_REWARD);
        }
    }
}
