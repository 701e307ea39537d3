/*
 * Keeps the header bar in step with player data: name, rank icon and colour, VIP or level with
 * experience, gold and diamonds, and floating HUD text for changes. Start draws the bar once
 * through OnPlayerInfoUpdate, then subscribes four handlers to player and rank events; OnDestroy
 * removes the same four. Coin and diamond events only move a target value, and Update eases the
 * shown number toward it each frame. Level, experience and init updates instead snap both counters
 * to the player's totals and rerun OnRefreshBar for the stored tab and actor.
 */
using UnityEngine;
using ProtoBuf;
using Beltefen;

namespace Game
{
	public class TitleBarManager : MonoBehaviour
	{
		public UILabel		m_ActorName;				// 角色名称
		public UILabel		m_Level;					// 角色等级
		public UILabel		m_Gold;						// 金币数量
		public UILabel		m_Diamond;					// 钻石数量
		public UISlider		m_Exp;						// 角色经验条
		public UISprite		m_Head;						// 角色头像
		public UILabel		m_VipLevel;					// 角色VIP等级
		public UISprite     m_Rank;						// 军衔图标

		public HUDText		m_ExpHudText;				// 头标的经验HUD
		public HUDText		m_CoinHudText;				// 头标的金币HUD
		public HUDText		m_PrestigeHudText;			// 头标的威望HUD

		public GameObject	m_RedDot;

		public float		m_SmoothSpeed = 0.05f;		// 判断表头数据平滑时间
		#region Private Member
		/// <summary>
		/// Both gold and diamond pairs start at -1; the INIT call in Start sets them to the
		/// player's totals before the first Update draws them.
		/// </summary>
		int	m_TargetGold = -1;						// 变化的目标金币数
		int m_NowGold = -1;							// 当前值

		int	m_TargetCrystal = -1;					// 变化的目标钻石数
		int m_NowCrystal = -1;						// 当前值

		string		m_currentTab = "town";			// 当前标签

		ulong		m_actorGuid = 0xFFFFFFFFFFFFFFFF;	// 当前角色标签
		#endregion

		void Start( )
		{
			// everything default 
			m_RedDot.gameObject.SetActive(false);
			OnPlayerInfoUpdate( PlayerManager.UpdateType.INIT, 0, 0 );

			// 注册玩家信息更新 和钻石更新 会更新头标中的玩家信息
			Game.player.OnPlayerUpdate += new PlayerManager.PlayerDataUpdateHandler(OnPlayerInfoUpdate);
			Game.player.OnPlayerCoinUpdate += new PlayerManager.PlayerCoinDataUpdateHandler(player_OnPlayerCoinUpdate);
			Game.player.OnPlayerTokenUpdate += new PlayerManager.PlayerTokenDataUpdateHandler(player_OnPlayerTokenUpdate);
			Game.dmranks.onMRankDataUpdate += new DynamicMilitaryRankManager.DynamicMilitaryDataUpdateHandler(dmranks_onMRankDataUpdate);
		}

		void OnDestroy( )
		{
			// Removing a newly built delegate works because C# delegates compare equal when target
			// and method match. Without these lines the player and rank managers would keep
			// references to this component.
			Game.player.OnPlayerUpdate -= new PlayerManager.PlayerDataUpdateHandler(OnPlayerInfoUpdate);
			Game.player.OnPlayerCoinUpdate -= new PlayerManager.PlayerCoinDataUpdateHandler(player_OnPlayerCoinUpdate);
			Game.player.OnPlayerTokenUpdate -= new PlayerManager.PlayerTokenDataUpdateHandler(player_OnPlayerTokenUpdate);
			Game.dmranks.onMRankDataUpdate -= new DynamicMilitaryRankManager.DynamicMilitaryDataUpdateHandler(dmranks_onMRankDataUpdate);
		}

		/// <summary>
		/// 钻石更新的接口
		/// </summary>
		/// <param name="type">变化类型</param>
		/// <param name="diff">变化值</param>
		/// <param name="param">变化钻石的参数 暂时未启用</param>
		void player_OnPlayerTokenUpdate( TokenAddType type, int diff, int param )
		{
			// Only the target moves, and Update eases the diamond label toward it; no HUD text is
			// shown for diamonds.
			m_TargetCrystal = (int)Game.player.Diamonds;
		}

