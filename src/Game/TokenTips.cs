/*
 * Fills a token description panel for one of four token names: gold, honor, brave or crystal. Each
 * name sets the title, icon, type label, usage and source text, and takes frame and background
 * sprites from the equipment manager for a fixed quality. Any other name leaves these widgets as
 * they were. Closing goes through the UI manager by panel name rather than by deactivating the
 * object.
 */
using UnityEngine;
namespace  Game
{
	public class TokenTips : MonoBehaviour
	{
		public	UILabel		m_TipsName;		// tips的名字
		public	UISprite	m_TokenIcon;

		public	UISprite	m_Frame;
		public	UISprite	m_Back;

		public	UILabel		m_TokenType;

		public	UILabel		m_TokenNum;

		public	UILabel		m_UsageLabel;

		public	UILabel		m_SourceLabel;

		// Use this for initialization
		void Start( )
		{
		}

		// Update is called once per frame
		void Update( )
		{
		}

		public	void	OnCloseClicked( )
		{
			Global.GetUiManager( ).ClosePanel( UI_NAME.TOKENREWARD_TIPS );
		}

		/// <summary>
		/// Qualities per token: gold uses invalid, honor and brave use rare, and crystal uses
		/// unique.
		/// </summary>
		public	void	ShowTips( string uiName, int tokenNum, bool ShowOp = false )
		{
			if( uiName == "gold" )
			{
				m_TipsName.text = "金币";
				m_TokenIcon.spriteName = "coin";
				m_TokenType.text = "金币";
				m_UsageLabel.text = "购买装备、强化装备、合成宝石、捐赠等";
				m_SourceLabel.text = "挂机奖励、签到、出售装备、完成任务等";
				m_Frame.spriteName = Game.equipmentmgr.GetFrameByQuality( Beltefen.Quality.QUALITY_INVALID );
				m_Back.spriteName = Game.equipmentmgr.GetBackgroundByQuality( Beltefen.Quality.QUALITY_INVALID );
			}
			else if( "honor" == uiName )
			{
				m_TipsName.text = "荣誉";
				m_TokenIcon.spriteName = "honor";
				m_TokenType.text = "荣誉";
				m_UsageLabel.text = "竞技场商店兑换套装，传奇宝石等等";
				m_SourceLabel.text = "每轮竞技场挑战胜利达到一定次数可获得";
				m_Frame.spriteName = Game.equipmentmgr.GetFrameByQuality( Beltefen.Quality.QUALITY_RARE );
				m_Back.spriteName = Game.equipmentmgr.GetBackgroundByQuality( Beltefen.Quality.QUALITY_RARE );
			}
			else if( "brave" == uiName )
			{
				m_TipsName.text = "勇气";
				m_TokenIcon.spriteName = "brave";
				m_TokenType.text = "勇气";
				m_UsageLabel.text = "地狱商店兑换套装，传奇宝石等等";
				m_SourceLabel.text = "每轮地狱挑战胜利达到一定次数可获得";
				m_Frame.spriteName = Game.equipmentmgr.GetFrameByQuality( Beltefen.Quality.QUALITY_RARE);
				m_Back.spriteName = Game.equipmentmgr.GetBackgroundByQuality( Beltefen.Quality.QUALITY_RARE );
			}
			else if( "crystal" == uiName )
			{
				m_TipsName.text = "钻石";
				m_TokenIcon.spriteName = "crystal";
				m_TokenType.text = "钻石";
				m_UsageLabel.text = "扩展背包、购买装备、购买道具、捐赠等";
				m_SourceLabel.text = "充值、签到、完成任务、达成成就、参加活动等";
				m_Frame.spriteName = Game.equipmentmgr.GetFrameByQuality( Beltefen.Quality.QUALITY_UNIQUE );
				m_Back.spriteName = Game.equipmentmgr.GetBackgroundByQuality( Beltefen.Quality.QUALITY_UNIQUE );
			}
			// The count is written only when positive; 0 or a negative number leaves whatever text
			// the label already had.
			if ( tokenNum > 0 )
			{
				m_TokenNum.text = tokenNum.ToString( );
			}
		}
	}
}
