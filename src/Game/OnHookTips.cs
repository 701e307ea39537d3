/*
 * Equipment tooltip for smithing. ShowSmithingTips fills name, icon, quality frame, slot text,
 * level, base attributes and description from the equipment config, coloring text by quality.
 * HideAllProperty runs first so rows left from an earlier item vanish. The suit title, blocks and
 * parts stay hidden on this path.
 */
using UnityEngine;

namespace Game
{
	public class OnHookTips : MonoBehaviour {
		public UISprite m_Background;
		public UILabel m_EquipmentName;
		public UISprite m_Icon;
		public UISprite m_Quality;
		public UILabel m_EquipmentLevel;
		public UILabel m_RequireLevel;
		public UILabel m_EquipmentSlot;
		public UILabel m_Description;
		public UILabel[] m_Base;
		public UILabel m_SuitTitle;
		public GameObject[] m_SuiBlock;
		public UILabel[] m_SuitPart;
		public UILabel[] m_Suit;
		// Use this for initialization
		void Start () {

		}
		
		// Update is called once per frame
		void Update () {
	
		}

		/**
	 	 * @brief	装备铸造Tips
	 	 */
		public void ShowSmithingTips(int cfgid)
		{
			EquipmentData Equip = Game.equipmentmgr.GetEquipmentData(cfgid);
			// An unknown config id returns before activation.
			if (Equip == null) {
				return;
			}
			gameObject.SetActive(true);
			
			
			HideAllProperty();
			m_EquipmentName.text = Equip.name;
			m_EquipmentName.color = Game.equipmentmgr.GetColorForQuality(Equip.quality);
			m_Icon.spriteName = Equip.icon;
			m_Quality.spriteName = Game.equipmentmgr.GetBackgroundByQuality(Equip.quality);
			
			m_EquipmentSlot.text = Game.equipmentmgr.GetQualityName(Equip.quality) + Game.equipmentmgr.GetEquipmentTypeName(Equip.equipmentType);
			m_EquipmentSlot.color = Game.equipmentmgr.GetColorForQuality(Equip.quality);
		
			m_EquipmentLevel.text = Equip.level.ToString();
			int index = 0;
			int totalAttributes = 0;
			// 几条基础的属性，多于的暂时不显示，在规则中，只能有4条以下的，以防后续数量有，暂时写成这样
			
			foreach (EquipmentData.EquipmentBaseAttribute ba in Equip.m_BaseAttribute) {
				// Entries with an empty attribute name are skipped without using a label, so
				// labels fill in order with no gaps. For example, attributes A, empty, B fill
				// labels 0 and 1.
				if(ba.m_AttrName != string.Empty)
				{
					m_Base[index].text = Game.attributemng.GetTipsAttributeDescription(ba.m_AttrName, ba.m_Value);
					m_Base[index].gameObject.SetActive(true);
					index++;
					// This check keeps every write inside m_Base.
					if(index >= m_Base.Length)
						break;
				}
			}
			
			totalAttributes += index;

			m_Description.text = Equip.description;
			m_Description.color = Game.equipmentmgr.GetColorForQuality(Equip.quality);
			}
		private void HideAllProperty()
		{
			for (int i = 0; i < m_Base.Length; i++) 
			{
				m_Base[i].gameObject.SetActive(false);
			}

			m_SuitTitle.gameObject.SetActive(false);
			
			for (int i=0; i<m_SuiBlock.Length; i++)
			{
				m_SuiBlock[i].gameObject.SetActive(false);
			}
			
			for (int i=0; i<m_SuitPart.Length; i++)
			{
				m_SuitPart[i].gameObject.SetActive(false);
			}
			
			for (int i=0; i<m_Suit.Length; i++)
			{
				m_Suit[i].gameObject.SetActive(false);
			}
		}

		//Responded
		public void OnCloseClicked()
		{
			gameObject.SetActive(false);
		}
	}
}
