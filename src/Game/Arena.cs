/*
 * Drives the arena panel, which has four tabs: a ranked challenge list, a timed "hourspvp"
 * opponent list, a top list and a battle log. OnEnable subscribes to arena, formation and player
 * events and sends four server requests. The event handlers only set dirty flags, and Update
 * rebuilds the matching views on the next frame. Tab clicks store a key in m_curTab and set
 * m_IsDirty, and CheckTab then shows and fills one panel. Challenging an opponent checks team
 * size, preloads battle resources and sends the fight request from the preload callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Beltefen;
namespace Game
{
    public class Arena : MonoBehaviour
    {
        /// <summary>
        /// Set by OnInit so the row pools are built once, whichever of OnEnable or Start reaches it
        /// first.
        /// </summary>
        private bool m_bInit = false;

        /// <summary>
        /// These dirty flags are set by the event handlers and cleared by Update after the matching
        /// rebuild, so several notifications in one frame cause only one refresh.
        /// </summary>
        private bool m_TopListDirty = false;

        private bool m_CompetitionDirty = false;

        private bool m_HoursCompetitionDirty = false;

        public GameObject m_HoursPvpListItemPrefab;
        public UIGrid m_HoursPvpListGridRoot;

        public GameObject m_TopListItemPrefab;

        public UIGrid m_TopListGridRoot;

        public GameObject m_LogListItemPrefab;
        public UIGrid m_LogListGridRoot;

        public ArenaFighter[] m_Competitions;

        public ArenaFighter m_Myself;

        public UILabel m_ArenaRemainTimes;

        public UIToggle m_PvpTab;
        public UIToggle m_HoursPvpTab;
        public UIToggle m_RankTab;
        public UIToggle m_ResultTab;

        public UIWidget m_PvpPanel;
        public UIWidget m_HoursPvpPanel;
        public UIWidget m_RankPanel;
        public UIWidget m_ResultPanel;

        //汇海论剑
        public UILabel m_HoursRefreshTime;
        public UILabel m_HoursChallengeTimes;
        public UISprite m_HoursWinSlider;

        /// <summary>
        /// Set by the tab handlers, after which Update calls OnShow, so the panel switch happens on
        /// the next frame rather than inside the click.
        /// </summary>
        private bool m_IsDirty = false;
        /// <summary>
        /// Seconds accumulated since the hourspvp countdown was last decremented; it keeps growing
        /// while another tab is shown.
        /// </summary>
        float t = 0;
        /// <summary>
        /// Key of the shown tab ("pvp", "hourspvp", "rank" or "result"); an empty key means no
        /// panel has been chosen yet.
        /// </summary>
        String m_curTab = String.Empty;

        MainSceneManager m_MainSceneManager = null;
        UiManager m_UIManager = null;
        /// <summary>
        /// The chosen opponent is kept here because the preload callback passed in
        /// OnChallengeClicked takes no arguments.
        /// </summary>
        ulong m_ClientCompetitionGuid;
        int m_ClientCompetitionRank;

        void Awake()
        {
            // Needs a main camera carrying a MainSceneManager; Awake runs before OnEnable, so
            // these cached references are ready there.
            m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
            m_UIManager = Global.GetUiManager();
        }

        void OnEnable()
        {
            if (!m_bInit)
            {
                OnInit();
            }
            // Clearing the key lets the first tab click after reopening pass the same-tab guard in
            // the tab handlers.
            m_curTab = String.Empty;
            m_ArenaRemainTimes.text = Game.player.ArenaChallengeTimes.ToString();

            // Each subscription here has a matching removal in OnDisable, so a closed panel no
            // longer reacts to these events.
            Game.arena.OnPlayerArenaChange += OnPlayerSelfArenaChange;
            Game.formation.onFormationUpdate += this.RefreshCompetition;
            Game.arena.onCompetitionListUpdate += OnCompetitionUpdate;
            Game.arena.onTopListUpdate += OnTopListUpdate;
            Game.player.OnPlayerUpdate += OnPlayerDataUpdate;
            Game.arena.OnHoursCompetitionChange += OnHoursCompetitionUpdate;

            // The replies come back through the events subscribed above, which set the dirty
            // flags.
            RequestSelfArenaCompetition request = new RequestSelfArenaCompetition();
            Game.network.Send(request);

            ArenaOpponentCompetitionRequest request1 = new ArenaOpponentCompetitionRequest();
            Game.network.Send(request1);

            ArenaRequestTopListRequest request2 = new ArenaRequestTopListRequest();
            Game.network.Send(request2);

            ArenaRequestLogRequest request3 = new ArenaRequestLogRequest();
            Game.network.Send(request3);

            // Every panel, and m_Myself, stays hidden until a tab click leads to CheckTab.
            m_PvpPanel.gameObject.SetActive(false);
            m_HoursPvpPanel.gameObject.SetActive(false);
            m_RankPanel.gameObject.SetActive(false);
            m_ResultPanel.gameObject.SetActive(false);
            m_Myself.gameObject.SetActive(false);
        }

        void OnDisable()
        {
            Game.arena.OnPlayerArenaChange -= OnPlayerSelfArenaChange;
            Game.formation.onFormationUpdate -= this.RefreshCompetition;
            Game.arena.onCompetitionListUpdate -= OnCompetitionUpdate;
            Game.arena.onTopListUpdate -= OnTopListUpdate;
            Game.player.OnPlayerUpdate -= OnPlayerDataUpdate;
            Game.arena.OnHoursCompetitionChange -= OnHoursCompetitionUpdate;
        }

        // Use this for initialization
        void Start()
        {
            if (!m_bInit)
            {
                OnInit();
            }
            
        }

        private void OnInit()
        {
            // Fifty top-list rows and ten log rows are created hidden; RefreshTopList and
            // RefreshLogList only fill and show these, so entries beyond those counts are not
            // displayed.
            for (int i = 0; i < 50; i++)
            {
                GameObject top = NGUITools.AddChild(m_TopListGridRoot.gameObject, m_TopListItemPrefab);
                top.SetActive(false);
            }
            for (int i = 0; i < 10; i++)
            {
                GameObject log = NGUITools.AddChild(m_LogListGridRoot.gameObject, m_LogListItemPrefab);
                log.SetActive(false);
            }
            m_bInit = true;
            
        }

        /// <summary>
        /// Hides every panel, then shows and refreshes only the one matching m_curTab; m_Myself is
        /// shown for every tab except "rank". An empty or unknown key leaves everything hidden but
        /// m_Myself.
        /// </summary>
        private void CheckTab()
        {
            m_PvpPanel.gameObject.SetActive(false);
            m_HoursPvpPanel.gameObject.SetActive(false);
            m_RankPanel.gameObject.SetActive(false);
            m_ResultPanel.gameObject.SetActive(false);
            m_Myself.gameObject.SetActive(true);
            if (m_curTab == "pvp")
            {
                // The tab handler returns at once here because m_curTab already equals its key, so
                // m_IsDirty is not set again.
                OnPvpTabClicked();
                m_PvpTab.value = true;
                m_PvpPanel.gameObject.SetActive(true);
                RefreshCompetition();
                OnPlayerSelfArenaChange();
            }
            else if(m_curTab == "hourspvp")
            {
                OnHoursPvpTabClicked();
                m_HoursPvpTab.value = true;
                m_HoursPvpPanel.gameObject.SetActive(true);
                RefreshHoursCompetition();
                OnPlayerSelfArenaChange();
            }
            else if (m_curTab == "rank")
            {
                OnRankTabClicked();
                m_RankTab.value = true;
                m_Myself.gameObject.SetActive(false);
                m_RankPanel.gameObject.SetActive(true);
                RefreshTopList();
            }
            else if (m_curTab == "result")
            {
                OnResultTabClicked();
                m_ResultTab.value = true;
                m_ResultPanel.gameObject.SetActive(true);
                RefreshLogList();
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (m_IsDirty)
            {
                OnShow();
                m_IsDirty = false;
            }

            if (m_TopListDirty)
            {
                RefreshTopList();
                m_TopListDirty = false;
            }

            if (m_CompetitionDirty)
            {
                RefreshCompetition();
                m_CompetitionDirty = false;
            }
            if (m_HoursCompetitionDirty)
            {
                RefreshHoursCompetition();
                m_HoursCompetitionDirty = false;
            }

            // The countdown is cut by the whole accumulated time, at most about once a second and
            // only on the hourspvp tab. Example: after 5 seconds on the rank tab, the first
            // hourspvp frame subtracts about 5 from Game.arena.m_HoursPvpRefreshTime and resets t.
            t += Time.deltaTime;
            if(m_curTab == "hourspvp" && t > 1.0f)
            {
                // The remaining time lives in Game.arena, so this decrement is seen by every other
                // reader of that field.
                Game.arena.m_HoursPvpRefreshTime -= t;
                t = 0;
                m_HoursRefreshTime.text = Game.TransformSecondToStrSimple((int)Game.arena.m_HoursPvpRefreshTime);
            }
        }

        public void Close()
        {
            m_UIManager.ClosePanel(UI_NAME.ARENA);
        }

        void OnTopListUpdate()
        {
            m_TopListDirty = true;
        }

        void OnCompetitionUpdate()
        {
            m_CompetitionDirty = true;
        }

        void OnHoursCompetitionUpdate()
        {
            m_HoursCompetitionDirty = true;
        }

        /// <summary>
        /// Fills the opponent slots in reverse list order. Example: with 3 opponents and 4 slots,
        /// slot 0 shows the last opponent, slot 2 the first, and slot 3 is hidden; opponents beyond
        /// the slot count are not shown.
        /// </summary>
        private void RefreshCompetition()
        {
            List<ArenaPlayer> competitions = Game.arena.GetCompetitionList();
            for (int i = 0; i < m_Competitions.Length; i++)
            {
                if (i < competitions.Count)
                {
                    m_Competitions[i].SetContent(competitions[competitions.Count - i-1],this);
                    m_Competitions[i].gameObject.SetActive(true);
                }
                else
                {
                    m_Competitions[i].gameObject.SetActive(false);
                }
            }
        }

        private void RefreshHoursCompetition()
        {
            m_HoursRefreshTime.text = Game.TransformSecondToStrSimple((int)Game.arena.m_HoursPvpRefreshTime);
            m_HoursChallengeTimes.text = Game.arena.m_HoursPvpChallengetimes.ToString();
            // Example: 3 wins gives a fill of 3/9, about 0.33.
            m_HoursWinSlider.fillAmount = Game.arena.m_HoursWinTimes / 9f;

            
            // The loop ends only because each destroyed child leaves the grid's transform at once;
            // DetachChildren then clears anything still attached.
            while (m_HoursPvpListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_HoursPvpListGridRoot.transform.GetChild(0).gameObject);
            }
            m_HoursPvpListGridRoot.transform.DetachChildren();

            List<Transform> pvpList = m_HoursPvpListGridRoot.GetChildList(false);
            pvpList.Clear();
            // One row per opponent is created from the prefab; the row's own OnClick later uses
            // the guid stored here.
            foreach (HoursOpponentPlayer player in Game.arena.GetHoursCompetitionList())
            {
                GameObject gameObj = NGUITools.AddChild(m_HoursPvpListGridRoot.gameObject,m_HoursPvpListItemPrefab);
                PvPOpponentTeam opponent = gameObj.GetComponent<PvPOpponentTeam>();
                opponent.m_PlayerGuid = player.player_guid;
                opponent.m_PlayerName.text = player.name;
                opponent.m_FightValue.text = player.fight_value.ToString();
                opponent.m_WinLabel.gameObject.SetActive(false);
                opponent.m_Chanllge.gameObject.SetActive(false);
                // A positive win value shows the win mark, otherwise the challenge control.
                if(player.win > 0)
                {
                    opponent.m_WinLabel.gameObject.SetActive(true);
                }
                else
                {
                    opponent.m_Chanllge.gameObject.SetActive(true);
                }

                // Head slots past the opponent's profession list get an empty sprite name rather
                // than being hidden.
                for (int i = 0; i < opponent.m_ActorHead.Length; i ++)
                {
                    if( i < player.actor_profession.Count )
                    {
                        opponent.m_ActorHead[i].spriteName = Game.actors.GetHeadByProfession((Class)player.actor_profession[i]);
                    }
                    else
                    {
                        opponent.m_ActorHead[i].spriteName = String.Empty;
                    }
                }
            }

            m_HoursPvpListGridRoot.Reposition();
        }

        /// <summary>
        /// Walks the pooled children in order, giving the i-th child the i-th top-list entry and
        /// hiding children with no entry.
        /// </summary>
        private void RefreshTopList()
        {
            List<ArenaPlayer> topList = Game.arena.GetTopList();
            List<Transform> childList = m_TopListGridRoot.GetChildList(false);
            int index = 0;
            foreach (Transform child in childList)
            {
                if (index < topList.Count)
                {
                    child.gameObject.SetActive(true);
                    ArenaFighter fighter =child.gameObject.GetComponent<ArenaFighter>();
                    fighter.SetTopContent(topList[index], this);
                    index++;
                }
                else
                    child.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// The same fill-and-hide pass as RefreshTopList over the log pool, followed by a grid
        /// reposition.
        /// </summary>
        private void RefreshLogList()
        {
            
            List<Beltefen.ArenaLog> logList = Game.arena.GetArenaLogList();
            List<Transform> childList = m_LogListGridRoot.GetChildList(false);
            int index = 0;
            foreach(Transform child in childList)
            {
                if (index < logList.Count)
                {
                    child.gameObject.SetActive(true);
                    ArenaLog log = child.gameObject.GetComponent<ArenaLog>();
                    log.SetContent(logList[index]);
                    index++;
                }
                else
                    child.gameObject.SetActive(false);
            }
            m_LogListGridRoot.Reposition();
        }

        /// <summary>
        /// Called by ArenaFighter rows. A team of zero members or more than three only shows a
        /// notice; otherwise resources for a player-versus-player battle are preloaded and
        /// ResourcesFinishedGoArenaFight runs when they are ready.
        /// </summary>
        public void OnChallengeClicked(int rank, ulong guid)
        {

            int curTeamCount = Game.formation.GetCurTeamMemberCount();

            if (curTeamCount <= 0)
            {
                Global.GetMainUi().SendNotifyMessage("至少要有一个队员，点击'阵容调整'进行队员的选择");
                return;
            }
            else if (curTeamCount > 3)
            {
                Global.GetMainUi().SendNotifyMessage("竞技场战队最多三人，点击'阵容调整'进行队员的选择");
                return;
            }

            m_ClientCompetitionGuid = guid;
            m_ClientCompetitionRank = rank;
            Game.scenemgr.PreLoadSceneRelatedResources(BattleType.PEOPLE_VS_PEOPLE,guid,ResourcesFinishedGoArenaFight);
        }
        /// <summary>
        /// Sends the fight request for the stored opponent, closes this panel, switches the main UI
        /// to the battle tab, then starts a level labelled "pvp_" plus the current segment, for
        /// example "pvp_2" for segment 2.
        /// </summary>
        public void ResourcesFinishedGoArenaFight()
        {
            ArenaFightRequest request = new ArenaFightRequest();
            request.competition_guid = m_ClientCompetitionGuid;
            request.competition_rank = m_ClientCompetitionRank;
            Game.network.Send(request);

            Close();

            Global.GetMainUi().SetTab("battle");

            String levelDes = "pvp_" + Game.arena.Get_NowSegment();
            Game.GAStartLevel(levelDes);
        }

        public void OnRefreshClicked()
        {
            ArenaRefreshCompetitionRequest request = new ArenaRefreshCompetitionRequest();
            Game.network.Send(request);
        }

        /// <summary>
        /// Shows a notice, then opens the charge store and switches it to its VIP tab.
        /// </summary>
        public void OnBuyChanceClicked()
        {
            Global.GetMainUi().SendNotifyMessage("提升vip等级可以增加每日刷新次数！");
            GameObject gameObj = Global.GetUiManager().OpenPanel(UI_NAME.CHARGE_STORE,false);
            ChargeStore chargeStroe = gameObj.GetComponent<ChargeStore>();
            chargeStroe.OnVipTabClicked();
        }

        public void OnAdjustFormationClicked()
        {
           GameObject gameObj = m_UIManager.OpenPanel(UI_NAME.FORMATION_SELECTOR, false);
           FormationList formationList = gameObj.GetComponent<FormationList>();
           formationList.SetMode(FormationType.PVP_FIGHT_FORMA);
        }

        /// <summary>
        /// The update type and numbers are ignored; the label is simply re-read from the player
        /// data.
        /// </summary>
        public void OnPlayerDataUpdate(PlayerManager.UpdateType type, int diff, int param)
        {
            m_ArenaRemainTimes.text = Game.player.ArenaChallengeTimes.ToString();
        }

        public void OnPlayerSelfArenaChange()
        {
            // Does nothing while the stored record's name is null, so m_Myself keeps its previous
            // content.
            if (Game.arena.GetMyselfArenaData().name != null)
            {
                m_Myself.SetContent(Game.arena.GetMyselfArenaData(),this,true);
            }
        }

        public void OnShow()
        {
            CheckTab();
        }

        /// <summary>
        /// Clicking the current tab again is ignored; otherwise the key changes and the panel
        /// switch waits for Update.
        /// </summary>
        public void OnPvpTabClicked()
        {
            if (m_curTab == "pvp")
                return;

            m_curTab = "pvp";
            m_IsDirty = true;
        }
        public void OnHoursPvpTabClicked()
        {
            if (m_curTab == "hourspvp")
                return;

            m_curTab = "hourspvp";
            m_IsDirty = true;
        }
        public void OnRankTabClicked()
        {
            if (m_curTab == "rank")
                return;
            m_curTab = "rank";
            m_IsDirty = true;
        }
        public void OnResultTabClicked()
        {
            if (m_curTab == "result")
                return;
            m_curTab = "result";
            m_IsDirty = true;
        }

        public void OnStoreClicked()
        {
            GameObject gameObj = Global.GetUiManager().OpenPanel(UI_NAME.ARENA_STORE,false);
            ArenaStore store = gameObj.GetComponent<ArenaStore>();
            store.OnShow();
        }

        /// <summary>
        /// The three box buttons show honor token tips for 50, 100 and 150.
        /// </summary>
        public void OnBoxReward1Clicked()
        {
            Game.bag.OnShowTokenTips("honor", 50, false);
        }
        public void OnBoxReward2Clicked()
        {
            Game.bag.OnShowTokenTips("honor", 100, false);
        }
        public void OnBoxReward3Clicked()
        {
            Game.bag.OnShowTokenTips("honor", 150, false);
        }

        public void OnPvpRuleInfoClicked()
        {
            GameObject gameObj = Global.GetUiManager().OpenPanel(UI_NAME.RULE_TIPS,false);
            RuleTips ruleTips = gameObj.GetComponent<RuleTips>();
            // The rule tips are only shown when the opened panel carries a RuleTips component.
            if (ruleTips != null)
            {
                ruleTips.OnShow(RuleTips.RuleType.e_PVP_BOARD);
            }
        }
    }
}
