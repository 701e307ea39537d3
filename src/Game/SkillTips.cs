/*
 * Shows a skill tip and lets the player level the skill up with a book item. ShowTips fills the
 * labels and remembers the skill. OnLevelUp opens the item selector in skill-book mode for that
 * skill, subscribes to its selection event and closes this tip. The handler then sends a use-item
 * request, closes the selector and unsubscribes.
 */
using Beltefen;
using System.Timers;
using UnityEngine;

namespace Game {
	//-----------------------------------------------------------
	public class SkillTips : MonoBehaviour {
		public UILabel m_SkillName;
		public UISprite m_Icon;
		public UISprite m_Frame;
		public UILabel m_SkillType;
		public UILabel m_Profession;
		public UILabel m_Description;
		public UILabel m_Level;
		public UILabel m_Exp;
		public UIButton m_LevelButton;
		/// <summary>
		/// Set by ShowTips and used by OnLevelUp and the selection handler, so ShowTips must run
		/// before either.
		/// </summary>
		private Skill m_CurSkill;
		private ItemSelectList m_ItemSelector;
		//-----------------------------------------
		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
		}
		//-----------------------------------
		public void ShowTips(Skill e, Beltefen.Class profession, int skillLevel = -1, int skillExp = -1, bool showLevelButton = false) {
			if (e == null) {
				return;
			}
			m_SkillName.text = e.m_Name;
			m_Icon.spriteName = e.m_Icon;
			m_SkillType.text = e.m_TypeDes;
			m_Profession.text = Game.staticactormgr.GetNameByProfession(profession);
			// Skill class 0 gets skill_frame2, and every other class gets skill_frame1.
			if (e.m_SkillClass == 0) {
				m_Frame.spriteName = "skill_frame2";
			} else {
				m_Frame.spriteName = "skill_frame1";
			}
			m_Description.text = e.m_Description;
			m_CurSkill = e;
			// Both -1 (the default) and 0 leave the label empty, so a level or experience of 0 is
			// never displayed.
			if (skillLevel != -1 && skillLevel != 0) {
				m_Level.text = skillLevel.ToString();
			} else {
				m_Level.text = string.Empty;
			}
			if (skillExp != -1 && skillExp != 0) {
				m_Exp.text = skillExp.ToString();
			} else {
				m_Exp.text = string.Empty;
			}
			if (showLevelButton) {
				m_LevelButton.gameObject.SetActive(true);
			} else {
				m_LevelButton.gameObject.SetActive(false);
			}
		}
		////按钮
		public void OnCloseClicked() {
			UiManager uiMgr = Global.GetUiManager();
			uiMgr.ClosePanel(UI_NAME.SKILL_TIPS);
		}
		public void OnLevelUp() {
			UiManager uiMgr = Global.GetUiManager();
			m_ItemSelector = uiMgr.OpenPanel(UI_NAME.ITEM_SELECTOR, false).GetComponent<ItemSelectList>();
			m_ItemSelector.OnSelectItemClieked += onItemInListClicked;
			// Opens the selector in skill-book mode for the current skill's id, with a prompt
			// shown to the player.
			m_ItemSelector.OnShow(ItemSelectList.ItemOpType.e_SkillBook, ulong.MaxValue, m_CurSkill.m_Id, "选择用来升级的经验之书", -1);
			// The tip closes as soon as the selector opens. The handler still relies on m_CurSkill
			// afterwards.
			OnCloseClicked();
		}
		private void onItemInListClicked(ItemSelectList.ItemOpType itemType, ulong des_guid, ulong src_guid, int slotIndex, int cfgIndex) {
			// Only a skill-book choice sends a request, but any selection closes the selector and
			// removes the subscription.
			if (itemType == ItemSelectList.ItemOpType.e_SkillBook) {
				UseItemRequest msg = new UseItemRequest();
				msg.actor_guid = m_CurSkill.m_ActorGuid;
				// The skill id goes in user_data and the chosen book's config index in cfgindex.
				msg.user_data = m_CurSkill.m_Id;
				msg.cfgindex = cfgIndex;
				msg.src_guid = ulong.MaxValue;
				Game.network.Send(msg);
			}
			UiManager uiMgr2 = Global.GetUiManager();
			uiMgr2.ClosePanel(UI_NAME.ITEM_SELECTOR);
			// Unsubscribing here stops a later OnLevelUp from stacking a second handler. If the
			// selector closes without a selection, this line never runs and the subscription
			// stays.
			m_ItemSelector.OnSelectItemClieked -= onItemInListClicked;
		}
	}
}
