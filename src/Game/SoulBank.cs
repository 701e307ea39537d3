/*
 * Displays the soul bank's soul or soul-part tab, with its item count, capacity and page label.
 * Glyph events only mark the view dirty, and Update refreshes it at most once per frame. m_Reset
 * likewise defers clicks on the two toggles to the next Update. Tab, filter and page handlers
 * change their state, reset or wrap the page, and call SetData.
 */
using System.Collections.Generic;
using UnityEngine;
using Beltefen;

namespace Game
{
	public class SoulBank : MonoBehaviour
	{
		/// <summary>
		/// A glyph config paired with how many parts of it are held.
		/// </summary>
		public struct SoulPart
		{
			public GlyphData data;
			public int partCount;
		}
		
		public enum TabType
		{
			SoulType,
			PartType,
			Max,	
		}
		
		public enum FilterType
		{
			HunType,
			SorType,
			BarType,
			MonType,
			AllType,
		}
		
		public UILabel m_Page;
		public UILabel m_Count;
		public SoulInBank[] m_ItemArray;
		
		public TabType m_CurrentType;
		public FilterType m_CurrentFilter = FilterType.AllType;
		
		public UIToggle m_StartToggel1;
		public UIToggle m_StartToggel2;
		
		public UISprite[] m_SpriteUp;
		public UISprite[] m_SpriteDown;
		
		private MainSceneManager m_MainSceneManager;
		private UiManager m_UIManager;
		private bool m_Initialized;
		
		private int m_CurrentPage;
		private int m_CurMaxPage;
		
		/// <summary>
		/// Set by the glyph events, so that several updates in one frame cause only one SetData
		/// call.
		/// </summary>
		private bool m_Dirty;
		/// <summary>
		/// Set by OnSounlTabClickedEx, so that Update replays both toggle clicks on the next frame.
		/// </summary>
		private bool m_Reset;
	
		void Awake()
		{
			// Caches the main camera's scene manager and the UI manager at Awake.
			m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
			m_UIManager = Global.GetUiManager();
		}
		
		// Use this for initialization
		void Start()
		{
	
		}
		
		// Update is called once per frame
		void Update()
		{
			if (m_Dirty)
			{
				SetData();
				m_Dirty = false;
			}
			
			if (m_Reset)
			{
				m_StartToggel1.OnClick();
				m_StartToggel2.OnClick();
				m_Reset = false;
			}
		}
		
		void OnEnable()
		{
			// Tab index 1 is the soul tab, as OnSoulTabClicked uses the same index.
			OnEnableTab(true, 1);
			SetData();
			Game.glyphs.onSoulUpdate += OnSoulUpdate;
			Game.glyphs.onBagDataUpdate += OnBagDataUpdate;
		}

		void OnEnableTab(bool enable, int index = 0)
		{
			// Assumes at least three up and three down sprites. All up sprites are hidden, then
			// only the chosen one is shown again if enable is true.
			for (int i = 0; i < 3; ++i)
			{
				m_SpriteUp[i].gameObject.SetActive(false);
				m_SpriteDown[i].gameObject.SetActive(true);
			}
			
			m_SpriteUp[index].gameObject.SetActive(enable);
		}
		
		void OnDisable()
		{
			Game.glyphs.onSoulUpdate -= OnSoulUpdate;
			Game.glyphs.onBagDataUpdate -= OnBagDataUpdate;
		}
		
		void OnSoulUpdate(bool isAdd, Glyph glyph)
		{
			m_Dirty = true;
		}
		
		void OnBagDataUpdate()
		{
			m_Dirty = true;
		}

		void SetData()
		{
			for (int i = 0; i < m_ItemArray.Length; ++i)
			{
				// Every slot is cleared first, so slots past the data on the last page stay empty.
				m_ItemArray[i].ResetItemInBank();
			}
			
			int itemCount = 0;
			int startIndex = 0;
			int endIndex = 0;

			// The first item on the page, e.g. page 1 with 25 slots starts at item 25.
			startIndex = m_CurrentPage * m_ItemArray.Length;
			
			List<Item> soul = null;
			List<Item> part = null;
			switch(m_CurrentType)
			{
				case TabType.SoulType:
					soul = Game.bag.GetAllSoul();
					break;
				case TabType.PartType:
					part = Game.bag.GetAllSoulPart();
					break;
				default:
					break;
			}
					
			if (soul != null)
			{
				itemCount = soul.Count;
				if (startIndex < itemCount)
				{
					// The number of items on this page, e.g. 30 items from start 25 with 25 slots
					// gives min(5, 25) = 5.
					endIndex = System.Math.Min(itemCount - startIndex, m_ItemArray.Length);
				}
			}
			else if (part != null)
			{
				itemCount = part.Count;
				if (startIndex < itemCount)
				{
					endIndex = System.Math.Min(itemCount - startIndex, m_ItemArray.Length);
				}
			}
			else
			{
				// Logged when the tab is neither souls nor parts, e.g. Max.
				Game.GameLogError("error");
			}
			
			m_Count.text = itemCount.ToString() + "/" + Game.glyphs.m_CurMaxCount.ToString();
	
			// Pages are counted from capacity, not from items held, in steps of 25 rounded up: a
			// capacity of 60 gives 2 and then 3.
			m_CurMaxPage = Game.glyphs.m_CurMaxCount / 25;
			if (Game.glyphs.m_CurMaxCount % 25 != 0)
			{
				m_CurMaxPage++;
			}

			m_Page.text = (m_CurrentPage + 1).ToString() + "/" + m_CurMaxPage.ToString();
		}
		
