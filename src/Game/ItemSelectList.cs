/*
 * Item picker panel: OnShow clears the grid, records the target guid and slot, then collects items
 * for one operation type and builds a row for each through AddItemDataToList. Each row's
 * ItemInSelectList carries the operation type, target guid, source guid, slot and config id; a row
 * click comes back through OnItemInListClicked and is passed on to OnSelectItemClieked
 * subscribers. Cancel raises OnCloseClicked and closes the panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Beltefen;


namespace Game
{
    public class ItemSelectList : MonoBehaviour
    {
        /// <summary>
        /// Item类型
        /// </summary>
        public enum ItemOpType
        {
            e_Embed_Gem = 0,	// 镶嵌宝石
            e_Embed_Rune,       // 镶嵌符文
            e_Compose_Gem,      // 合成宝石
            e_Potion,           // 药水
            e_SkillBook,		// 技能经验书
            e_Box,				// 宝箱
			e_Glyph_Enhance,	// 传奇之魂强化
			e_Glyph_Embed,		// 传奇宝石镶嵌
			/// <summary>
			/// OnShow has no branch for this value, so it logs "invalid EmbedType" and returns
			/// after clearing the grid and setting the title, without adding rows.
			/// </summary>
			e_Glyph_Change,
        }

        void Start()
        {

        }

        
        void Update()
        {

        }

        void OnDestroy()
        {

        }
        #region 对外接口
        void OnEnable()
		{

		}

        /// <summary>
        /// Arguments are the clicked row's stored values: for e_Compose_Gem both guids are
        /// ulong.MaxValue, the slot is -1 and cfgIndex is the id of the gem to make; for other
        /// types they are the target guid and slot given to OnShow, the source item's guid and its
        /// config id.
        /// </summary>
        public delegate void ItemClickedHandler(ItemOpType itemType, ulong des_guid, ulong src_guid, int slotIndex, int cfgIndex);
        public event ItemClickedHandler OnSelectItemClieked;

        public delegate void ItemCloseHandler();
        public event ItemCloseHandler OnCloseClicked;

        public void OnItemInListClicked(ItemOpType itemType, ulong des_guid, ulong src_guid, int slotIndex, int cfgIndex)
        {
            // With no subscribers a row click has no effect.
            if(OnSelectItemClieked != null)
            {
                OnSelectItemClieked(itemType, des_guid, src_guid, slotIndex, cfgIndex);
            }
        }

        /// <summary>
        /// 显示列表
        /// </summary>
        public void OnShow(ItemOpType type, ulong curDesGuid, int curSlotIndex, string title = "请选择", int indexValue = -1)
		{
			// The loop ends only if each call takes child 0 out of the grid's transform, so
			// childCount must fall on every pass.
			while (m_ListGridRoot.transform.childCount > 0)
			{
				NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
			}
			m_ListGridRoot.transform.DetachChildren();
			List<Transform> childList = m_ListGridRoot.GetChildList();
			childList.Clear();
			Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "Item SelectList Start!!");

			// Stored before any row is built, since AddItemDataToList copies these into every row
			// and the glyph-embed filter reads m_curDesGuid.
			m_curDesGuid = curDesGuid;
            m_curSlotIndex = curSlotIndex;
            m_TipsText.text = title;
			
			List<Item> itemList = null;
            if(type == ItemOpType.e_Embed_Gem)
            {
                // Gem, rune, skill book and box lists add every bag item of that kind with its
                // guid and count.
                itemList = Game.bag.GetAllGem();
                for (int j = 0; j < itemList.Count; j++)
                {
                    AddItemDataToList(type, itemList[j].data, itemList[j].guid, itemList[j].count);
                }
            }
            else if(type == ItemOpType.e_Embed_Rune)
            {
                itemList = Game.bag.GetAllRune();
                for (int j = 0; j < itemList.Count; j++)
                {
                    AddItemDataToList(type, itemList[j].data, itemList[j].guid, itemList[j].count);
                }
            }
            else if(type == ItemOpType.e_Compose_Gem)
            {
                // For each gem in the bag, every item config is scanned for gems whose first
                // attribute id matches and whose quality is one higher; a quality 2 gem lists the
                // quality 3 gems of the same attribute. Rows carry config data only, and each bag
                // gem adds its own set, so two bag gems of the same kind list the same targets
                // twice.
                itemList = Game.bag.GetAllGem();
                for (int j = 0; j < itemList.Count; j++)
                {
                    // 找出它增加的属性和品质
                    ItemData curGemData = Game.itemmgr.GetItemData(itemList[j].config_index);
                    Dictionary<int, ItemData> tmpItems = Game.itemmgr.GetItems();
                    foreach (KeyValuePair<int, ItemData> kvp in tmpItems)
                    {
                        if (kvp.Value.type == "gem" && kvp.Value.attriId[0] == curGemData.attriId[0] && kvp.Value.quality == curGemData.quality + 1)
                        {
                            AddItemDataToList(type, kvp.Value);
                        }
                    }
                }
            }
            else if(type == ItemOpType.e_Potion)
            {
                itemList = Game.bag.GetAllPotion();
                for (int j = 0; j < itemList.Count; j++)
                {
                    // Only potions whose itemClass equals indexValue are listed; with the default
                    // of -1 only potions whose itemClass is -1 appear.
                    if (itemList[j].data.itemClass == indexValue)
                    {
                        AddItemDataToList(type, itemList[j].data, itemList[j].guid, itemList[j].count);
                    }
                }
            }
            else if(type == ItemOpType.e_SkillBook)
            {
                itemList = Game.bag.GetAllSkillBook();
                for (int j = 0; j < itemList.Count; j++)
                {
                    AddItemDataToList(type, itemList[j].data, itemList[j].guid, itemList[j].count);
                }
            }
            else if (type == ItemOpType.e_Box)
            {
                itemList = Game.bag.GetAllBox();
                for (int j = 0; j < itemList.Count; j++)
                {
                    AddItemDataToList(type, itemList[j].data, itemList[j].guid, itemList[j].count);
                }
            }
			else if (type == ItemOpType.e_Glyph_Enhance)
			{
				// 所有传奇宝石
				itemList = Game.bag.GetAllGlyphGem();
				// Glyph gems in the bag are listed first, then glyphs on equipment, each passing
				// its level.
				for (int j = 0; j < itemList.Count; j++)
				{
					AddItemDataToList(type, itemList[j].data, itemList[j].guid, itemList[j].count, itemList[j].level);
				}

				// 所有装备的传奇之魂
				itemList = Game.bag.GetAllOnEquipGlyphs();
				for (int j = 0; j < itemList.Count; j++)
				{
					AddItemDataToList(type, itemList[j].data, itemList[j].guid, itemList[j].count, itemList[j].level);
				}
			}
			else if (type == ItemOpType.e_Glyph_Embed)
			{
				// 所有传奇宝石，带入其属性
				itemList = Game.bag.GetAllGlyphGem();
				for (int j = 0; j < itemList.Count; j++)
				{
					// Gems with no legend attribute data are skipped, and nothing is listed if the
					// target equipment is not found. A gem is added once per equipment slot whose
					// type equals its attribute type, so equipment with two such slots lists the
					// gem twice.
					LegendAttribute attr = Game.equipmentmgr.GetLegendAttrData(itemList[j].data.extra_data_id);
					if (attr == null)
					{
						continue;
					}
					Equipment equip = Game.bag.GetEquipmentAllByGuid(m_curDesGuid);
					if (equip != null)
					{
						for (int s = 0; s < equip.m_EquipmentData.glyph_gem_slot.Count; s++)
						{
							if (attr.m_type == equip.m_EquipmentData.glyph_gem_slot[s])
							{
								AddItemDataToList(type, itemList[j].data, itemList[j].guid, itemList[j].count, itemList[j].level);								
							}
						}
					}
				}
			}
			else
            {
                // Returns before Reposition, leaving the grid empty.
                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "invalid EmbedType");
                return;
            }

			m_ListGridRoot.Reposition();
		}

		void OnPlayerInfoUpdate()
		{

		}

        /// <summary>
        /// 放入数据
        /// </summary>
        void AddItemDataToList(ItemOpType itemOpType, ItemData data, ulong srcItemGuid = UInt64.MaxValue, int curCount = 0, int curLevel = 1)
		{
            // Null data adds no row. The defaults stand for a row with no bag item: source guid
            // ulong.MaxValue, count 0, level 1.
            if (data == null)
            {
                return;
            }

			GameObject listItemObj = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
			listItemObj.name = "I_" + data.ToString() + m_Count.ToString();
            UISprite icon = listItemObj.transform.FindChild("Icon").GetComponent<UISprite>();
            icon.spriteName = data.icon;
            
			listItemObj.transform.FindChild("Name").GetComponent<UILabel>().text = data.name;
			// The item's quality is cast to Quality to pick the frame and background sprites.
			listItemObj.transform.FindChild("Icon").FindChild("Frame").GetComponent<UISprite>().spriteName = Game.equipmentmgr.GetFrameByQuality((Quality)data.quality);
			listItemObj.transform.FindChild("Icon").FindChild("Back").GetComponent<UISprite>().spriteName = Game.equipmentmgr.GetBackgroundByQuality((Quality)data.quality);
			if (data.type == "gem")
			{
				listItemObj.transform.FindChild("EffectContent").GetComponent<UILabel>().gameObject.SetActive(false);

                GemData gemData = Game.itemmgr.GetGemData(data.extra_data_id);
                if (gemData != null)
                {
                    UIWidget gemContent = listItemObj.transform.FindChild("GemContant").GetComponent<UIWidget>();
                    gemContent.gameObject.SetActive(true);
                    UILabel gemMainDesc = gemContent.transform.FindChild("MainDesc").GetComponent<UILabel>();
                    UILabel gemAssistDesc = gemContent.transform.FindChild("AssistDesc").GetComponent<UILabel>();
                    UILabel gemBaseDesc = gemContent.transform.FindChild("BaseDesc").GetComponent<UILabel>();

                    // The base line is written only when its type is not "-1" and its value is
                    // positive; otherwise the label keeps whatever text it had.
                    if (gemData.base_attri_type_0 != "-1" && gemData.base_attri_value_0 > 0)
                    {
                        string str = Game.attributemng.GetTipsAttributeDescription(gemData.base_attri_type_0, gemData.base_attri_value_0);
                        gemBaseDesc.text = str;
                    }


                    // Entries 5 and 6 of the per-part arrays fill the main and assist lines; an
                    // entry typed "-1" or valued 0 or less shows "无".
                    int slotIndex = 5;
                    if (gemData.part_attri_type[slotIndex] != "-1" && gemData.part_attri_value[slotIndex] > 0)
                    {
                        string str = Game.attributemng.GetTipsAttributeDescription(gemData.part_attri_type[slotIndex], gemData.part_attri_value[slotIndex]);
                        gemMainDesc.text = str;
                    }
                    else
                    {
                        gemMainDesc.text = "无";
                    }

                    slotIndex = 6;
                    if (gemData.part_attri_type[slotIndex] != "-1" && gemData.part_attri_value[slotIndex] > 0)
                    {
                        string str = Game.attributemng.GetTipsAttributeDescription(gemData.part_attri_type[slotIndex], gemData.part_attri_value[slotIndex]);
                        gemAssistDesc.text = str;
                    }
                    else
                    {
                        gemAssistDesc.text = "无";
                    }
                }
				 
			}
			else if (data.type == "potion" || data.type == "skill_book" || data.type == "box")
			{
				listItemObj.transform.FindChild("EffectContent").GetComponent<UILabel>().gameObject.SetActive(true);
				listItemObj.transform.FindChild("GemContant").gameObject.SetActive(false);
				listItemObj.transform.FindChild("EffectContent").GetComponent<UILabel>().text = data.description;
			}
			else if (data.type == "glyph_gem")
			{
				listItemObj.transform.FindChild("EffectContent").GetComponent<UILabel>().gameObject.SetActive(true);
				listItemObj.transform.FindChild("GemContant").gameObject.SetActive(false);
				LegendAttribute legendAttr = Game.equipmentmgr.GetLegendAttrData(data.extra_data_id);
				int level = curLevel;
				// The bag item's own level replaces curLevel in the description when a source guid
				// is given and found.
				if (srcItemGuid != UInt64.MaxValue)
				{
					Item srcItem = Game.bag.GetItemByGuid(srcItemGuid);
					if (srcItem != null)
					{
						level = srcItem.level;
					}
				}
				listItemObj.transform.FindChild("EffectContent").GetComponent<UILabel>().text = legendAttr != null ? legendAttr.GetLegendDescription(level, true) : string.Empty;
			}


			ItemInSelectList itemInfo = listItemObj.transform.GetComponent<ItemInSelectList>();
            // Compose rows hide the count and carry only the config id; the target guid, source
            // guid and slot get the sentinel values ulong.MaxValue and -1.
            if(itemOpType == ItemOpType.e_Compose_Gem)
            {
                listItemObj.transform.FindChild("Count").gameObject.SetActive(false);
                itemInfo.m_DesGuid = ulong.MaxValue;
                itemInfo.m_SrcItemGuid = ulong.MaxValue;
                itemInfo.m_slotIndex = -1;
                itemInfo.m_ItemType = itemOpType;
                itemInfo.m_cfgIndex = data.id;
                itemInfo.m_Parent = this;
            }
            else if (itemOpType == ItemOpType.e_Potion || itemOpType == ItemOpType.e_SkillBook || itemOpType == ItemOpType.e_Box
				|| itemOpType == ItemOpType.e_Glyph_Enhance || itemOpType == ItemOpType.e_Glyph_Embed || itemOpType == ItemOpType.e_Embed_Gem || itemOpType == ItemOpType.e_Embed_Rune)
            {
				// Glyph rows show "Lv" plus curLevel, for example "Lv3", and other rows "x" plus
				// the count, for example "x12"; this label uses curLevel even when the description
				// above used the bag item's level.
				if (itemOpType == ItemOpType.e_Glyph_Enhance || itemOpType == ItemOpType.e_Glyph_Embed)
				{
					listItemObj.transform.FindChild("Count").GetComponent<UILabel>().text = "Lv" + curLevel.ToString();
				}
				else
				{
					listItemObj.transform.FindChild("Count").GetComponent<UILabel>().text = "x" + curCount.ToString();
				}
                listItemObj.transform.FindChild("Count").gameObject.SetActive(true);

                itemInfo.m_DesGuid = m_curDesGuid;
                itemInfo.m_SrcItemGuid = srcItemGuid;
                itemInfo.m_slotIndex = m_curSlotIndex;
                itemInfo.m_ItemType = itemOpType;
                itemInfo.m_Parent = this;
                itemInfo.m_cfgIndex = data.id;
            }

			// For glyph gem rows, the source guid is looked up as equipment: if it is equipped to
			// a found actor the owner line reads "装备于" plus the actor name in the profession
			// colour, otherwise "镶嵌于" plus the equipment name. A source guid that is not equipment
			// leaves the owner line shown but empty.
			if (itemOpType == ItemOpType.e_Glyph_Enhance || itemOpType == ItemOpType.e_Glyph_Embed)
			{
				if (data.type == "glyph_gem")
				{
					string str = string.Empty;
					Equipment equip = Game.bag.GetEquipmentAllByGuid(srcItemGuid);
					if (equip != null)
					{
						ActorData actor = Game.actors.FindActor(equip.m_EquipedToActor);
						if (actor != null)
						{
							str = "装备于" + actor.name;
							listItemObj.transform.FindChild("Owner").GetComponent<UILabel>().color = Game.equipmentmgr.GetColorForProfession(actor.profession);
						}
						else
						{
							// The text is wrapped in the quality colour code and closed with
							// NGUI's "[-]" so the colour does not carry past it.
							str = Game.equipmentmgr.GetColorBBCodeForQuality(equip.m_EquipmentData.quality) + "镶嵌于" + equip.m_EquipmentData.name + "[-]";
						}
					}
					
					listItemObj.transform.FindChild("Owner").GetComponent<UILabel>().gameObject.SetActive(true);
					listItemObj.transform.FindChild("Owner").GetComponent<UILabel>().text = str;
					
				}
				else
				{
					listItemObj.transform.FindChild("Owner").GetComponent<UILabel>().gameObject.SetActive(false);
				}
			}
		}

		public void OnOkClicked()
		{
			
		}


		/// <summary>
		/// 取消
		/// </summary>
		public void OnCancelClicked()
        {
            // Subscribers hear of the close before the panel is closed.
            if (OnCloseClicked != null)
            {
                OnCloseClicked();
            }
            UiManager uiMgr = Global.GetUiManager();
			uiMgr.ClosePanel(UI_NAME.ITEM_SELECTOR);
		}
		#endregion

		#region 本地属性



		public UIGrid m_ListGridRoot;   // 列表式根节点
		public GameObject m_ListItemPrefab;  // 列表item模式
		public UILabel m_TipsText;
        
        private string m_Action;
        
		private bool m_Initialized = false;
		/// <summary>
		/// Target guid from the last OnShow, copied into each row and read by the glyph-embed
		/// filter.
		/// </summary>
		private ulong m_curDesGuid;
        private ulong m_cruEmbedGuid;
        private int m_curSlotIndex;
		private int m_Count = 0;
        private MonoBehaviour m_UiMamager;
		#endregion
	}
}
