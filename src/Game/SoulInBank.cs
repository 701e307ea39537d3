/*
 * One slot in the soul bank grid, showing either a whole soul (with its guid and step) or a soul
 * part (with its config id and count). An all-ones m_Guid marks a slot with no whole soul, and the
 * drag-over and toggle handlers ignore such slots. ResetItemInBank should run before each Set
 * call, since the setters only turn labels on.
 */
using UnityEngine;

namespace Game
{
	public class SoulInBank : MonoBehaviour
	{
		public ulong m_Guid;
		public int m_Index;
		public UISprite m_CountBackground;
		public UILabel m_Count;
		public UISprite m_Icon;
		public UISprite m_Background;
		public UISprite m_New;
		public UIToggle m_Toggle;
		public UISprite m_Frame;
		public UISprite m_Select;
		public SoulBank m_Bank;
		public UILabel m_Step;
		
		void Start()
		{	
			
		}
		
		// Update is called once per frame
		void Update()
		{
		}
		
		public void Show_(bool show)
		{
			m_Icon.gameObject.SetActive(show);
		}
		
		public void ResetItemInBank()
		{
			m_CountBackground.gameObject.SetActive(false);
			m_Step.gameObject.SetActive(false);
			m_Icon.spriteName = null;
			m_Background.spriteName = string.Empty;
			// All-ones guid means no whole soul is in this slot, and m_Index -1 means no part.
			m_Guid = 0xFFFFFFFFFFFFFFFF;
			m_Index = -1;
			m_Count.gameObject.SetActive(false);
			m_Step.gameObject.SetActive(false);
		}
		
		public void SetSoulInBank(Soul s)
		{
			m_CountBackground.gameObject.SetActive(false);
			// The step label is shown only for steps above 0. A step of 0 leaves the label as
			// ResetItemInBank left it.
			if (s.step > 0)
			{
				m_Step.gameObject.SetActive(true);
				m_Step.text = s.step.ToString();
			}
			m_Icon.spriteName = s.data.icon;
			m_Background.spriteName = Game.soulmgr.GetFrameName(s.data.id);
			m_Guid = s.guid;
		}
		
		public void SetSoulPartInBank(SoulBank.SoulPart sp)
		{
			m_CountBackground.gameObject.SetActive(false);
			m_Icon.spriteName = sp.data.icon;
			m_Background.spriteName = Game.soulmgr.GetFrameName(sp.data.id);
			// The count is shown only when parts are held. A zero count leaves the badge hidden.
			if (sp.partCount > 0)
			{
				m_CountBackground.gameObject.SetActive(true);
				m_Count.gameObject.SetActive(true);
				m_Count.text = sp.partCount.ToString();
			}
			
			m_Index = sp.data.id;
			// Parts have no guid, so part slots are skipped by OnDragOver and OnToggleClicked.
			m_Guid = 0xFFFFFFFFFFFFFFFF;
		}
		
		public void OnClick()
		{
			OnItemInBankClicked();
		}
		
		public void OnItemInBankClicked()
		{
		}
		
		public void OnDrag()
		{
		}
		
		public void OnDragOut()
		{
		}
		
		public void OnDragOver()
		{
			if (m_Guid == 0xFFFFFFFFFFFFFFFF)
			{
				return;
			}
			// A mostly vertical drag counts as scrolling and is ignored. A delta of (30, 10) flips
			// the toggle, while (5, 40) does not.
			if (Mathf.Abs(UICamera.currentTouch.totalDelta.y) > Mathf.Abs(UICamera.currentTouch.totalDelta.x))
			{
				return;
			}
			
			m_Toggle.value = !m_Toggle.value;
		}
		
		public void OnToggleClicked()
		{
			if (m_Guid == 0xFFFFFFFFFFFFFFFF)
			{
				return;
			}
		}

	}

}
