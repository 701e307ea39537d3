/*
 * Reward popup for either one item (SetItem) or a row of up to m_DrawItemIcon.Length items
 * (SetItemList). Both setters first reset the panel with HideAll. Each entry's guidorconfigid is
 * then resolved in order: as a bag item guid, then as an equipment guid, and finally as an item
 * config id. Icon, quality background and frame, and count are filled from the match. Each setter
 * queues a sound that OnEnable plays, so it should run before the panel is enabled. The click
 * handlers open item tips, from the stored guid and count or from m_DrawItems by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	public class NotifyPanelItem : MonoBehaviour
	{
		public delegate void ClickCallBack(GameObject dialog);
		/// <summary>
		/// Only one callback is kept; registering a new one replaces the old.
		/// </summary>
		private ClickCallBack m_OnClicked = null;

		public UILabel m_Title;
		public UILabel m_Name_;
		public UILabel m_Info;
		public UISprite m_GlyphIcon;
		public UISprite m_EquipIcon;
		public UISprite m_EquipBack;
		public UISprite m_EquipFrame;
		public UILabel m_Count;
		public UILabel m_ClickIcon;
		public UILabel m_Close;
		public UISprite[] m_DrawItemIcon;  // 10 max

		public ParticleSystem m_Particle;

		private string m_Sound;

		/// <summary>
		/// Holds SetItem's guidorconfigid, which may be a config id rather than a guid. HideAll
		/// sets it to UInt64.MaxValue.
		/// </summary>
		private UInt64 m_guid;
		private int m_CurCount;

		private int m_ConfigId;

		/// <summary>
		/// Only entries that were resolved and shown, in the order they were added.
		/// </summary>
		private List<ItemCountHelper> m_DrawItems = new List<ItemCountHelper>();

		void Awake()
		{
		}

		// Use this for initialization
		void Start()
		{
		}
		// Update is called once per frame
		void Update()
		{
		}
		void OnEnable()
		{
			if (!string.IsNullOrEmpty(m_Sound))
			{
				DarkTonic.MasterAudio.MasterAudio.PlaySound(m_Sound);
				// Cleared so a later enable does not replay the sound unless a setter queues it
				// again.
				m_Sound = string.Empty;
			}

			Global.GetMainUi().m_MuteNotify = true;
		}
		//////////////////////////////////////////////////////////////////////////
		public void RegistClickCallBack(ClickCallBack call)
		{
			m_OnClicked = call;
		}
		public void UnRegistClickCallBack()
		{
			m_OnClicked = null;
		}

		void OnDisable()
		{
			Global.GetMainUi().m_MuteNotify = false;
		}

		/// <summary>
		/// Returns every optional widget and stored value to a blank state, so a reused panel shows
		/// nothing from its previous contents.
		/// </summary>
		void HideAll()
		{
			m_EquipIcon.gameObject.SetActive(false);
			m_EquipFrame.gameObject.SetActive(false);
			m_EquipBack.gameObject.SetActive(false);
			m_ClickIcon.gameObject.SetActive(false);
			m_Particle.gameObject.SetActive(false);
			m_Info.gameObject.SetActive(false);
			m_GlyphIcon.gameObject.SetActive(false);
			m_Close.gameObject.SetActive(false);

			m_ConfigId = -1;

			m_CurCount = 0;
			m_Name_.text = string.Empty;
			m_Name_.color = Color.white;
			m_Info.text = string.Empty;
			m_guid = UInt64.MaxValue;

			for (int i = 0; i < m_DrawItemIcon.Length; ++i)
			{
				m_DrawItemIcon[i].gameObject.SetActive(false);
			}
		}

		public void SetItemList(List<ItemCountHelper> itemList)
		{
			HideAll();

			m_Close.gameObject.SetActive(true);
			m_DrawItems.Clear();
			Item item = null;
			Equipment equip = null;

			string spriteName = null;
			string backSpriteName = string.Empty;	  // background and frame
			string frameSpriteName = string.Empty;	  // background and frame
			int count = 0;

			// Stops at whichever runs out first, the icon slots or the list; extra list entries
			// are ignored.
			for (int i = 0; i < m_DrawItemIcon.Length; ++i)
			{
				if (i >= itemList.Count)
				{
					break;
				}

				item = Game.bag.GetItemByGuid(itemList[i].guidorconfigid);
				if (item == null)
				{
					equip = Game.bag.GetEquipmentAllByGuid(itemList[i].guidorconfigid);
					if (equip == null)
					{
						// Neither a bag item nor equipment matched, so the value is read as an
						// item config id.
						int itemId = (int)itemList[i].guidorconfigid;
						ItemData itemConfig = Game.itemmgr.GetItemData(itemId);
						if (itemConfig != null)
						{
							spriteName = itemConfig.icon;
							backSpriteName = Game.equipmentmgr.GetBackgroundByQuality((Beltefen.Quality)itemConfig.quality);
							frameSpriteName = Game.equipmentmgr.GetFrameByQuality((Beltefen.Quality)itemConfig.quality);

							count = itemList[i].count;
						}
						else
					  {
							// An id that cannot be resolved is skipped: its slot stays hidden and
							// nothing is added to m_DrawItems.
							continue;
					  }
					}
					else
					{
						spriteName = equip.m_EquipmentData.icon;
						backSpriteName = Game.equipmentmgr.GetBackgroundByQuality(equip.m_EquipmentData.quality);
						frameSpriteName = Game.equipmentmgr.GetFrameByQuality(equip.m_EquipmentData.quality);
						// An equipment piece always counts as one.
						count = 1;
					}
				}
				else
				{
					spriteName = item.data.icon;
					backSpriteName = Game.equipmentmgr.GetBackgroundByQuality((Beltefen.Quality)item.data.quality);
					frameSpriteName = Game.equipmentmgr.GetFrameByQuality((Beltefen.Quality)item.data.quality);

					count = itemList[i].count;
				}

				m_DrawItemIcon[i].spriteName = spriteName;
				// Each draw slot needs child objects named Frame, Back and Count.
				UISprite frame = m_DrawItemIcon[i].transform.FindChild("Frame").GetComponent<UISprite>();
				UISprite back = m_DrawItemIcon[i].transform.FindChild("Back").GetComponent<UISprite>();
				UILabel number = m_DrawItemIcon[i].transform.FindChild("Count").GetComponent<UILabel>();
				back.spriteName = backSpriteName;
				frame.spriteName = frameSpriteName;

				// The count label appears only above 1; a count of 3 reads "x3".
				if (count > 1)
				{
					number.text = "x" + count.ToString();
					number.gameObject.SetActive(true);
				}
				else
				{
					number.gameObject.SetActive(false);
				}

				m_DrawItemIcon[i].gameObject.SetActive(true);

				m_DrawItems.Add(itemList[i]);
			}

			// The particle, title and sound are set even if no entry could be shown.
			m_Particle.gameObject.SetActive(true);
			m_Title.text = "恭喜您，获得物品";
			m_Sound = "UI_entergame2";
		}

		public void SetItem(ItemCountHelper item_)
		{
			HideAll();

			m_Close.gameObject.SetActive(true);

			Item item = null;
			Equipment equip = null;

			string spriteName = null;
			string backSpriteName = string.Empty;	  // background and frame
			string frameSpriteName = string.Empty;	  // background and frame
			int count = 0;

			string type = string.Empty;
			int extra = -1;
			int id = -1;
			string name = string.Empty;
			Beltefen.Quality quality = Beltefen.Quality.QUALITY_INVALID;

			item = Game.bag.GetItemByGuid(item_.guidorconfigid);
			if (item == null)
			{
				equip = Game.bag.GetEquipmentAllByGuid(item_.guidorconfigid);
				if (equip == null)
				{
					int itemId = (int)item_.guidorconfigid;
					ItemData itemConfig = Game.itemmgr.GetItemData(itemId);
					if(itemConfig != null)
					{
						spriteName = itemConfig.icon;
						backSpriteName = Game.equipmentmgr.GetBackgroundByQuality((Beltefen.Quality)itemConfig.quality);
						frameSpriteName = Game.equipmentmgr.GetFrameByQuality((Beltefen.Quality)itemConfig.quality);
						count = item_.count;

						id = itemConfig.id;
						name = itemConfig.name;
						quality = (Beltefen.Quality)itemConfig.quality;
					}
					else
					{
						// An unresolved id leaves the panel as HideAll left it, except for the
						// close button, and no sound is queued.
						return;
					}
				}
				else
				{
					spriteName = equip.m_EquipmentData.icon;
					backSpriteName = Game.equipmentmgr.GetBackgroundByQuality(equip.m_EquipmentData.quality);
					frameSpriteName = Game.equipmentmgr.GetFrameByQuality(equip.m_EquipmentData.quality);
					count = 1;

					// Only the equipment-by-guid branch sets "equip" here. A config-id item keeps
					// an empty type and uses the generic branch; a bag item takes its type from
					// its data.
					type = "equip";

					id = equip.m_EquipmentData.id;
					name = equip.m_EquipmentData.name;
					quality = equip.m_EquipmentData.quality;
				}
			}
			else
			{
				spriteName = item.data.icon;
				backSpriteName = Game.equipmentmgr.GetBackgroundByQuality((Beltefen.Quality)item.data.quality);
				frameSpriteName = Game.equipmentmgr.GetFrameByQuality((Beltefen.Quality)item.data.quality);
				count = item_.count;

				type = item.data.type;
				extra = item.data.extra_data_id;
				id = item.data.id;
				name = item.data.name;
				quality = (Beltefen.Quality)item.data.quality;
			}

			if (type == "equip")
			{
				m_Title.text = "[b]恭喜您，获得装备[/b]";
				m_EquipIcon.spriteName = spriteName;
				m_EquipBack.spriteName = backSpriteName;
				m_EquipFrame.spriteName = frameSpriteName;
				m_EquipFrame.gameObject.SetActive(true);
				m_EquipIcon.gameObject.SetActive(true);
				m_EquipBack.gameObject.SetActive(true);
				m_Particle.gameObject.SetActive(true);
				m_Info.gameObject.SetActive(true);
				// The equipment description is used when the entry was equipment; otherwise it is
				// a bag item whose data type is "equip".
				m_Info.text = equip != null ? equip.m_EquipmentData.description : item.data.description;
			}
			else if (type == "glyph_gem")
			{
				// Reached only from the bag-item branch, since only that branch can set this type,
				// so item is not null here. The description comes from the legend attribute at
				// extra_data_id.
				m_Title.text = "[b]恭喜您，获得传奇宝石[/b]";
				m_GlyphIcon.spriteName = item.data.icon;
				m_GlyphIcon.gameObject.SetActive(true);
				m_Particle.gameObject.SetActive(true);
				LegendAttribute tmp = Game.equipmentmgr.GetLegendAttrData(item.data.extra_data_id);
				m_Info.gameObject.SetActive(true);
				m_Info.text = tmp.GetLegendDescription();
			}
			else
			{	
				m_Title.text = "[b]恭喜您，获得物品[/b]";
				m_EquipIcon.spriteName = spriteName;
				m_EquipBack.spriteName = backSpriteName;
				m_EquipFrame.spriteName = frameSpriteName;
				m_EquipFrame.gameObject.SetActive(true);
				m_EquipBack.gameObject.SetActive(true);
				m_EquipIcon.gameObject.SetActive(true);
				m_Particle.gameObject.SetActive(true);

				// The count badge for a single item is a child named Count under m_EquipIcon.
				UILabel number = m_EquipIcon.transform.FindChild("Count").GetComponent<UILabel>();
				if (count > 1)
				{
					number.text = "x" + count.ToString();
					number.gameObject.SetActive(true);
				}
				else
				{
					number.gameObject.SetActive(false);
				}


				// Only bag items show a description; config-id items show none.
				if (item != null)
				{
					m_Info.gameObject.SetActive(true);
					m_Info.text = item.data.description;
				}
			}

			// m_Count is shown for every type whenever count is above 1. Equipment always has
			// count 1, so it never shows the badge.
			if (count > 1)
			{
				m_Count.text = "x" + count.ToString();
				m_Count.gameObject.SetActive(true);
			}
			else
			{
				m_Count.gameObject.SetActive(false);
			}

			m_Name_.color = Game.equipmentmgr.GetColorForQuality(quality);
			m_Name_.text = "[b]" + name + "[-]";

			m_CurCount = count;
			// Kept for OnItemSlotClicked, together with m_CurCount.
			m_guid = item_.guidorconfigid;

			m_Sound = "UI_entergame2";

			// Stays -1 if no branch matched; otherwise it is the resolved data id.
			m_ConfigId = id;
		}

		public void OnCloseClicked()
		{
			UiManager uimgr = Global.GetUiManager();
			uimgr.CloseNotify(gameObject);

			if (m_OnClicked != null)
			{
				m_OnClicked(gameObject);
			}
		}

		public void OnItemSlotClicked()
		{
			Game.bag.OnShowItemTips(m_guid, false, m_CurCount);
		}

		public void OnDrawTenEnd()
		{
			// Also shows the click hint, which HideAll turned off.
			m_Close.gameObject.SetActive(true);
			m_ClickIcon.gameObject.SetActive(true);
		}

		public void OnDrawItem0Clicked()
		{
			// Each OnDrawItemN handler reads m_DrawItems[N], so it expects at least N+1 entries to
			// have been shown.
			Game.bag.OnShowItemTips(m_DrawItems[0].guidorconfigid, false, m_DrawItems[0].count);
		}

		public void OnDrawItem1Clicked()
		{
			Game.bag.OnShowItemTips(m_DrawItems[1].guidorconfigid, false, m_DrawItems[1].count);
		}

		public void OnDrawItem2Clicked()
		{
			Game.bag.OnShowItemTips(m_DrawItems[2].guidorconfigid, false, m_DrawItems[2].count);
		}

		public void OnDrawItem3Clicked()
		{
			Game.bag.OnShowItemTips(m_DrawItems[3].guidorconfigid, false, m_DrawItems[3].count);
		}

		public void OnDrawItem4Clicked()
		{
			Game.bag.OnShowItemTips(m_DrawItems[4].guidorconfigid, false, m_DrawItems[4].count);
		}

		public void OnDrawItem5Clicked()
		{
			Game.bag.OnShowItemTips(m_DrawItems[5].guidorconfigid, false, m_DrawItems[5].count);
		}

		public void OnDrawItem6Clicked()
		{
			Game.bag.OnShowItemTips(m_DrawItems[6].guidorconfigid, false, m_DrawItems[6].count);
		}

		public void OnDrawItem7Clicked()
		{
			Game.bag.OnShowItemTips(m_DrawItems[7].guidorconfigid, false, m_DrawItems[7].count);
		}

		public void OnDrawItem8Clicked()
		{
			Game.bag.OnShowItemTips(m_DrawItems[8].guidorconfigid, false, m_DrawItems[8].count);
		}

		public void OnDrawItem9Clicked()
		{
			Game.bag.OnShowItemTips(m_DrawItems[9].guidorconfigid, false, m_DrawItems[9].count);
		}
	}
}