		/// <summary>
		/// Tab and guid are stored so that later player updates redraw the same view. The town,
		/// social and battle tabs show the VIP label and actor 0's icon and hide level and
		/// experience. The actor tab shows the level and experience of the actor found by guid; if
		/// none is found, only label visibility changes. Any other tab only updates the stored
		/// values.
		/// </summary>
		public	void	OnRefreshBar( string	tab, ulong	actorGuid = 0xFFFFFFFFFFFFFFFF)
		{
			m_currentTab = tab;
			m_actorGuid = actorGuid;
			switch( m_currentTab )
			{
			case "social":
			case "town":
			case "battle":
				ActorData player = Game.player.GetActor(0);
				if (player != null)
				{
					m_Head.spriteName = Game.player.GetActorIcon(player.profession);
				}
				m_Exp.gameObject.SetActive(false);
				m_VipLevel.gameObject.SetActive(true);
				m_Level.gameObject.SetActive(false);
				m_VipLevel.text = "[b]VIP." + Game.player.VipLevel.ToString() + "[-]";
				break;
			case "actor":
				m_VipLevel.gameObject.SetActive(false);
				m_Level.gameObject.SetActive(true);
				ActorData actor = Game.actors.FindActor(m_actorGuid);		// 查找当前的角色
				if (actor != null)
				{
					// The float casts avoid integer division: exp 250 against a level need of 1000
					// gives 0.25 instead of 0.
					m_Exp.value = (float)actor.exp / (float)Game.Talentmgr.GetLevelExp(actor.level);
					m_Head.spriteName = Game.player.GetActorIcon(actor.profession);
					m_Exp.gameObject.SetActive( true );
					m_Level.text = actor.level.ToString( );
				}
				break;
			}
		}

		/// <summary>
		/// 金币更新的接口
		/// </summary>
		/// <param name="type">金币变化类型</param>
		/// <param name="diff">值变化</param>
		/// <param name="param">用以处理金币的参数 暂时未启用</param>
		void player_OnPlayerCoinUpdate( CoinAddType type, int diff, int param )
		{
			m_TargetGold = (int)Game.player.Coin;
			Game.GASetCoinNum((int)m_TargetGold, "金币");
			
			// A zero diff only updates the target and the coin report. A gain shows green text and
			// is logged under a label picked by type; types not listed here are not logged. A loss
			// shows red text and is logged with diff negated, so -50 reports 50. Only BuyItem and
			// RankCost losses are logged.
			if (diff != 0)
			{
				if (diff > 0)
				{
					// 增加金币
					m_CoinHudText.Add( "+" + diff + " gold", Color.green, 1f, 0 );
					
					// 打印金币统计
					if (type == CoinAddType.DropAdd)
					{
						Game.GAGainCoin("常规刷怪掉落", "金币", (int)diff, (int)m_TargetGold);
					}
					else if (type == CoinAddType.Questing)
					{
						Game.GAGainCoin("悬赏奖励", "金币", (int)diff, (int)m_TargetGold);
					}
					else if (type == CoinAddType.Reward)
					{
						Game.GAGainCoin("常规奖励", "金币", (int)diff, (int)m_TargetGold);
					}
					else if (type == CoinAddType.SellItem)
					{
						Game.GAGainCoin("卖出物品", "金币", (int)diff, (int)m_TargetGold);
					}
					else if (type == CoinAddType.CDKReward)
					{
						Game.GAGainCoin("CDK 兑换", "金币", (int)diff, (int)m_TargetGold);
					}
					else if (type == CoinAddType.CowFarm)
					{
						Game.GAGainCoin("奶牛关获得", "金币", (int)diff, (int)m_TargetGold);
					}
					else if (type == CoinAddType.RainBowFarm)
					{
						Game.GAGainCoin("彩虹关获得", "金币", (int)diff, (int)m_TargetGold);
					}
					else if (type == CoinAddType.NewBieReward)
					{
						Game.GAGainCoin("新手指引奖励", "金币", (int)diff, (int)m_TargetGold);
					}
					else if(type == CoinAddType.Skill )
					{
						Game.GAGainCoin("技能获取", "金币", (int)diff, (int)m_TargetGold);
					}
					else if(type == CoinAddType.FightRating)
					{
						Game.GAGainCoin("战斗评分奖励", "金币", (int)diff, (int)m_TargetGold);
					}
					else if (type == CoinAddType.GMReward)
					{
						Game.GAGainCoin("GM 指令获得", "金币", (int)diff, (int)m_TargetGold);
					}
				}
				else
				{
					// 减少金币
					m_CoinHudText.Add( string.Empty + diff + " gold".ToString( ), Color.red, 2f, 0 );
					
					// 打印金币统计
					if (type == CoinAddType.BuyItem)
					{
						Game.GAConsumeCoin("购买物品", "金币", -(int)diff, (int)m_TargetGold);
					}
					else if (type == CoinAddType.RankCost)
					{
						Game.GAConsumeCoin("声望贡献", "金币", -(int)diff, (int)m_TargetGold);
					}
				}
			}
		}

