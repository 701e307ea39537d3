/*
 * Main draw screen that lists the prices of crystal, gold and friend draws and opens the matching
 * confirmation popup when a draw is clicked. Awake caches the UI manager that the click handlers
 * use to open and close panels. The gold price is recomputed from the player's gold draw count in
 * OnShow and whenever the player manager raises its day-refresh event, which the panel listens to
 * only while enabled.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
    public class DrawPanel : MonoBehaviour
    {
        public UILabel m_CrystalDesc = null;
        public UILabel m_GoldDesc = null;
        public UILabel m_FriendDesc = null;
        public UILabel m_CrystalOneCost = null;
        public UILabel m_CrystalTenCost = null;
        public UILabel m_GoldOneCost = null;
        public UILabel m_FriendOneCost = null;

        //外部组件     
        private MainSceneManager m_MainSceneManager;
        private UiManager m_UIManager;

        // Use this for initialization
        void Awake()
        {
            m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
            m_UIManager = Global.GetUiManager();
        }

        // Use this for initialization
        void Start()
        {
        }


        void OnEnable()
        {
            // The handler is removed again in OnDisable, so a hidden panel gets no refresh calls.
            // Removing it with a new delegate works because delegates to the same method and
            // target compare equal.
            Game.player.onDayRefreshUpdate += new PlayerManager.DayRefreshHandler(this.OnDayRefreshUpdate);
        }

        void OnDisable()
        {
            Game.player.onDayRefreshUpdate -= new PlayerManager.DayRefreshHandler(this.OnDayRefreshUpdate);
        }

        public void OnDayRefreshUpdate()
        {
            // Uses the same formula as OnShow and CommonDrawTips, 2500 times 2 to the power of the
            // gold draw count; a count of 2 gives 10000.
            int cost = 2500 * (int)System.Math.Pow(2, Game.player.m_gold_draw_times);
            m_GoldOneCost.text = cost.ToString();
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

        public void OnShow()
        {
            m_CrystalOneCost.text = 200.ToString();
            m_CrystalTenCost.text = 1800.ToString();

            int cost = 2500 * (int)System.Math.Pow(2, Game.player.m_gold_draw_times);
            m_GoldOneCost.text = cost.ToString();
            m_FriendOneCost.text = 200.ToString();
        }


        public void OnCloseClick()
        {
            m_UIManager.ClosePanel(UI_NAME.DRAW_PANEL);
        }

        public void OnCrystalDrawClick()
        {
            // OpenPanel returns the panel object, and ShowTips has to be called on it afterwards
            // so the popup gets its text.
            GameObject crystalDrawTips = m_UIManager.OpenPanel(UI_NAME.CRYSTAL_DRAW_TIPS, false);
            CrystalDrawTips drawTips = crystalDrawTips.GetComponent<CrystalDrawTips>();
            drawTips.ShowTips();
        }

        public void OnGoldDrawClick()
        {
            GameObject commonDrawTips = m_UIManager.OpenPanel(UI_NAME.COMMON_DRAW_TIPS, false);
            CommonDrawTips drawTips = commonDrawTips.GetComponent<CommonDrawTips>();
            drawTips.ShowTips(DrawType.Gold, false);
        }

        public void OnFriendDrawClick()
        {
            GameObject commonDrawTips = m_UIManager.OpenPanel(UI_NAME.COMMON_DRAW_TIPS, false);
            CommonDrawTips drawTips = commonDrawTips.GetComponent<CommonDrawTips>();
            drawTips.ShowTips(DrawType.Friend, false);
        }
    }

}
