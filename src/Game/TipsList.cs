/*
 * Fills a grid of tip rows for a battle result or a level-up popup and passes row clicks on to
 * listeners. Each OnShow overload shows the popup, empties the grid, adds rows through
 * AddTipsToList, then calls Reposition. The battle overload stores its win flag in m_isWin, and
 * OnTipsClicked drops clicks while that flag is set. The level overload clears the flag, so its
 * clickable unlock rows reach OnTipsButtonClick subscribers. Each row is a copy of
 * m_ListItemPrefab whose TipsInList component receives the row's choice type and this GameObject.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Game
{
	public class TipsList : MonoBehaviour
	{
		public UIGrid	m_ListGridRoot;

		public GameObject	m_ListItemPrefab;
		/// <summary>
		/// Listeners receive the choice type of the clicked row; only the level-up overload of
		/// OnShow tags rows with types other than eDefault.
		/// </summary>
		public	delegate	void	OnTipsButtonClickHandler(CommonDefine.ChoiceType type);
		public event OnTipsButtonClickHandler OnTipsButtonClick;
		/// <summary>
		/// Every OnShow call writes this flag, and OnTipsClicked reads it.
		/// </summary>
		bool	m_isWin = false;

		// Use this for initialization
		void Start( )
		{
		}

		void Update( ) {}

		void OnDestroy( )
		{
		}

		void  InitData( )
		{
		}

		void  OnEnable( )
		{
		}

		void  OnDisable( )
		{
		}

		public	void	OnCloseClicked( )
		{
			gameObject.SetActive( false );
		}

		/// <summary>
		/// On a win, rows come from player and arena values picked by battle type. On a loss, rows
		/// come only for boss challenges, from the tips of the scene with id sceneid. A
		/// boss-challenge win, an hourly PvP win, or any other mode leaves the grid empty.
		/// </summary>
		public	void	OnShow( Beltefen.BattleType type, bool win , int actorLevel, int sceneid = -1)
		{
			gameObject.SetActive( true );

			// The loop ends only because NGUITools.Destroy takes the child off its parent at once;
			// Unity's Object.Destroy alone keeps it a child until the end of the frame, so
			// childCount would not drop.
			while (m_ListGridRoot.transform.childCount > 0)
			{
				NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
			}
			m_ListGridRoot.transform.DetachChildren();

			// 清空Grid
			List<Transform> childList = m_ListGridRoot.GetChildList( false );
			childList.Clear( );
			string	str = string.Empty;

			m_isWin = win;
			if ( win == true )
			{
				switch ( type )
				{
				case Beltefen.BattleType.BOSS_CHALLENGE:
					break;
				case Beltefen.BattleType.BABEL_FIGHT:
					if( Game.player.m_getbabeltokens > 0 )
					{
						str = "获得勇气勋章:" + Game.player.m_getbabeltokens.ToString();
						AddTipsToList( str, "checked", false, CommonDefine.ChoiceType.eDefault );
					}

					// The next-floor row is added only when m_ClientBabelDifficult is 0; every
					// babel win gets the next-difficulty row.
					if( Game.player.m_ClientBabelDifficult == 0 )
					{
						AddTipsToList( "下一层挑战开启", "checked", false, CommonDefine.ChoiceType.eDefault );
					}
					AddTipsToList( "下一难度挑战开启", "checked", false, CommonDefine.ChoiceType.eDefault );
					break;
				case Beltefen.BattleType.PEOPLE_VS_PEOPLE:
					if( Game.player.m_gethonorvalue > 0 )
					{
						str = "获得荣誉:" + Game.player.m_gethonorvalue.ToString();
						AddTipsToList( str, "checked", false, CommonDefine.ChoiceType.eDefault );
					}

					int lastSegmentNum = Game.arena.Get_LastSegment( );
					int nowSegmentNum = Game.arena.Get_NowSegment( );
					int nowrank = Game.arena.Get_NowRank(); 
					int Ncount = Game.arena.Get_NowStarLevel(); 
					int Lcount = Game.arena.Get_LastStarLevel();
					// The order of these checks picks the message. A last segment of 0 is caught
					// here before the segment-0 test, so only a move from another segment into 0
					// gets the legend text. Whatever is left, including -1 both before and after,
					// reaches the equal-segment branch: star levels 3 before and 5 after give 2
					// stars.
					if( lastSegmentNum == -1 && nowSegmentNum != -1 )
					{
						str = "恭喜您进入竞技榜";
					}
					else if( lastSegmentNum == 0 )
					{
						// The rank is shown plus one, e.g. nowrank 4 displays 5.
						str = "恭喜排名上升至" + (nowrank+1).ToString() ; 
					}
					else if( lastSegmentNum != 0 && nowSegmentNum == 0 )
					{
						str = "恭喜您进入传奇榜,当前排名"+nowrank;
					}
					else if( lastSegmentNum != nowSegmentNum )
					{
						str = "恭喜您进入" + Game.arena.GetRank(nowrank, nowSegmentNum) + "榜";
					}
					else if( lastSegmentNum == nowSegmentNum ) 
					{
						str = "恭喜您获得" + (Ncount - Lcount).ToString() + "星";
					}
					AddTipsToList( str, "checked", false, CommonDefine.ChoiceType.eDefault );

					break;
				case Beltefen.BattleType.HOURS_PEOPLE_VS_PEOPLE:
					break;
				case Beltefen.BattleType.COW_FARM:
					// [00ff00] and [-] are NGUI colour tags, so only the number is drawn green.
					str = "累计击杀:[00ff00]" + Game.player.m_killCount.ToString() + "[-]";
					AddTipsToList( str, "checked", false, CommonDefine.ChoiceType.eDefault );

					str = "获得经验:[00ff00]" + Game.player.m_getExp.ToString() + "[-]";
					AddTipsToList( str, "checked", false, CommonDefine.ChoiceType.eDefault );

					int hardCount = Game.vipmgr.GetAbilityValue(6, Game.player.VipLevel);
					// The limit shown is the VIP ability value plus 2, e.g. a value of 3 gives
					// "m_cow_count/5".
					str = "今日挑战次数:[00ff00]" + Game.player.m_cow_count.ToString( ) + "/" + ( hardCount + 2 ).ToString() + "[-]";
					AddTipsToList( str, "checked", false, CommonDefine.ChoiceType.eDefault );

					// Only the highest mode reached gets a row: level 38 fails the 45 test and
					// adds only the nightmare row, and below 25 no mode row is added.
					if( actorLevel >= 45 )
					{
						AddTipsToList( "地狱挑战模式开启", "checked", false, CommonDefine.ChoiceType.eDefault );
					}
					else if( actorLevel >= 35 )
					{
						AddTipsToList( "噩梦挑战模式开启", "checked", false, CommonDefine.ChoiceType.eDefault );
					}
					else if( actorLevel >= 25 )
					{
						AddTipsToList( "困难挑战模式开启", "checked", false, CommonDefine.ChoiceType.eDefault );
					}
					break;
				case Beltefen.BattleType.RAIN_BOW_FARM:
					str = "累计击杀:[00ff00]" + Game.player.m_killCount.ToString() + "[-]";
					AddTipsToList( str, "checked", false, CommonDefine.ChoiceType.eDefault );

					str = "获得金币:[00ff00]" +Game.player.m_getCoin.ToString() + "[-]";
					AddTipsToList( str, "checked", false, CommonDefine.ChoiceType.eDefault );

					int weekcount = Game.vipmgr.GetAbilityValue(7, Game.player.VipLevel);
					// The limit here is the ability value plus 1, e.g. 2 gives "/3".
					str = "今日挑战次数:[00ff00]" + Game.player.m_rainbow_count.ToString( ) + "/" + ( weekcount + 1 ).ToString() + "[-]";
					AddTipsToList( str, "checked", false, CommonDefine.ChoiceType.eDefault );

					if( actorLevel >= 45 )
					{
						AddTipsToList( "地狱挑战模式开启", "checked", false, CommonDefine.ChoiceType.eDefault );
					}
					else if( actorLevel >= 35 )
					{
						AddTipsToList( "噩梦挑战模式开启", "checked", false, CommonDefine.ChoiceType.eDefault );
					}
					else if( actorLevel >= 25 )
					{
						AddTipsToList( "困难挑战模式开启", "checked", false, CommonDefine.ChoiceType.eDefault );
					}
					break;
				default:
					break;
				}
			}
			else
			{
				if( type == Beltefen.BattleType.BOSS_CHALLENGE )
				{
					Scene theScene = Game.scenemgr.GetScene( sceneid );
					// A null scene adds no rows; otherwise each tip string of the scene becomes
					// one row without a button.
					if( theScene != null )
					{
						for( int i = 0 ; i < theScene.m_Tips.Count ; ++i )
						{
							AddTipsToList( theScene.m_Tips[ i ], "checked", false, CommonDefine.ChoiceType.eDefault );
						}
					}
				}

			}

			// NGUITools.AddChild puts each new row at the local origin, so without this call all
			// rows would overlap.
			m_ListGridRoot.Reposition( );
		}

		/// <summary>
		/// The switch adds clickable rows only for features unlocked at exactly this level, and
		/// each row carries the ChoiceType that listeners will get. The if chain then adds one
		/// non-clickable row for the next unlock ahead.
		/// </summary>
		public	void	OnShow( int actorLevel )
		{
			gameObject.SetActive( true );

			while (m_ListGridRoot.transform.childCount > 0)
			{
				NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
			}
			m_ListGridRoot.transform.DetachChildren();

			// 清空Grid
			List<Transform> childList = m_ListGridRoot.GetChildList( false );
			childList.Clear( );

			m_isWin = false;

			// A level with no case, such as 11, adds nothing here, and case 40 adds nothing
			// either.
			switch ( actorLevel )
			{
			case 10:
				AddTipsToList( "神秘商店解锁！", string.Empty , true, CommonDefine.ChoiceType.eBuySecretEquip );
				break;
			case 14:
				AddTipsToList( "战斗药水解锁！", string.Empty , true, CommonDefine.ChoiceType.ePotionStore );
				break;
			case 18:
				AddTipsToList( "装备强化功能解锁！", string.Empty , true, CommonDefine.ChoiceType.eHoradricEnahce );
				break;
			case 20:
				AddTipsToList( "铁匠铺解锁！", string.Empty , true, CommonDefine.ChoiceType.eIronsmithStore );
				AddTipsToList( "苦力系统解锁！", string.Empty , true, CommonDefine.ChoiceType.eSlave );
				AddTipsToList( "采集系统解锁！", string.Empty , true, CommonDefine.ChoiceType.eGather );
				break;
			case 22:
				AddTipsToList( "悬赏任务解锁！", string.Empty , true, CommonDefine.ChoiceType.eTaskPanel );
				break;
			case 24:
				AddTipsToList( "彩虹关解锁！", string.Empty , true, CommonDefine.ChoiceType.eRainbowFarm );
				break;
			case 26:
				AddTipsToList( "附加药水解锁！", string.Empty , true, CommonDefine.ChoiceType.ePotionStore );
				break;
			case 30:
				AddTipsToList( "宝石镶嵌功能解锁！", string.Empty , true, CommonDefine.ChoiceType.eHoradricEmbed );
				AddTipsToList( "宝石合成功能解锁！", string.Empty , true, CommonDefine.ChoiceType.eHoradricCompose );
				break;
			case 35:
				AddTipsToList( "制药系统解锁！", string.Empty , true, CommonDefine.ChoiceType.ePotionMakeStore );
				break;
			case 40:
				break;
			}


			// The first bound not below actorLevel picks the coming feature. Level 9 gets the
			// level-14 row, level 20 gets the level-22 row after its three unlock rows, and levels
			// above 40 get no row.
			if( actorLevel <= 8 )
			{
				AddTipsToList( "10级即将解锁:神秘商店！", string.Empty , false, CommonDefine.ChoiceType.eDefault );
			}
			else if( actorLevel <= 10 )
			{
				AddTipsToList( "14级即将解锁：战斗药水！", string.Empty , false, CommonDefine.ChoiceType.eDefault );
			}
			else if( actorLevel <= 14 )
			{
				AddTipsToList( "18级即将解锁:装备强化！", string.Empty , false, CommonDefine.ChoiceType.eDefault );
			}
			else if( actorLevel <= 18 )
			{
				AddTipsToList( "20级即将解锁:生产系统！", string.Empty , false, CommonDefine.ChoiceType.eDefault );
			}
			else if( actorLevel <= 20 )
			{
				AddTipsToList( "22级即将解锁:悬赏任务！", string.Empty , false, CommonDefine.ChoiceType.eDefault );
			}
			else if( actorLevel <= 22 )
			{
				AddTipsToList( "24级即将解锁:彩虹关！", string.Empty , false, CommonDefine.ChoiceType.eDefault );
			}
			else if( actorLevel <= 24 )
			{
				AddTipsToList( "26级即将解锁:附加药水！", string.Empty , false, CommonDefine.ChoiceType.eDefault );
			}
			else if( actorLevel <= 26 )
			{
				AddTipsToList( "27级即将解锁:祭坛系统！", string.Empty , false, CommonDefine.ChoiceType.eDefault );
			}
			else if( actorLevel <= 27 )
			{
				AddTipsToList( "30级即将解锁:宝石系统！", string.Empty , false, CommonDefine.ChoiceType.eDefault );
			}
			else if( actorLevel <= 30 )
			{
				AddTipsToList( "35级即将解锁:制药系统！", string.Empty , false, CommonDefine.ChoiceType.eDefault );
			}
			else if( actorLevel <= 35 )
			{
				AddTipsToList( "40级即将解锁:生产天赋，装备打孔！", string.Empty , false, CommonDefine.ChoiceType.eDefault );
			}
			else if( actorLevel <= 40 )
			{
				AddTipsToList( "50级即将解锁:符文系统！", string.Empty , false, CommonDefine.ChoiceType.eDefault );
			}


			m_ListGridRoot.Reposition( );
		}

		/// <summary>
		/// The prefab needs children named Info, Icon and Button that hold the components fetched
		/// here, plus a TipsInList on its root. If any of these is missing, the member access that
		/// follows throws a NullReferenceException.
		/// </summary>
		void  AddTipsToList(string text, string icon, bool ClickAble, CommonDefine.ChoiceType choiceType )
		{
			GameObject item = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
			// The enum name becomes the suffix, e.g. "I_eGather", so rows of the same type share a
			// name.
			item.name = "I_"+choiceType;
			item.transform.FindChild( "Info" ).GetComponent<UILabel>( ).text = text;
			item.transform.FindChild( "Icon" ).GetComponent<UISprite>( ).spriteName = icon;
			if (ClickAble)
			{
				item.transform.FindChild( "Button" ).GetComponent<UISprite>( ).gameObject.SetActive(true);
			}
			else
			{
				item.transform.FindChild( "Button" ).GetComponent<UISprite>( ).gameObject.SetActive(false);
			}
			TipsInList itemInList = item.transform.GetComponent<TipsInList>();
			itemInList.m_choiceType = choiceType;
			itemInList.m_Parent = this.gameObject;
		}

		/// <summary>
		/// The null check covers the case where nothing is subscribed to OnTipsButtonClick.
		/// </summary>
		public	void	OnTipsClicked( CommonDefine.ChoiceType choiceType )
		{
			if(m_isWin)
			{
				return;
			}

			UiManager uiManager = Global.GetUiManager( );
			if (OnTipsButtonClick != null)
			{
				this.OnTipsButtonClick(choiceType);
			}
		}
	}
}
