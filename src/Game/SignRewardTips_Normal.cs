/*
 * Fills a sign-in reward tip panel from one SignRewardData entry and, when confirmed, sends a
 * sign-in request for that day. Show turns the first reward entry's type into an icon, name,
 * description and quality frame through the item, equipment and glyph managers, then writes them
 * to the NGUI widgets. The two-argument Show does the same but hides the OK button when bResign is
 * true, and otherwise calls the one-argument form. The shown reward is kept in m_RewardData, which
 * OnOKButtonClicked reads, so Show must run before OK is pressed.
 */
using System;
using UnityEngine;

namespace Game
{
	class SignRewardTips_Normal : MonoBehaviour
	{
		// 预制件上的变量控件
		public UISprite m_IconSprite;//物品图标
		public UISprite m_Back;//物品背景
		public UISprite m_Frame;//物品背景框
		public UILabel m_TipsTitleLabel;//最上面物品名称标题
		public UILabel m_RewardNameLabel;//物品名称
		public UILabel m_RewardNumLabel;//物品数量
		public UILabel m_RewardContentLabel;//物品具体描述
		public UILabel m_SignTimeLabel;//签到具体天数
		public UILabel m_VIPLabel;//VIP部分描述，暂且没用
		// 自己定义的变量
		private SignRewardData m_RewardData;//传进来的物品数据
		private string m_signTimeContent_1 = "累计签到";
		private string m_signTimeContent_2 = "可以获得";
		void Start()
		{

		}

		void Update()
		{

		}

		// 暴露给外部的接口，当签到的时候显示具体物品信息
		public void Show(SignRewardData rewardData)
		{
			// The same panel can earlier have been shown by the resign overload with this button
			// hidden, so it is switched back on first. This step runs even when rewardData is
			// null.
			transform.FindChild("Background").FindChild("Button_OK").gameObject.SetActive(true);
			m_RewardData = rewardData;

			// With null data the method stops after showing the button. Otherwise only index 0 of
			// m_type, m_value and m_count is read, so each must hold at least one entry, and any
			// further entries are ignored.
			if (m_RewardData != null) 
			{
				// These stay empty when the type matches no branch or the lookup returns null. In
				// that case the icon, name, title and description are blanked, while the frame and
				// background keep the sprites from the previous display.
				string iconname = string.Empty;
				string rewardname = string.Empty;
				string descricption = string.Empty;
				
				// 根据物品类型去寻找具体的属性值
				if(m_RewardData.m_type[0] == "gold")
				{
					iconname = "coin";
					rewardname = "金币";
					descricption = "金币";
					
					// Currency rewards are not looked up in any manager, so a fixed quality picks
					// the frame and background: QUALITY_INVALID for gold and QUALITY_UNIQUE for
					// crystal.
					m_Frame.spriteName = equipmentmgr.GetFrameByQuality(Beltefen.Quality.QUALITY_INVALID);
					m_Back.spriteName = equipmentmgr.GetBackgroundByQuality(Beltefen.Quality.QUALITY_INVALID);
				}
				else if (m_RewardData.m_type[0] == "crystal")
				{
					iconname = "crystal";
					rewardname = "钻石";
					descricption = "钻石";
					
					m_Frame.spriteName = equipmentmgr.GetFrameByQuality(Beltefen.Quality.QUALITY_UNIQUE);
					m_Back.spriteName = equipmentmgr.GetBackgroundByQuality(Beltefen.Quality.QUALITY_UNIQUE);
				}
				else if (m_RewardData.m_type[0] == "item")
				{
					// m_value[0] is the id looked up in the matching manager. Item and glyph
					// qualities are cast to Beltefen.Quality, while the equipment branch passes
					// equip.quality straight through.
					ItemData item = Game.itemmgr.GetItemData(m_RewardData.m_value[0]);
					
					if (item != null)
					{
						iconname = item.icon;
						rewardname = item.name;
						descricption = item.shotDescription;
						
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
						descricption = equip.description;
						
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
						descricption = glyph.description;
						
						m_Frame.spriteName = equipmentmgr.GetFrameByQuality((Beltefen.Quality)glyph.quality);
						m_Back.spriteName = equipmentmgr.GetBackgroundByQuality((Beltefen.Quality)glyph.quality);
					}
				}

				// 将具体数据放到页面控件上
				m_IconSprite.spriteName = iconname;
				// The count comes straight from the data, so it is shown even when the lookup
				// above found nothing.
				m_RewardNumLabel.text = m_RewardData.m_count[0].ToString();
				m_RewardNameLabel.text = rewardname;
				m_TipsTitleLabel.text = rewardname;
				m_RewardContentLabel.text = descricption;
				// The day number and the day unit are wrapped in NGUI color tags. For m_id 7 the
				// text is 累计签到[bbff00]7[-][bbff00]天[-]可以获得.
				m_SignTimeLabel.text = m_signTimeContent_1 +"[bbff00]"+ m_RewardData.m_id.ToString()+"[-]"+"[bbff00]天[-]"+ m_signTimeContent_2;
			}
		}

