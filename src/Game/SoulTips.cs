/*
 * Shows a soul tip for a glyph item and offers to sell it. ShowTips fills the name, frame and
 * icon, and, when glyph data exists, the skill names, source and buttons. OnSellClicked sends a
 * sell request for the guid remembered by ShowTips. The UI manager is fetched in Start, so every
 * button handler relies on Start having run.
 */
using UnityEngine;
using ProtoBuf;

namespace Game
{
	public class SoulTips : MonoBehaviour
	{
		public UILabel m_SoulName;
		public UISprite m_Frame;
		public UISprite m_Icon;
		public UILabel m_Level;
		public UILabel m_Source;
		public UILabel m_Profession;
		public UILabel[] m_sgSkillTitle;	// 技能名称|技能ID 不需要了
		public UILabel[] m_sgSkill;	// 技能描述
		public UISprite m_OpPanel;
		public UIButton[] m_Button;
		
		private Glyph m_CurGlyph;
		private int m_nSlot;
		private int m_Index;
		private UiManager m_UiManger;
		public ulong m_Guid;
		/// <summary>
		/// The values index m_Button, so the button array order must match.
		/// </summary>
		public enum eButtonType
		{
			eCompose = 0,
			eSell,
			eSend,
		}

		void Start ()
		{
			m_UiManger = Global.GetUiManager();
		}

		void Update ()
		{

		}

		public void ResetInfo(bool showOpPanel, bool isOnBody)
		{
			// Compose is always hidden. Sell is shown only for a glyph that is not on the body.
			m_Button[(int)eButtonType.eCompose].gameObject.SetActive(false);
			m_Button[(int)eButtonType.eSell].gameObject.SetActive(!isOnBody);
			m_OpPanel.gameObject.SetActive(showOpPanel);
		}

		// 融魂显示tips用
		public void ShowTips(ItemData e, ulong guid = ulong.MaxValue, bool op = false)
		{
			if (e == null)
			{
				return;
			}
			// When the caller gives no guid it defaults to ulong.MaxValue, and that is the value
			// OnSellClicked would send.
			m_Guid = guid;
			m_SoulName.text = e.name;
			m_Level.text = "1";
			m_Index = e.id;
			// 16-7-11头像框替换而非背景
			m_Frame.spriteName = soulmgr.GetFrameName(e.extra_data_id);
			m_Icon.spriteName = e.icon;
			// 如果有具体魂数据，在设置
			GlyphData glyphData = soulmgr.GetGlyphData(e.extra_data_id);
			if (glyphData != null)
			{
				m_Profession.text = "全职业";
				// Reads four skill ids, so glyphData.skill and m_sgSkill each need at least four
				// entries. An unknown skill leaves its line empty.
				for(int i = 0;i < 4; i ++){
					// 7-7更改为存技能ID
					Skill skill = skillmgr.GetSkill(glyphData.skill[i]);
					m_sgSkill[i].text = skill != null ? skill.m_Name : "";
				}
				m_Source.text = glyphData.source;
				// ShowTips always passes isOnBody false, so the sell button is shown. Without
				// glyph data, the profession, source, skill lines and buttons keep their previous
				// state.
				ResetInfo(op, false);
			}
		}

		//按钮
		public void OnCloseClicked()
		{
			m_UiManger.ClosePanel(UI_NAME.SOUL_TIPS);
			m_CurGlyph = null;
			m_nSlot = -1;
		}

		public void OnComposeClicked()
		{
			OnCloseClicked();
		}

		public void OnSellClicked()
		{
			m_UiManger.ClosePanel(UI_NAME.SOUL_TIPS);
			Beltefen.SellRequest msg = new Beltefen.SellRequest();
			msg.guid.Add(m_Guid);
			Game.network.Send(msg);
			// Selling also deactivates this object after closing the panel.
			base.gameObject.SetActive(false);
		}

		public void OnSendToChatClicked()
		{

			OnCloseClicked();
		}
	}
}
