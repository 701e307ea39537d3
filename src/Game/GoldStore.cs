/*
 * Drives a shop panel that switches between market types and shows either a refreshable random
 * list or a static list. Tab handlers, SetType and store events only change m_curType or set
 * m_IsDirty. Update then calls OnShow once, which toggles the widgets and hands the type to one of
 * the two list components. For random markets OnShow reads refresh counts, times and costs from
 * Game.randomstore, and Update redraws the countdown about once a second. OnEnable subscribes to
 * store and player events and OnDisable removes them, so the panel reacts to them only while
 * enabled.
 */
using UnityEngine;
using Beltefen;
namespace Game
{
	public class GoldStore : MonoBehaviour 
	{		
		public  MarketRandomItemList 	m_RandomItemSelector;
		public  MarketStaticItemList 	m_StaticItemSelector;
		public  UILabel                 m_RefreshCount;
		public  UILabel                 m_RefreshTime;
		public UILabel                  m_RefreshCountTitle;
		public UILabel                  m_RefreshTimeTitle;
		public  UILabel                 m_RefreshCost;
		public  UISprite                m_RefreshBtn;
		public GameObject               m_AddRefreshTimeButton;
		public  UIToggle                m_GambleTab;
		public UIToggle                 m_PotionTab;
		public UIToggle                 m_MaterialTab;
		public UIProgressBar            m_LuckyValueProgressBar;
		public UILabel                  m_LuckyValueLabel;
		public GameObject               m_Particle;
		/// <summary>
		/// Market whose contents are shown. It starts invalid, which keeps Update's countdown idle
		/// until OnEnable picks the gamble market.
		/// </summary>
		private MarketType				m_curType = MarketType.e_market_invalid;
		/// <summary>
		/// Refresh period in seconds for the current random market, copied from Game.randomstore in
		/// OnShow. Static markets set it to 0, which makes Update skip the countdown.
		/// </summary>
		private int						m_RefreshSeconds = 0;
		/// <summary>
		/// Seconds accumulated since the countdown label was last redrawn; reset once it passes 1.
		/// </summary>
		private float                   t=0.0f;
		/// <summary>
		/// Set by anything that changes what should be shown. Update consumes it by calling OnShow
		/// once, so several changes in one frame cost a single redraw.
		/// </summary>
		private bool					m_IsDirty 	= false;
		private MainSceneManager 		m_MainSceneManager;
		private UiManager				m_UIManager;
		/// <summary>
		/// Denominator of the lucky bar: the player's value is divided by it, so 45 gives a bar at
		/// 0.5.
		/// </summary>
		private int                     m_MaxLuckyValue = 90;
		
		void Awake()
		{					
			// Camera.main must exist when this component awakes, or this line throws.
			m_MainSceneManager 	= Camera.main.GetComponent<MainSceneManager>();
			m_UIManager 		= Global.GetUiManager();
		}

		void Start ()
		{	

		}
		
		void OnEnable()
		{
			// Each enable starts on the gamble market with its tab checked and a redraw queued,
			// whatever market was shown before.
			m_curType 				= MarketType.e_gambel_equip_market;
			m_GambleTab.value 		= true;
			m_IsDirty 				= true;
			// Runs after m_curType is set, because the lucky bar only updates while the gamble
			// market is current.
			OnGambleLukeyValueRefresh();
			// Handlers added here must be removed in OnDisable. The removal there uses new
			// delegate instances, which works because delegates compare equal by target and
			// method.
			Game.randomstore.onMarketUpdate	+= new RandomStoreManager.MarketUpdateHandler(OnMarketUpdate);
            Game.randomstore.onMarketRefresh += OnMarketRefresh;
			Game.player.OnPlayerBabelTokenUpdate += new PlayerManager.PlayerBabelTokenUpdateHandler(OnGambleLukeyValueRefresh);
		}
		
		void OnDisable()
		{
			Game.randomstore.onMarketUpdate	-= new RandomStoreManager.MarketUpdateHandler(OnMarketUpdate);
			Game.randomstore.onMarketRefresh -= OnMarketRefresh;
			m_curType = MarketType.e_gambel_equip_market;
			Game.player.OnPlayerBabelTokenUpdate -= new PlayerManager.PlayerBabelTokenUpdateHandler(OnGambleLukeyValueRefresh);
		}
		
		private void OnMarketUpdate( MarketType type )
		{
			// Updates for markets other than the one on screen are ignored; a matching one queues
			// a redraw for the next Update.
			if( m_curType == type )
			{
				 m_IsDirty = true;
			}
		}

