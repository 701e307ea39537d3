/*
 * Runs the town screen. Every frame it toggles the reward and mail red dots from player checks,
 * and each building or menu click opens a panel through the UI manager. Most handlers then fetch
 * the panel's component from the returned object and call a show or tab method on it. Enabling the
 * component starts a town playlist clip through MasterAudio.
 */
using System;
using UnityEngine;

namespace Game
{
    public class TownManager : MonoBehaviour
    {
        private GameObject m_TownDynamic;

        public UISprite m_RewardRedDot;
        public UISprite m_MailRedDot;
        public UISprite m_PowerUpRedDot;

        void Awake()
        {
        }

        void Start()
        {
        }

        /// <summary>
        /// The dots are polled every frame rather than driven by events, so each one follows
        /// RewardCheck and MailCheck within a frame of their result changing.
        /// </summary>
        void Update()
        {
            //红点警报提示
            if (Game.player.RewardCheck())
            {
                m_RewardRedDot.gameObject.SetActive(true);
            }
            else
            {
                m_RewardRedDot.gameObject.SetActive(false);
            }

            if (Game.player.MailCheck())
            {
                m_MailRedDot.gameObject.SetActive(true);
            }
            else
            {
                m_MailRedDot.gameObject.SetActive(false);
            }
        }
        void OnEnable()
        {          
            // Triggers the named playlist clip each time this component is enabled.
            DarkTonic.MasterAudio.MasterAudio.TriggerPlaylistClip("ChengZhen");
        }
        
        void OnDisable()
        {
        }

        public void OnForgeClicked()
        {
            ShowParticle();
            //打开铁匠铺的界面，在那边显示码表和精工神匠，以便给出正确的提示
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.SMITHING_VIEW, true);
            // The panel's component is fetched and shown right after OpenPanel; the same
            // open-then-show pattern follows in most handlers below.
            SmithingView sv = go.GetComponent<SmithingView>();
            sv.Show();
        }

        public void OnPharmcyClicked()
        {
            ShowParticle();
           
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.PHARMACY_VIEW, true);
            PharmacyView pv = go.GetComponent<PharmacyView>();
            pv.Show();
        }

        public void OnPalaceClicked()
        {
            ShowParticle();
            // Only opens the panel; the returned object is not used.
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.PALACE, true);
        }

        public void OnBlackStoreClicked()
        {
            ShowParticle();
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.CRYSTAL_STORE, true);
            CrystalStore cs = go.GetComponent<CrystalStore>();
            cs.OnShow();
        }

        public void OnWhiteStoreClicked()
        {
            ShowParticle();
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.GOLD_STORE, true);
        }

        public void OnQuestBoardClicked()
        {
            ShowParticle();
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.QUESTING_VIEW, true);
        }

        public void OnGatheringClicked()
        {
            ShowParticle();
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.GATHERING_VIEW, true);
        }

        public void OnBankClicked()
        {
            ShowParticle();
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.BANK, true);
            Bank bank = go.GetComponent<Bank>();
            bank.OnShow();
        }

        public void OnMailClicked()
        {
            // Unlike the building handlers above, the menu buttons from here on do not call
            // ShowParticle.
            Global.GetUiManager().OpenPanel(UI_NAME.MAIL_UI, true);
        }
        /// <summary>
        /// The building handlers call this first, but its body is empty, so those calls have no
        /// effect.
        /// </summary>
        private void ShowParticle()
        {
        }

        public void OnHoradricClicked()
        {
            ShowParticle();
            //注：通过城镇里面熟铁打开赫拉迪克的时候，是要自己选择的，所以给第三个和第四个参数
            Horadric hd = Global.GetUiManager().OpenPanel(UI_NAME.HORADRIC_PANEL, true).GetComponent<Horadric>();
            if (hd != null)
            {
                // UInt64.MaxValue and -1 are passed as the first two arguments, together with the
                // equipment-enhance function type.
                hd.OnShow(UInt64.MaxValue, -1, CommonDefine.eFunctionType.eEquipEnhance, true, false);
            }
        }

        public void OnArenaClicked()
        {
            ShowParticle();
            // A tab is selected on the panel right after opening; the Babel, help and charge
            // handlers follow the same pattern.
            Arena arena = Global.GetUiManager().OpenPanel(UI_NAME.ARENA, true).GetComponent<Arena>();
            if (arena != null)
            {
                arena.OnHoursPvpTabClicked();
            }
        }

        public void OnBabelClicked()
        {
            ShowParticle();
            BabelInfo bi = Global.GetUiManager().OpenPanel(UI_NAME.BABEL_INFO, true).GetComponent<BabelInfo>();
            if (bi != null)
            {
                bi.OnFightTabClicked();
            }
        }

        public void OnMonsterPetClicked()
        {
            ShowParticle();
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.MONSTER_PET_INFO, true);
            // The returned object is activated explicitly after opening, as is done for the rank
            // list, option, reward and code-exchange panels.
            go.SetActive(true);
        }

        public void OnRankListClicked()
        {
            ShowParticle();
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.FIGHT_VALUE_RANK_LIST, true);
            go.SetActive(true);
        }

        public void OnCowFarmClicked()
        {
            ShowParticle();
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.COW_FARM_INFO, true);
            // Both farm handlers use the FarmInfo component. Each passes the UI name it opened, so
            // one component can serve either panel.
            FarmInfo fi = go.GetComponent<FarmInfo>();            
            fi.OnShow(UI_NAME.COW_FARM_INFO);
        }

        public void OnRainBowFarmClicked()
        {
            ShowParticle();
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.RAINBOW_FARM_INFO, true);
            FarmInfo fi = go.GetComponent<FarmInfo>();
            fi.OnShow(UI_NAME.RAINBOW_FARM_INFO);
        }

        public void OnOptionClicked()
        {
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.OPTION, true);
            go.SetActive(true);
        }

        public void OnRewardClicked()
        {
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.REWARD, true);
            go.SetActive(true);
        }

        public void OnHelpClicked()
        {
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.HELPINFOLIST, true);
            HelpInfoList hi = go.GetComponent<HelpInfoList>();
            if(hi!= null)
            {
                hi.OnIWantTabClicked();
            }
        }

        public void OnCDKExchangeClicked()
        {
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.CDK_EXCHANGE, true);            
            go.SetActive(true);
        }

        public void OnQuestLogClicked()
        {
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.CAIN_S_BOOK, true);
        }

        public void OnPlayerChargeClicked()
        {
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.CHARGE_STORE, true);
            ChargeStore fi = go.GetComponent<ChargeStore>();         
            fi.OnChargeTabClicked();
        }

        public void OnHandBookClicked()
        {
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.HANDBOOK_PANEL, true);
            LegendPanel fi = go.GetComponent<LegendPanel>();
            if(fi!=null)
            {
                fi.OnShow();
            }
        }

        public void OnDrawClicked()
        {
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.DRAW_PANEL, true);
            DrawPanel dpl = go.GetComponent<DrawPanel>();
            if(dpl!=null)
            {
                dpl.OnShow();
            }
        }

        public void OnNoticeClicked()
        {
            // The notice opens through OpenNotify rather than OpenPanel, with false as the second
            // argument.
            Global.GetUiManager().OpenNotify(UI_NAME.SYSTEM_NOTICE, false);
        }
    }
}