		void dmranks_onMRankDataUpdate( DynamicMilitaryRankManager.UpdateType type, int diff )
		{
			// 军衔提升
			if (type == DynamicMilitaryRankManager.UpdateType.RANK)
			{
				MilitaryRank Mrank = Game.MilitaryRankmgr.GetMilitaryRank(Game.player.m_MilitaryRank);
				m_Rank.spriteName = Mrank.icon;
				m_ActorName.color = Mrank.rcolor;
			}
			
			if (type == DynamicMilitaryRankManager.UpdateType.PRESTIGE)
			{
				// Integer division by 100: a diff of 250 shows "+2", and anything under 100 shows
				// "+0".
				m_PrestigeHudText.Add( "+" + diff/100 + " 威望", Color.green, 1f, 0 );
			}
		}

		void Update( )
		{
			// t is the velocity that SmoothDamp reads and writes; being local, it starts at 0 on
			// each Update.
			float t = 0.0f;

			// 判断是否相等 如果相等便不变化
			if ( Mathf.Abs( m_TargetGold - m_NowGold ) < 3 )
			{
				m_NowGold = m_TargetGold;
			}
			else 
			{
				float nextGold = Mathf.SmoothDamp( m_NowGold, m_TargetGold, ref t, m_SmoothSpeed );
				m_NowGold = m_TargetGold > m_NowGold ? Mathf.CeilToInt( nextGold ) : Mathf.FloorToInt( nextGold );
			}
			m_Gold.text = m_NowGold.ToString( );

			if ( Mathf.Abs( m_TargetCrystal - m_NowCrystal ) < 3 )
			{
				m_NowCrystal = m_TargetCrystal;
			}
			else 
			{
				float nextCrystal = Mathf.SmoothDamp( m_NowCrystal, m_TargetCrystal, ref t, m_SmoothSpeed );
				m_NowCrystal = m_TargetCrystal > m_NowCrystal ? Mathf.CeilToInt( nextCrystal ) : Mathf.FloorToInt( nextCrystal );
			}
			m_Diamond.text = m_NowCrystal.ToString( );
		}

		void OnPlayerInfoUpdate( PlayerManager.UpdateType type, int diff, int param )
		{
			// These types set both counters straight to the player's totals, so no easing happens.
			// Experience gains also pop green HUD text.
			if ( type == PlayerManager.UpdateType.LEVEL ||
				type == PlayerManager.UpdateType.EXP ||
				type == PlayerManager.UpdateType.INIT )
			{
				Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "LevelUp or Exp");
				m_ActorName.text = Game.player.Name;
				MilitaryRank Mrank = Game.MilitaryRankmgr.GetMilitaryRank(Game.player.m_MilitaryRank);
				m_ActorName.color = Mrank.rcolor;
				m_Rank.spriteName = Mrank.icon;
				OnRefreshBar(m_currentTab, m_actorGuid);

				m_Gold.text = Game.player.Coin.ToString();
				m_NowGold = m_TargetGold = (int)Game.player.Coin;
				m_NowCrystal = m_TargetCrystal = (int)Game.player.Diamonds;

				if (type == PlayerManager.UpdateType.EXP && diff != 0)
				{
					// 增加经验
					m_ExpHudText.Add( "+" + diff + " exp", Color.green, 1f, 0 );
				}
			}

			// A VIP change only relabels the VIP text; other update types change nothing.
			if ( type == PlayerManager.UpdateType.VIP )
			{
				m_VipLevel.text = "[b]VIP." + Game.player.VipLevel.ToString( ) + "[-]";
			}
		}

		/// <summary>
		/// 玩家信息点击
		/// </summary>
		public void OnPlayerInfoClicked( )
		{
			// 打开玩家属性界面
			UiManager uiMgr = Global.GetUiManager( );
			// The returned panel is also activated explicitly after opening.
			GameObject thePanel = uiMgr.OpenPanel( UI_NAME.PLAYER_INFO, true );
			thePanel.SetActive( true );
		}
	}
}
