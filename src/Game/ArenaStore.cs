/*
 * Drives the arena store panel: a tab key picks what is listed, and OnShow loads the arena static
 * market into one of two MarketStaticItemList views and copies the player's honor into the token
 * label. The equipment tab uses m_EquipItemSelector with the profession and step drop-downs, whose
 * handlers store a choice and re-query the list. The glyph-gem and item tabs use
 * m_StaticItemSelector with no filters and hide the drop-down panel. Event handlers are attached
 * in OnEnable and removed in OnDisable, so they only run while the panel is active.
 */
using ProtoBuf;

using Beltefen;



using UnityEngine;



namespace Game

{
    public class ArenaStore : MonoBehaviour

    {      
        public MarketStaticItemList m_StaticItemSelector;
        public MarketStaticItemList m_EquipItemSelector;
        public UIPanel m_DropList;
        public DropDownList m_Profession;
        public DropDownList m_Step;
        public UILabel m_TokenCount;
        public UIToggle m_EquipmentTab;
        public UIToggle m_GlyphGemTab;
        public UIToggle m_ItemTab;

        private MainSceneManager m_MainSceneManager;
        private UiManager m_UIManager;
        /// <summary>
        /// Current tab key; the tab handlers, OnShow and both filters compare against these exact
        /// strings, and the panel starts on the equipment tab.
        /// </summary>
        private string m_CurType = "equip";
        /// <summary>
        /// Filter values kept between calls; InvalidProfession and -1 are what the non-equipment
        /// tabs pass, and what the filters fall back to for unmapped indexes.
        /// </summary>
        private Beltefen.Class m_CurProfession = Beltefen.Class.InvalidProfession;
        private int m_CurStep = -1;

        private void Awake()

        {

            m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();            

            m_UIManager = Global.GetUiManager();  

        }

        // Use this for initialization

        void Start()

        {

        }



        /// <summary>
        /// Each subscription here is removed in OnDisable; one added without its removal would stay
        /// attached to Game.player after the panel is disabled.
        /// </summary>
        void OnEnable()

        {

            Game.player.OnPlayerHonorUpdate += OnArenaTokenUpdate;
            m_Profession.onClickEvent += this.ProfessionFilter;
            m_Step.onClickEvent += this.StepFilter;

        }



        void OnDisable()

        {

            Game.player.OnPlayerHonorUpdate -= OnArenaTokenUpdate;

            m_Profession.onClickEvent -= this.ProfessionFilter;
            m_Step.onClickEvent -= this.StepFilter;

        }



        /// <summary>
        /// Runs on the player's honor update event, so the label follows honor changes while the
        /// panel is enabled.
        /// </summary>
        public void OnArenaTokenUpdate()

        {

            m_TokenCount.text = Game.player.Honor.ToString();

        }



        // Update is called once per frame

        void Update()

        {



        }



        void OnDestroy()

        {



        }



        void InitData()

        {

        }



        /// <summary>
        /// Rebuilds the panel for m_CurType: the active selector is refreshed and the other hidden,
        /// and the drop-down panel shows only on the equipment tab. For equipment the saved
        /// profession and step are passed again, so filters survive tab switches.
        /// </summary>
        public void OnShow()

        {

            // Only syncs the toggle: CheckTab calls the handler for the current tab, whose guard
            // returns at once because the type already matches, so OnShow is not entered again.
            CheckTab();

            if (m_CurType == "equip") {
                m_EquipItemSelector.OnShowStatic(MarketType.e_arena_static_market, m_CurType, m_CurProfession, m_CurStep);
                m_StaticItemSelector.gameObject.SetActive(false);
                m_DropList.gameObject.SetActive(true);
            } else {
                m_StaticItemSelector.OnShowStatic(MarketType.e_arena_static_market, m_CurType, Beltefen.Class.InvalidProfession, -1);
                m_EquipItemSelector.gameObject.SetActive(false);
                m_DropList.gameObject.SetActive(false);
            }
            
            m_TokenCount.text = Game.player.Honor.ToString();

        }



        public void OnCloseClick()

        {

            m_UIManager.ClosePanel(UI_NAME.ARENA_STORE);

        }



        /// <summary>
        /// The early return for the current tab is what keeps CheckTab from recursing through
        /// OnShow; it also skips a reload when the open tab is clicked again.
        /// </summary>
        public void OnEquipTabClicked()

        {

            if (m_CurType == "equip")

                return;

            m_CurType = "equip";

            OnShow();

        }



        public void OnGlyphGemTabClicked()

        {

            if (m_CurType == "glyph_gem")

                return;

            m_CurType = "glyph_gem";

            OnShow();

        }



        public void OnItemTabClicked()

        {

            if (m_CurType == "item")

                return;

            m_CurType = "item";

            OnShow();

        }

        private void CheckTab()

        {
            if (m_CurType == "equip") {
                OnEquipTabClicked();
                m_EquipmentTab.value = true;
            } else if(m_CurType == "glyph_gem") {
                OnGlyphGemTabClicked();
                m_GlyphGemTab.value = true;
            } else if (m_CurType == "item") {
                OnItemTabClicked();
                m_ItemTab.value = true;
            }
        }

        /// <summary>
        /// Maps a profession drop-down index to a class and ignores events from other drop-down
        /// types. Indexes 0 to 3 give Barbarian, Sorceress, Monk and Hunter; any other index falls
        /// back to InvalidProfession.
        /// </summary>
        public void ProfessionFilter(CommonDefine.eDropDownType type, string text, int index)
        {
            if (type != CommonDefine.eDropDownType.e_Profession) {
                return;
            }
            switch (index) {
            case 0:
                m_CurProfession = Beltefen.Class.Barbarian;
                break;
            case 1:
                m_CurProfession = Beltefen.Class.Sorceress;;
                break;
            case 2:
                m_CurProfession = Beltefen.Class.Monk;
                break;
	        case 3:
                m_CurProfession = Beltefen.Class.Hunter;	
		        break;
            default:
                m_CurProfession = Beltefen.Class.InvalidProfession;
                break;
            }
            // Only the equipment list is filtered; on other tabs the choice is stored and applied
            // when OnShow next opens the equipment tab.
            if (m_CurType == "equip") {
                m_EquipItemSelector.OnShowStatic(MarketType.e_arena_static_market, m_CurType, m_CurProfession, m_CurStep);
            }
        }

        /// <summary>
        /// Maps the step index to a step in descending order: index 0 gives 7 and index 4 gives 3,
        /// so index 2 gives 5. Any other index resets the step to -1. The type argument is not
        /// checked.
        /// </summary>
        public void StepFilter(CommonDefine.eDropDownType type, string text, int index)
        {
	        switch (index) {
		        case 0:
                    m_CurStep = 7;
			        break;
		        case 1:
                    m_CurStep = 6;
			        break;
		        case 2:
                    m_CurStep = 5;
			        break;
		        case 3:
                    m_CurStep = 4;
			        break;
		        case 4:
                    m_CurStep = 3;
			        break;
		        default:
                    m_CurStep = -1;
			        break;
	        }
	        if (m_CurType == "equip") {
                m_EquipItemSelector.OnShowStatic(MarketType.e_arena_static_market, m_CurType, m_CurProfession, m_CurStep);
	        }
        }
    }

}
