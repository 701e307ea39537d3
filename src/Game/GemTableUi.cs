/*
 * Switches between the gem-type buttons and one GemContent list. Each colour button routes through
 * OnGemClicked, which shows the list, rebuilds it for that type and optional level, and remembers
 * the type. While enabled, the component listens for bag updates and rebuilds the list for the
 * remembered type after a composition.
 */
using UnityEngine;
using Beltefen;
using Game;

namespace Game
{
    public class GemTableUi : MonoBehaviour
    {
        public UILabel[] m_ProcessLable;

        public UISprite[] m_ProcessSprite;

        /// <summary>
        /// Gem的红点
        /// </summary>
        public GameObject[] m_RedDot;

        /// <summary>
        /// 宝石的列表
        /// </summary>
        public GemContent m_ClassContent;

        private bool m_ContentShowed = false;
        private CommonDefine.GemType m_CurGemType;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        /// <summary>
        /// Every enable starts with the list hidden. The handler added here is removed in
        /// OnDisable, so each enable/disable pair keeps exactly one subscription.
        /// </summary>
        void OnEnable()
        {
            m_ClassContent.gameObject.SetActive(false);
            m_ContentShowed = false;
            Game.bag.onBagItemUpdate += onBagUpdate;
        }

        void onBagUpdate(Item item, ItemAddType type)
        {
            // Rebuilds without a level, so no scroll focus is applied. Before any button click,
            // m_CurGemType holds the enum's default value.
            if (type == ItemAddType.COMPOSEED)
            {
                m_ClassContent.SetClassContent(m_CurGemType);
            }
        }

        void OnDisable()
        {
            Game.bag.onBagItemUpdate -= onBagUpdate;
        }

        public void OnGemClicked(CommonDefine.GemType type, int level = -1)
        {
            m_ClassContent.gameObject.SetActive(true);
            m_ContentShowed = true;
            m_CurGemType = type;
            m_ClassContent.SetClassContent(type, level);
        }

        public void OnGemYellowClicked()
        {
            OnGemClicked(CommonDefine.GemType.eGTYellow);
        }

        public void OnGemGreenClicked()
        {
            OnGemClicked(CommonDefine.GemType.eGTGreen);
        }

        public void OnGemPurpelClicked()
        {
            OnGemClicked(CommonDefine.GemType.eGTPurpel);
        }

        public void OnGemRedClicked()
        {
            OnGemClicked(CommonDefine.GemType.eGTRed);
        }

        public void OnGemBlueClicked()
        {
            OnGemClicked(CommonDefine.GemType.eGTBlue);
        }

        /// <summary>
        /// The Other type has no list here; it only shows a notice.
        /// </summary>
        public void OnGemOtherClicked()
        {
            Global.GetMainUi().SendNotifyMessage("暂不开放！");
        }

        /// <summary>
        /// Hides the list without clearing its entries; the next button click rebuilds them.
        /// </summary>
        public void OnBackClicked()
        {
            m_ClassContent.gameObject.SetActive(false);
            m_ContentShowed = false;
        }
    }
}
