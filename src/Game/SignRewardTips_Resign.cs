/*
 * Shows the icon, name and quality frame of a reward for signing in again on a missed day, and
 * sends the resign request when confirmed. Show resolves the first reward entry the same way the
 * normal sign-in tip does, but fills only the icon sprite and the name label. OnOKButtonClicked
 * then sends MonthSignRequest with resign set and closes the panel, while close and cancel only
 * close it.
 */
using System;
using UnityEngine;

namespace Game
{
	public class SignRewardTips_Resign : MonoBehaviour
	{
		// 页面上的控件变量
		public UISprite m_IconSprite;
		public UILabel m_RewardNameLabel;
		public UISprite m_Back;
		public UISprite m_Frame;
		
		/// <summary>
		/// Stored by Show and read by OnOKButtonClicked. While it is null, OK does nothing and the
		/// panel stays open.
		/// </summary>
		private SignRewardData m_RewardData;
		
		void Start()
		{
			
		}
		
		void Update()
		{
			
		}
		
		// 暴露给外部的接口，当签到的时候显示具体物品信息
		public void Show(SignRewardData rewardData)
		{
			m_RewardData = rewardData;

			if (m_RewardData != null) 
			{
				// Only the first entry of m_type and m_value is read. An unknown type or a failed
				// lookup leaves the name and icon empty, while the frame and background keep their
				// earlier sprites.
				string iconname = string.Empty;
				string rewardname = string.Empty;
				string descricption = string.Empty;
				
				UIAtlas atlas = null;
				
				// 根据物品类型去寻找具体的属性值
				if(m_RewardData.m_type[0] == "gold")
				{
					iconname = "coin";
					rewardname = "金币";
					
					m_Frame.spriteName = equipmentmgr.GetFrameByQuality(Beltefen.Quality.QUALITY_INVALID);
					m_Back.spriteName = equipmentmgr.GetBackgroundByQuality(Beltefen.Quality.QUALITY_INVALID);
				}
				else if (m_RewardData.m_type[0] == "crystal")
				{
					iconname = "crystal";
					rewardname = "钻石";
					
					m_Frame.spriteName = equipmentmgr.GetFrameByQuality(Beltefen.Quality.QUALITY_UNIQUE);
					m_Back.spriteName = equipmentmgr.GetBackgroundByQuality(Beltefen.Quality.QUALITY_UNIQUE);
				}
				else if (m_RewardData.m_type[0] == "item")
				{
					ItemData item = Game.itemmgr.GetItemData(m_RewardData.m_value[0]);
					
					if (item != null)
					{
						iconname = item.icon;
						rewardname = item.name;
						
						m_Frame.spriteName = equipmentmgr.GetFrameByQuality((Beltefen.Quality)item.quality);
						m_Back.spriteName = equipmentmgr.GetBackgroundByQuality((Beltefen.Quality)item.quality);
					}
				}
				else if (m_RewardData.m_type[0] == "equip")
				{
					EquipmentData equip = equipmentmgr.GetEquipmentData(m_RewardData.m_value[0]);
					
					if (equip != null)
					{
						iconname = equip.icon;
						rewardname = equip.name;
						
						m_Frame.spriteName = equipmentmgr.GetFrameByQuality(equip.quality);
						m_Back.spriteName = equipmentmgr.GetBackgroundByQuality(equip.quality);
					}
				}
				else if (m_RewardData.m_type[0] == "glyph")
				{
					GlyphData glyph = soulmgr.GetGlyphData(m_RewardData.m_value[0]);
					
					if (glyph != null)
					{
						iconname = glyph.icon;
						rewardname = glyph.name;
						
						m_Frame.spriteName = equipmentmgr.GetFrameByQuality((Beltefen.Quality)glyph.quality);
						m_Back.spriteName = equipmentmgr.GetBackgroundByQuality((Beltefen.Quality)glyph.quality);
					}
				}
				
				// 将具体数据放到页面控件上
				if (atlas != null)
					m_IconSprite.atlas = atlas;
				m_IconSprite.spriteName = iconname;
				m_RewardNameLabel.text = rewardname;
			}
		}

		
		// 确定补签按钮点击
		public void OnOKButtonClicked()
		{
			if (m_RewardData != null)
			{
				Beltefen.MonthSignRequest msg = new Beltefen.MonthSignRequest();
				msg.player_guid = player.Guid;
				msg.day = m_RewardData.m_id;
				// The reward's m_id is sent as the day. resign true is what separates this from a
				// normal sign-in, which sends false.
				msg.resign = true;
				
				Game.network.Send(msg);
				
				// The panel closes right after sending, without waiting for the server.
				Global.GetUiManager().ClosePanel(UI_NAME.SIGNREWARDTIPS_RESIGN);
			}
		}
		
		// 关闭按钮
		public void OnCloseButtonClicked()
		{
			Global.GetUiManager().ClosePanel(UI_NAME.SIGNREWARDTIPS_RESIGN);
		}
		
		// 取消补签按钮
		public void OnCancelButtonClicked()
		{
			// Cancel has the same effect as close, and nothing is sent.
			Global.GetUiManager().ClosePanel(UI_NAME.SIGNREWARDTIPS_RESIGN);
		}
	}
}
