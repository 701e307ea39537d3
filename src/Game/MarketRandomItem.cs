/*
 * One entry in the random-market list. MarketRandomItemList fills in its guid, rule data, and
 * equipment or item, then calls OnItemAdded. A buy click sends the guid and market type to the
 * server and ignores further clicks for half a second. An icon click looks the guid up in
 * Game.randomstore and opens the tips panel that fits the market type.
 */
using UnityEngine;
using System.Collections.Generic;
using Beltefen;

namespace Game
{
	public class MarketRandomItem : MonoBehaviour 
	{
		[HideInInspector]
		public MarketRandomItemList			m_Parent;
		public MarketRandomItemData 		m_RandomItemData;
		public ulong						m_Guid;
		public Equipment					m_e;
		public Item							m_i;
		
		public UIAtlas 						m_Heads;
		public UIAtlas 						m_Items;
		public UIAtlas 						m_Skills;

        /// <summary>
        /// True while a buy request is recent; OnBuyClicked ignores clicks until Update clears it.
        /// </summary>
        bool m_IsActive;

        /// <summary>
        /// Time at which the buy lock ends. It is -1 before any click and 0 after expiry, and
        /// Update ignores both values.
        /// </summary>
        float m_EffectDelayTime = -1;

        EquipmentChange m_Change;

		void Start ()
		{
		
		}

		void Update ()
		{
            if (m_EffectDelayTime > 0 && m_EffectDelayTime < Time.time)
            {
                m_EffectDelayTime = 0;
                 m_IsActive = false;
            }
		}

		void OnEnable()
		{
		
		}
						
		public void OnBuyClicked()
		{
            if (m_IsActive == true)
                return;

			BuyRandomStoreItem bsi = new BuyRandomStoreItem();
			bsi.guid 			= this.m_Guid;
            bsi.market_type     = m_RandomItemData.m_type;
			Game.network.Send(bsi);

            // With Time.time at 10.0 the lock lasts until 10.5, and Update clears it on the first
            // frame after that.
            m_EffectDelayTime = Time.time + 0.5f;
            m_IsActive = true;
		}
		
		public void OnItemAdded()
		{
            // Nothing happens unless m_Change is set. If it is set, non-random equipment shows its
            // changes and anything else hides the widget.
            if (m_Change == null)
                return;

            if (m_RandomItemData.m_ClassGroup == "equip" && !m_RandomItemData.m_Random)
            {
                m_Change.ShowChanges(m_e);
            }
            else
            {
                m_Change.gameObject.SetActive(false);
            }
		}		
		
		public void OnIconClicked()
		{	
			UiManager uiManager =  Global.GetUiManager();

            Dictionary<ulong, ItemInMarket> itemDatas = Game.randomstore.GetItems();
			
			// Items are checked first by guid; only guids missing from the item dictionary fall
			// through to the equipment lookups by market type.
			if( itemDatas.ContainsKey(m_Guid)==true)
			{
				Item it = itemDatas[m_Guid].m_Item;
                Game.bag.OnShowItemTips(it.config_index, false);
			}
			else if( this.m_RandomItemData.m_type == MarketType.e_crystal_equip_market)
			{
				Dictionary<ulong, EquipmentInMarket> equipments = Game.randomstore.GetEquips(); 
				if( equipments.ContainsKey( m_Guid ) )
				{
					Equipment equipment = equipments[ m_Guid ].m_Equipment;
					// A stored entry with no equipment opens no tips.
					if( equipment == null )
						return;
					
					GameObject go = uiManager.OpenPanel( UI_NAME.EQUIPMENT_TIPS , false);
					EquipmentTips et = go.GetComponent< EquipmentTips >();
					
					// 由于默认关闭tips界面是返回装备界面，这里需要特别设置
					et.ShowTips(equipment , false , true , false,false,UI_NAME.UI_NAME_MAX);
					et.ShowCompareOnly( equipment );
				}
			}
			else if(this.m_RandomItemData.m_type == MarketType.e_equip_market)
			{
				Dictionary<ulong, EquipmentInMarket> equipments = Game.randomstore.GetEquips(); 
				if( equipments.ContainsKey( m_Guid ) )
				{
					Equipment equipment = equipments[ m_Guid ].m_Equipment;
					GameObject go = uiManager.OpenPanel( UI_NAME.EQUIPMENT_TIPS , false);
					EquipmentTips et = go.GetComponent< EquipmentTips >();
					
					// 由于默认关闭tips界面是返回装备界面，这里需要特别设置
					et.ShowTips( equipment , false , true , false,false,UI_NAME.UI_NAME_MAX);
					et.ShowCompareOnly( equipment );
				}
			}
			else if(this.m_RandomItemData.m_type != MarketType.e_gambel_equip_market)
			{
				// Reached for any market other than crystal, equip and gamble. Gamble entries fall
				// through every branch and open nothing.
				Dictionary<ulong, EquipmentInMarket> equipments = Game.randomstore.GetEquips(); 
				if( equipments.ContainsKey( m_Guid ) )
				{
					Equipment equipment = equipments[ m_Guid ].m_Equipment;
					GameObject go = uiManager.OpenPanel( UI_NAME.EQUIP_SIMPLE_TIPS , false);
					EquipSimpleTips est = go.GetComponent< EquipSimpleTips >();
					est.ShowTips( equipment.m_EquipmentData , ulong.MaxValue, false , false);
				}
			}
		}				
	}
}