        private void OnMarketRefresh(MarketType type, bool isLucky)
        {
            // Only the gamble market has a lucky-refresh effect. The particle object is shown and
            // played on a lucky refresh and hidden on any other.
            if (type == MarketType.e_gambel_equip_market)
            {
                ParticleSystem ps = m_Particle.GetComponent< ParticleSystem>();
                m_Particle.gameObject.SetActive(isLucky);
                if (isLucky)
                   ps.Play(true);
            }
        }
		/// <summary>
		/// Lets other code choose the market. Nothing is drawn until the next Update sees
		/// m_IsDirty.
		/// </summary>
		public void SetType(MarketType type)
		{
			m_curType = type;
			m_IsDirty = true;
		}
		private void CheckTab()
		{
			if( m_curType == MarketType.e_gambel_equip_market )
				{
					OnGambelTabClicked();
					m_GambleTab.value = true;
				}
			else if ( m_curType == MarketType.e_potion_market )
				{
					OnPotionTabClicked();
					m_PotionTab.value = true;
				}
			else if ( m_curType == MarketType.e_material_market )
				{
					OnMaterialTabClicked();
					m_MaterialTab.value = true;
				}
				else
				{
					//消息错误 默认处理~~~
				}
		}

		void Update ()
		{
            if (m_IsDirty)
            {
                OnShow();
                m_IsDirty = false;
			}

            // Static markets leave m_RefreshSeconds at 0, so the countdown below only runs for
            // random markets.
            if (m_RefreshSeconds <= 0)
                return;
	        t+=Time.deltaTime;
            // Redraws the remaining time roughly once per second instead of every frame. Example:
            // period 3600, start time 1000, now 1300 gives lasttime 300 and a label for 3300
            // seconds.
            if (t>1.0f && m_curType != MarketType.e_market_invalid)
	        {
                ulong nowTime = Game.GetNowSeconds();
                // Game.randomstore's per-market arrays are indexed by the integer value of the
                // market type.
                ulong lasttime = nowTime - Game.randomstore.m_StartTime[(int)m_curType];
                
                m_RefreshTime.text = Game.TransformSecondToStr(m_RefreshSeconds-(int)lasttime );
                t=0.0f;
	        }	

		}

		void OnDestroy()
		{
		}
		
		private void InitData()
		{
		}
		
		/// <summary>
		/// Rebuilds the panel for m_curType. Update calls it when the panel is dirty, so event
		/// handlers need not call it directly.
		/// </summary>
		public void OnShow()
		{
            // Gamble, equip and material markets use the random list with refresh controls; every
            // other type falls to the static branch.
            if (m_curType == MarketType.e_gambel_equip_market || m_curType == MarketType.e_equip_market || m_curType == MarketType.e_material_market)
			{
				m_RandomItemSelector.gameObject.SetActive( true );
				m_StaticItemSelector.gameObject.SetActive( false );
				m_RefreshCountTitle.gameObject.SetActive( true );
				m_RefreshCount.gameObject.SetActive( true );
				m_RefreshTimeTitle.gameObject.SetActive( true );
				m_RefreshTime.gameObject.SetActive( true );
				m_RefreshBtn.gameObject.SetActive( true );
                m_AddRefreshTimeButton.gameObject.SetActive( true );
				m_LuckyValueProgressBar.gameObject.SetActive(true);
                // Only equip and gamble markets get a VIP bonus, so the material market's limit
                // stays at the base 10.
                int abilityValue = 0;
                if (m_curType == MarketType.e_equip_market)
                {
                    abilityValue = Game.vipmgr.GetAbilityValue((int)VIPPrivilegeIndex.RANDOM_STORE_EQUIP_REFRESH_COUNT, Game.player.VipLevel);
                }
                else if (m_curType == MarketType.e_gambel_equip_market)
                {
                    abilityValue = Game.vipmgr.GetAbilityValue((int)VIPPrivilegeIndex.GAMBLE_STORE_REFRESH_COUNT, Game.player.VipLevel);
                }

                // The limit is 10 plus the VIP bonus; with a bonus of 5 and three refreshes used,
                // the label reads [3/15]. OnRefresh repeats this calculation, so the two must
                // change together.
                int refreshLimiteCount = 10 + abilityValue;
				int refreshCount = Game.randomstore.m_RefreshCount[(int)m_curType];
                m_RefreshCount.text = "["+refreshCount+"/"+refreshLimiteCount.ToString()+"]";
                m_RefreshSeconds = Game.randomstore.m_RefreshTime[(int)m_curType];
                int perRefreshCost = Game.storemgr.GetRefreshCost(m_curType);
                // Cost doubles with each refresh already used: a base of 20 with 3 refreshes used
                // costs 20 * 2^3 = 160.
                int refreshCost = perRefreshCost * (int)System.Math.Pow(2, refreshCount);
                m_RefreshCost.text = refreshCost.ToString();

                ulong nowTime = Game.GetNowSeconds();
                ulong lasttime = nowTime - Game.randomstore.m_StartTime[(int)m_curType];
                // Same remaining-time calculation that Update repeats each second, so the label is
                // right as soon as the panel redraws.
                m_RefreshTime.text = Game.TransformSecondToStr(m_RefreshSeconds - (int)lasttime);
                m_RandomItemSelector.OnShowDynamic( m_curType );


			}
			else
			{
				m_RandomItemSelector.gameObject.SetActive( false );
				m_StaticItemSelector.gameObject.SetActive( true );
				m_RefreshCountTitle.gameObject.SetActive( false );
				m_RefreshCount.gameObject.SetActive( false );
				m_LuckyValueProgressBar.gameObject.SetActive(false);
                // Zero stops the countdown in Update; the time label shows a fixed message
                // instead.
                m_RefreshSeconds = 0;
                m_RefreshTime.text = "购买不限次数！";
				m_RefreshBtn.gameObject.SetActive( false );
				m_AddRefreshTimeButton.gameObject.SetActive(false);
				// Every static market is shown with the same class group string, an invalid
				// profession and -1, whatever its type.
				m_StaticItemSelector.OnShowStatic( m_curType , "potion" , Class.InvalidProfession, -1 );
			}
			// If an object tagged Cain exists, its new-item message for the shop is cleared on
			// every redraw; a missing object is skipped.
			GameObject cainGO = GameObject.FindGameObjectWithTag("Cain");
			if( cainGO != null)
			{
				 CainSuggestion cain = cainGO.GetComponent< CainSuggestion >();cain.ClearImportantMessage("shop_new_item");	
			}

		}
	
