/*
 * Runs the Babel store panel in the same way as the arena store, but reads the Babel static market
 * and shows the player's Babel token count. The tab key in m_CurType decides whether OnShow fills
 * the filtered equipment selector or the plain static selector. The profession and step drop-downs
 * change the equipment list only. The token label is set on show and again whenever the player
 * raises its Babel token update event.
 */
using ProtoBuf;

using Beltefen;



using UnityEngine;



namespace Game

{
    public class BabelStore : MonoBehaviour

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
        /// Tab key matched as an exact string by every method below; it starts on "equip".
        /// </summary>
        private string m_CurType = "equip";
        /// <summary>
        /// Saved equipment filters. InvalidProfession and -1 are also the values sent for
        /// non-equipment tabs and the fallbacks for unmapped drop-down indexes.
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
        /// OnDisable removes exactly these three handlers, so events only reach this panel while it
        /// is enabled.
        /// </summary>
        void OnEnable()

        {

            Game.player.OnPlayerBabelTokenUpdate += OnBabelTokenUpdate;
            m_Profession.onClickEvent += this.ProfessionFilter;
            m_Step.onClickEvent += this.StepFilter;

        }



        void OnDisable()

        {

            Game.player.OnPlayerBabelTokenUpdate -= OnBabelTokenUpdate;

            m_Profession.onClickEvent -= this.ProfessionFilter;
            m_Step.onClickEvent -= this.StepFilter;

        }



        /// <summary>
        /// Handler for the player's Babel token event; it keeps the label in step with the token
        /// count.
        /// </summary>
        public void OnBabelTokenUpdate()

        {

            m_TokenCount.text = Game.player.BabelToken.ToString();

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
        /// CheckTab runs first so the toggle matches m_CurType. The equipment tab refreshes the
        /// filtered selector and shows the drop-downs; every other tab refreshes the static
        /// selector unfiltered and hides them.
        /// </summary>
        public void OnShow()
        {
            CheckTab();
            if (m_CurType == "equip") {
                m_EquipItemSelector.OnShowStatic(MarketType.e_babel_static_market, m_CurType, m_CurProfession, m_CurStep);
                m_StaticItemSelector.gameObject.SetActive(false);
                m_DropList.gameObject.SetActive(true);
            } else {
                m_StaticItemSelector.OnShowStatic(MarketType.e_babel_static_market, m_CurType, Beltefen.Class.InvalidProfession, -1);
                m_EquipItemSelector.gameObject.SetActive(false);
                m_DropList.gameObject.SetActive(false);
            }


            m_TokenCount.text = Game.player.BabelToken.ToString();
        }



        public void OnCloseClick()

        {

            m_UIManager.ClosePanel(UI_NAME.BABEL_STORE);

        }



        /// <summary>
        /// Returning when the tab is already current prevents an endless loop, since OnShow calls
        /// CheckTab, which calls this handler.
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
        /// Ignores events whose drop-down type is not e_Profession. Index 0 is Barbarian, 1
        /// Sorceress, 2 Monk, 3 Hunter, and anything else InvalidProfession.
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
            // A profession picked on a non-equipment tab is only saved and takes effect once
            // OnShow opens the equipment tab.
            if (m_CurType == "equip") {
                m_EquipItemSelector.OnShowStatic(MarketType.e_babel_static_market, m_CurType, m_CurProfession, m_CurStep);
            }
        }

        /// <summary>
        /// Step index maps to descending steps, 7 for index 0 down to 3 for index 4; for example
        /// index 3 gives 4. Other indexes give -1. No drop-down type check is made.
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
	        // Re-queries the equipment list with both current filters, so a step change keeps the
	        // chosen profession.
	        if (m_CurType == "equip") {
                m_EquipItemSelector.OnShowStatic(MarketType.e_babel_static_market, m_CurType, m_CurProfession, m_CurStep);
	        }
        }
    }

}