		/// <summary>
		/// With bResign true this repeats the same lookups but leaves Button_OK hidden, so no
		/// confirmation can be sent from this panel. With false it calls Show(rewardData), which
		/// turns the button back on.
		/// </summary>
		public void Show(SignRewardData rewardData, bool bResign)
		{
			if (bResign) 
			{
				// 将签到按钮在发包之前都隐藏起来
				transform.FindChild("Background").FindChild("Button_OK").gameObject.SetActive(false);
				m_RewardData = rewardData;
				
				if (m_RewardData != null) 
				{
					string iconname = string.Empty;
					string rewardname = string.Empty;
					string descricption = string.Empty;
					
					// 根据物品类型去寻找具体的属性值
					if(m_RewardData.m_type[0] == "gold")
					{
						iconname = "coin";
						rewardname = "金币";
						descricption = "金币";
						
						m_Frame.spriteName = equipmentmgr.GetFrameByQuality(Beltefen.Quality.QUALITY_INVALID);
						m_Back.spriteName = equipmentmgr.GetBackgroundByQuality(Beltefen.Quality.QUALITY_INVALID);
					}
					else if (m_RewardData.m_type[0] == "crystal")
					{
						iconname = "crystal";
						rewardname = "钻石";
						descricption = "钻石";
						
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
							descricption = item.shotDescription;
							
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
							descricption = equip.description;
							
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
							descricption = glyph.description;
							
							m_Frame.spriteName = equipmentmgr.GetFrameByQuality((Beltefen.Quality)glyph.quality);
							m_Back.spriteName = equipmentmgr.GetBackgroundByQuality((Beltefen.Quality)glyph.quality);
						}
					}
					
					// 将具体数据放到页面控件上
					m_IconSprite.spriteName = iconname;
					m_RewardNumLabel.text = m_RewardData.m_count[0].ToString();
					m_RewardNameLabel.text = rewardname;
					m_TipsTitleLabel.text = rewardname;
					m_RewardContentLabel.text = descricption;
					// Same day text as the one-argument Show. The two copies must be changed
					// together.
					m_SignTimeLabel.text = m_signTimeContent_1 +"[bbff00]"+ m_RewardData.m_id.ToString()+"[-]"+"[bbff00]天[-]"+ m_signTimeContent_2;
				}
			}
			else
			{
				Show(rewardData);
			}
		}

		// 确定按钮
		public void OnOKButtonClicked()
		{
			// Without shown data nothing is sent and the panel stays open.
			if (m_RewardData != null)
			{
				Beltefen.MonthSignRequest msg = new Beltefen.MonthSignRequest();
				msg.player_guid = player.Guid;
				// The reward's m_id is sent as the day, the same number shown in the day text.
				msg.day = m_RewardData.m_id;
				// false marks a normal sign-in. The resign tip sends the same message with true.
				msg.resign = false;
				
				Game.network.Send(msg);

				// The panel closes right after sending and does not wait for a reply.
				OnCloseButtonClicked();
			}
		}
		// 关闭按钮 -----复用，所以不要轻易处理通用小功能
		public void OnCloseButtonClicked()
		{
			Global.GetUiManager().ClosePanel(UI_NAME.SIGNREWARDTIPS_NORMAL);
		}
	}
}