		public void OnCloseClicked()
		{
			Global.GetUiManager().ClosePanel(UI_NAME.SOUL_BANK);
		}
		
		public void OnBagExtendClicked()
		{
			BagExtendRequest request = new BagExtendRequest();
			request.guid = Game.player.Guid;
			request.sub_type = 0;
			request.bag_type = 1;
			
			// Sends a bag-extend request for the current player's guid.
			Game.network.Send(request);
		}
		
		public GameObject FocusOnSoulForProfession(Beltefen.Class profession)
		{
			List<Item> soul = null;
			soul = Game.bag.GetAllSoul();
			
			return null;
		}
		
		public void OnSoulClicked()
		{
			// Tapping the tab already shown does nothing, so the page is not reset.
			if (m_CurrentType == TabType.SoulType)
			{
				return;
			}
			m_CurrentType = TabType.SoulType;
			m_CurrentPage = 0;
			SetData();
		}
		
		public void OnPartClicked()
		{
			if (m_CurrentType == TabType.PartType)
			{
				return;
			}
			m_CurrentType = TabType.PartType;
			m_CurrentPage = 0;
			SetData();
		}
		
		public void OnHuntClicked()
		{
			if (m_CurrentFilter == FilterType.HunType)
			{
				return;
			}

			m_CurrentFilter = FilterType.HunType;
			m_CurrentPage = 0;
			SetData();
		}
		
		public void OnSorClicked()
		{
			if (m_CurrentFilter == FilterType.SorType)
			{
				return;
			}
			
			m_CurrentFilter = FilterType.SorType;
			m_CurrentPage = 0;
			SetData();
		}
		
		public void OnBarClicked()
		{
			if (m_CurrentFilter == FilterType.BarType)
			{
				return;
			}
			
			m_CurrentFilter = FilterType.BarType;
			m_CurrentPage = 0;
			SetData();
		}
		
		public void OnMonClicked()
		{
			if (m_CurrentFilter == FilterType.MonType)
			{
				return;
			}
			
			m_CurrentFilter = FilterType.MonType;
			m_CurrentPage = 0;
			SetData();
		}
		
		public void OnAllClicked()
		{
			if (m_CurrentFilter == FilterType.AllType)
			{
				return;
			}
			
			m_CurrentFilter = FilterType.AllType;
			m_CurrentPage = 0;
			SetData();
		}
		
		public void OnSounlTabClickedEx()
		{
			// Does the same as OnSoulTabClicked, but the toggle clicks are deferred to the next
			// Update through m_Reset.
			m_Reset = true;
			OnEnableTab(true, 1);
			OnSoulClicked();
			OnAllClicked();
		}
		
		public void OnSoulTabClicked()
		{
			OnEnableTab(true, 1);
			m_StartToggel1.OnClick();
			m_StartToggel2.OnClick();
			OnSoulClicked();
			OnAllClicked();
		}
		
		public void OnEquipTabClicked()
		{
			OnEnableTab(true, 0);
			// Closes this panel before opening the general bank, then switches the bank to its
			// equipment tab.
			OnCloseClicked();
			GameObject at = Global.GetUiManager().OpenPanel(UI_NAME.BANK, true);
			at.GetComponent<Bank>().OnShow();
			at.GetComponent<Bank>().OnEquipmentTabClicked();
		}
		
		public void OnItemTabClicked()
		{
			OnEnableTab(true, 2);
			OnCloseClicked();
			GameObject at = Global.GetUiManager().OpenPanel(UI_NAME.BANK, true);
			at.GetComponent<Bank>().OnShow();
		}
		
		public void OnLeftClicked()
		{
			m_CurrentPage--;
			if (m_CurrentPage < 0)
			{
				// Wraps from the first page to the last, e.g. page 0 of 3 goes to page 2.
				m_CurrentPage = m_CurMaxPage - 1;
			}
			
			SetData();
		}
		
		public void OnRightClicked()
		{
			m_CurrentPage++;
			// Wraps from the last page back to page 0, e.g. page 2 of 3 goes to page 0.
			if (m_CurrentPage >= m_CurMaxPage)
			{
				m_CurrentPage = 0;
			}
			SetData();
		}
	}

}
