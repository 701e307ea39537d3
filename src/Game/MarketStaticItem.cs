/*
 * One entry in the static-market list, drawn from its MarketStaticItemData. ResetItem writes the
 * icon, quality colors, token, profession, and level or count into widgets assigned in the
 * inspector. A buy click opens a buy-tips panel for potion-market entries and otherwise sends a
 * one-unit purchase straight away. SendBuyMessage is the shared path that sends the config id,
 * market type and count.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
	public class MarketStaticItem : MonoBehaviour 
	{
		[HideInInspector]
		public MarketStaticItemList 		m_Parent;
		
		public MarketStaticItemData			m_itemData;		
		public UIAtlas 						m_Heads;
		public UIAtlas 						m_Items;
		public UIAtlas 						m_Skills;
		
		public UISprite						m_Icon;
		public UISprite						m_IconBack;
		public UISprite						m_IconFrame;
		public UISprite						m_Token;
		public UISprite						m_Profession;
		public UISprite     				m_ArrowUp;
		public UISprite						m_ArrowDown;
		
		
		public UILabel						m_ItemName;
		public UILabel						m_Count;
		public UILabel						m_Lv;
      
		public UILabel						m_Price;
		
		void Start ()
		{
		
		}
		
		void Update ()
		{
		
		}
		
		void OnEnable()
		{
		
		}
		
		public void ResetItem()
		{
			// With no data assigned, the widgets keep whatever they last showed.
			if( m_itemData == null )
				return;
			
			
			m_Icon.spriteName = m_itemData.m_Icon; 
			m_IconBack.spriteName = Game.equipmentmgr.GetBackgroundByQuality(m_itemData.m_Quality);  
			m_IconFrame.spriteName = Game.equipmentmgr.GetFrameByQuality(m_itemData.m_Quality);				

			m_ItemName.text = m_itemData.m_ItemName;
			m_ItemName.color = Game.equipmentmgr.GetColorForQuality(m_itemData.m_Quality);
			
            
            // Only these four price types change the token; others keep the current sprite.
            if( m_itemData.m_PriceType == "coin")
            {
                m_Token.spriteName = "coin";
			}
            else if (m_itemData.m_PriceType == "crystal")
            {
                m_Token.spriteName = "crystal";
			}
            else if (m_itemData.m_PriceType == "brave")
            {
                m_Token.spriteName = "brave";
			}
            else if (m_itemData.m_PriceType == "honor")
            {
                m_Token.spriteName = "honor";
			}

			// The profession icon is shown here and hidden again below for anything that is not
			// equipment.
			m_Profession.spriteName = EquipmentManager.GetProIconName( m_itemData.m_Profession );
			m_Profession.gameObject.SetActive(true);
			if( m_itemData.m_ClassGroup == "equip" )
			{
				m_Lv.gameObject.SetActive(true);
				// Static equipment shows m_Level with a suffix, while the random list shows the
				// step.
				m_Lv.text = m_itemData.m_Level.ToString()+"阶";
				m_Count.gameObject.SetActive(false);
				m_ArrowUp.gameObject.SetActive(false);
				m_ArrowDown.gameObject.SetActive( false );
			}
			else
			{	
				m_Lv.gameObject.SetActive(false);
				m_Count.gameObject.SetActive(true);
				m_Count.text = "x"+m_itemData.m_EffectCount.ToString();
				m_Profession.gameObject.SetActive( false );
				m_ArrowUp.gameObject.SetActive(false);
				m_ArrowDown.gameObject.SetActive( false );
			}
			
			m_Price.text = m_itemData.m_PriceValue.ToString();
		}
		
		public void OnBuyClicked()
		{
			// Potion purchases go through a tips panel that receives this object and the data;
			// other markets buy one unit with no prompt.
			if( m_itemData.m_type == MarketType.e_potion_market )
			{
				GameObject go = Global.GetUiManager().OpenPanel( UI_NAME.BUY_TIPS, false );
				BuyTips bt = go.GetComponent< BuyTips >();
				bt.ShowTips(gameObject , m_itemData);
			}
			else
			{
				SendBuyMessage(1);
			}
		}
		
		/// <summary>
		/// Public so a count chosen elsewhere can be sent; the count is not checked here.
		/// </summary>
		public void SendBuyMessage( int count )
		{
			BuyStaticItem bsi = new BuyStaticItem();
			bsi.cfg_index = m_itemData.m_Id;
			bsi.market_type = m_itemData.m_type;
			bsi.count = count;
			Game.network.Send ( bsi );
		}
		public void OnIconClicked()
		{
            // Passes m_EffectValue as the config index of the item whose tips are shown.
            Game.bag.OnShowItemTips(m_itemData.m_EffectValue, false);
		}				
	}
}