		public void OnCloseClick()
		{
			m_UIManager.ClosePanel(UI_NAME.GOLD_STORE); 
		}

		/// <summary>
		/// Checks the refresh limit locally before sending a request. This method itself changes no
		/// local count or label.
		/// </summary>
		public void OnRefresh()
		{
            int abilityValue = 0;
            if (m_curType == MarketType.e_equip_market)
            {
                abilityValue = Game.vipmgr.GetAbilityValue((int)VIPPrivilegeIndex.RANDOM_STORE_EQUIP_REFRESH_COUNT, Game.player.VipLevel);
            }
            else if (m_curType == MarketType.e_gambel_equip_market)
            {
                abilityValue = Game.vipmgr.GetAbilityValue((int)VIPPrivilegeIndex.GAMBLE_STORE_REFRESH_COUNT, Game.player.VipLevel);
            }

            int refreshLimiteCount = 10 + abilityValue;
			int refreshCount = Game.randomstore.m_RefreshCount[(int)m_curType];
			
			// At or above the limit nothing is sent. The notice text differs for VIP levels below
			// 15 and for 15 and above.
			if(refreshCount >= refreshLimiteCount)
			{	
				if(Game.player.VipLevel<15)
				{
                    Global.GetMainUi().SendNotifyMessage("今日刷新次数已用完，提升vip等级可以增加！");
				}
				else
				{
                    Global.GetMainUi().SendNotifyMessage("今日刷新次数已用完！");
				}
				return;
			}
			
			RefreshRandomStore rrs = new RefreshRandomStore();
			rrs.market_type = this.m_curType;
			Game.network.Send(rrs);
		}
		
		/// <summary>
		/// Shows a notice, opens the charge store panel and switches it to its VIP tab. OpenPanel
		/// must return an object carrying ChargeStore.
		/// </summary>
		public void OnAddRefreshTimeClicked()
		{
			Global.GetMainUi().SendNotifyMessage("提升vip等级可以增加每日刷新次数！");
			GameObject chargeStore = m_UIManager.OpenPanel(UI_NAME.CHARGE_STORE,true);
			ChargeStore cs = chargeStore.GetComponent<ChargeStore>();
			cs.OnVipTabClicked();
		}
		
		public void OnEquipmentTabClicked()
		{
			// Clicking the tab that is already current does nothing, so no redraw is queued.
			if( m_curType == MarketType.e_equip_market )
				return;
			m_curType = MarketType.e_equip_market;
			m_IsDirty = true;
		}

		public void OnPotionTabClicked()
		{
			if( m_curType == MarketType.e_potion_market )
				return;
			m_curType = MarketType.e_potion_market;
			m_IsDirty = true;
		}

		public void OnGambelTabClicked()
		{
			if( m_curType == MarketType.e_gambel_equip_market )
				return;
			
			m_curType = MarketType.e_gambel_equip_market;
			// Called after m_curType changes, because the lucky bar only updates while the gamble
			// market is current.
			OnGambleLukeyValueRefresh();
			m_IsDirty = true;
		}

		public void OnMaterialTabClicked()
		{
			if( m_curType == MarketType.e_material_market )
				return;
			
			m_curType = MarketType.e_material_market;
			
			m_IsDirty = true;
		}

        /// <summary>
        /// Also runs on each player token update while the panel is enabled. It skips when another
        /// market is current or when the bar or label is unassigned. Float division fills the bar,
        /// so 60 of 90 gives about 0.67.
        /// </summary>
        void OnGambleLukeyValueRefresh()
        {
            if (m_curType == MarketType.e_gambel_equip_market
                && m_LuckyValueLabel != null && m_LuckyValueProgressBar != null)
            {
                float value = (float)Game.player.m_gamble_lukey_value;
                int str_value = Game.player.m_gamble_lukey_value;
                m_LuckyValueProgressBar.value = value / m_MaxLuckyValue;
                string str = str_value.ToString() + "/" + m_MaxLuckyValue.ToString();
                m_LuckyValueLabel.text = string.Empty;
            }
        }
	}
}
