/*
 * Runs a boss-progress tutorial as a table of 19 steps, each pairing a defeated-boss-level
 * threshold with a handler; m_CurrentStep picks the step and m_CurrentDetailStep holds that
 * handler's sub-state. Init builds the table. PostInit subscribes to UI panel, tab, bag, actor and
 * player callbacks that append to one shared event queue, and from then on each unpaused Update
 * runs the current handler once. Handlers advance by polling that queue, the notification messages
 * queued by PushNotifyMessage and shown by HandleNotify, one shared timer and the player's saved
 * newbie flags, and they open dialogues and newbie guides along the way. Reaching a handler's
 * default case reports the next step to the server through SetNextStep, except in the last step,
 * which re-arms itself for the next boss level.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Beltefen;

namespace Game
{
    /// <summary>
    /// Plain class driven from outside: nothing advances unless Update is called. Each call runs at
    /// most one case of one handler, so a flow of N sub-steps needs at least N calls. Several
    /// lookups go through Camera.main, Global and object tags, and they return null or throw while
    /// the main camera or a tagged object is absent.
    /// </summary>
    public class SceneTrigger
    {
        /// <summary>
        /// Signals collected in m_EventQueue by the callback methods and tested by CheckEvent. Only
        /// whether a value is present matters; order and repeat count are ignored. Any clearing
        /// check wipes the whole queue, so an event is noticed only if the sub-step waiting for it
        /// polls before the next clear.
        /// </summary>
        public enum SceneTriggerEvent
        {
            DIALOGUE_END,
            NOTIFY_END,
            NEWBIE_GUIDE_END,
            REWARD_EQUIPMENT,
            GAMBEL_EQUIPMENT,
            SOUL_LEVELUP,
            BATTLE_END,
            BATTLE_START,
            BATTLE_COW_FARM,
            FIGHT_WITH_ANDARIEL,
            BOX_DROP,
            BOX_BUY,
            TRACKVIEW_END,
            DEFEATED_BY_BOSS,
            DEFEATE_BOSS,
            BOX_OPENED,
            CAIN_CLICKED,
            BATTLE_ACTIVED,
            SKILL_NOTIFY_END,
            MODULE_NOTIFY_END,
            ITEM_NOTIFY_END,
            BATTLE_NOTIFY_END,
            LEGEND_GEM_DROP,
            BAG_FULL,
        }

        /// <summary>
        /// One queued notification. name picks the panel HandleNotify opens and decides how the
        /// other fields are read: for BATTEL_RESULT, guid holds the battle type and id an int; for
        /// NOTIFY_PANEL_MODULE, id is a module enum value; for NOTIFY_PANEL_SKILL, id and guid go
        /// to SetSkill; for NOTIFY_PANEL_ITEM, obj holds the items.
        /// </summary>
        public class NotifyMessage
        {
            public UI_NAME name;
            public int id;
            public ulong guid;
            /// <summary>
            /// When not null this must be a List&lt;ItemCountHelper&gt;; both PushNotifyMessage and
            /// HandleNotify cast it to that type without checking.
            /// </summary>
            public System.Object obj;
            public bool condition;
        }

        /// <summary>
        /// Queues a notification for later display; nothing is shown here. A message stays in
        /// m_NotifyMessage until a HandleNotify call whose filter matches it. Within this class,
        /// kinds that no step asks for by name (such as GUIDER_LVUP_TIPS) are reached only by the
        /// wildcard calls made while a step waits below its threshold or in sub-step 101.
        /// </summary>
        public void PushNotifyMessage(UI_NAME name, int id, ulong guid, System.Object obj = null, bool condition = false)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.PROBLEM, "push notify message " + name + " id: " + id + " obj: " + obj);
            if (obj != null)
            {
                // A non-null obj of any other type throws InvalidCastException here, before the
                // message is created, so nothing is queued for that call.
                List<ItemCountHelper> list = (List<ItemCountHelper>)obj;
                foreach (ItemCountHelper item in list)
                {
                    Game.GameLog(Game.DEBUG_LOG_MODULE.PROBLEM, "obj: " + item.guidorconfigid);
                }
            }

            NotifyMessage message = new NotifyMessage();
            message.guid = guid;
            message.id = id;
            message.name = name;
            message.obj = obj;
            message.condition = condition;
            // Appended at the end. Because HandleNotify takes the first match, messages of one
            // kind are shown oldest first.
            m_NotifyMessage.Add(message);
        }

        /// <summary>
        /// Shows one queued message, removes it and returns true, or returns false when nothing
        /// matches. Most step handlers use the true result as the sign that a panel of the wanted
        /// kind is open, and then wait for that panel's close event. Kinds with no display code,
        /// NOTIFY_PANEL_ACTOR and any unlisted name, are still removed and still return true.
        /// </summary>
        public bool HandleNotify(UI_NAME name)
        {
            if (m_NotifyMessage.Count == 0)
            {
                return false;
            }
            NotifyMessage found = null;
            // UI_NAME_MAX acts as a wildcard and takes the oldest message of any kind. E.g. with a
            // queue of [BATTEL_RESULT, NOTIFY_PANEL_ITEM], a call with UI_NAME_MAX shows the
            // battle result, while a call with NOTIFY_PANEL_ITEM skips past it and shows the item.
            if (name == UI_NAME.UI_NAME_MAX)
            {
                found = m_NotifyMessage[0];
            }
            else
            {
                foreach (NotifyMessage n in m_NotifyMessage)
                {
                    if (n.name == name)
                    {
                        found = n;
                        break;
                    }
                }
            }
            if (found != null)
            {
                UiManager ui = Global.GetUiManager();
                switch (found.name)
                {
                    case UI_NAME.NOTIFY_PANEL_MODULE:
                        GameObject ggo = ui.OpenNotify(UI_NAME.NOTIFY_PANEL_MODULE, false);
                        NotifyPanelModule module = ggo.GetComponent<NotifyPanelModule>();
                        // id is reinterpreted as a ModuleOpener.ModuleNameOfGame value, so whoever
                        // pushes a module notice must pass the module enum as id.
                        module.SetModule((ModuleOpener.ModuleNameOfGame)found.id);
                        break;
                    // No panel is opened for this kind, but the message still falls through to the
                    // removal below and counts as handled.
                    case UI_NAME.NOTIFY_PANEL_ACTOR:
                        break;
                    case UI_NAME.NOTIFY_PANEL_ITEM:
                        NotifyPanelItem item = ui.OpenNotify(UI_NAME.NOTIFY_PANEL_ITEM, false).GetComponent<NotifyPanelItem>();
                        // A null obj opens the item panel with nothing set, and so does an empty
                        // list. One item goes through SetItem; two or more go through SetItemList.
                        if (found.obj != null)
                        {
                            List<ItemCountHelper> itemlist = (List<ItemCountHelper>)found.obj;
                            if (itemlist.Count > 1)
                            {
                                item.SetItemList(itemlist);
                            }
                            else if (itemlist.Count == 1)
                            {
                                item.SetItem(itemlist[0]);
                            }
                            // Clear empties the very list object the pusher handed in, since obj
                            // holds a reference, so a caller that kept that list sees it empty
                            // after display.
                            itemlist.Clear();
                        }
                        break;
                    case UI_NAME.NOTIFY_PANEL_SKILL:
                        GameObject gggo = ui.OpenNotify(UI_NAME.NOTIFY_PANEL_SKILL, false);
                        NotifyPanelSkill skill = gggo.GetComponent<NotifyPanelSkill>();
                        skill.SetSkill(found.id, found.guid);
                        break;
                    case UI_NAME.GUIDER_LVUP_TIPS:
                        UiManager um = Global.GetUiManager();
                        // An already open level-up tips panel is reused and only given new info,
                        // rather than a second one being opened.
                        GameObject gameObject = um.GetCurrentOpenedNotify(UI_NAME.GUIDER_LVUP_TIPS);
                        GuiderLevelUpTips gluTips;
                        if (gameObject == null)
                        {
                            gluTips = um.OpenNotify(UI_NAME.GUIDER_LVUP_TIPS, false).GetComponent<GuiderLevelUpTips>();
                        }
                        else
                        {
                            gluTips = gameObject.GetComponent<GuiderLevelUpTips>();
                        }
                        if (gluTips != null)
                        {
                            // Argument order is guid first, then id, whereas SetSkill above takes
                            // id first.
                            gluTips.SetInfo(found.guid, found.id);
                        }
                        break;
                    case UI_NAME.BATTEL_RESULT:
                        BattleResult br = ui.OpenNotify(UI_NAME.BATTEL_RESULT, false).GetComponent<BattleResult>();
                        // For battle results, guid carries the Beltefen.BattleType, and condition
                        // and id are passed through as the remaining result arguments.
                        br.SetResult((Beltefen.BattleType)found.guid, found.condition, (int)found.id);
                        break;
                    default:
                        break;
                }
                // Removed by reference, so only this instance leaves the list even when an
                // identical-looking message is also queued.
                m_NotifyMessage.Remove(found);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set by PostInit. Until then Update returns at once, so no handler runs before the event
        /// subscriptions exist.
        /// </summary>
        private bool m_Initialed = false;
        /// <summary>
        /// Public FIFO of pending notifications, filled by PushNotifyMessage and drained by
        /// HandleNotify.
        /// </summary>
        public List<NotifyMessage> m_NotifyMessage = new List<NotifyMessage>();

        /// <summary>
        /// One timestamp shared by every step. SetTimer overwrites it, so only the most recent wait
        /// has a meaningful start. It begins at 0, so without any SetTimer, CheckTimer(d) is true
        /// as soon as Time.time reaches d.
        /// </summary>
        private float m_TimeOutTimer = 0.0f;
        /// <summary>
        /// True once delay seconds of Time.time have passed since the last SetTimer. E.g. after
        /// SetTimer at 10.0 s, CheckTimer(2.0f) is false at 11.9 s and true from 12.0 s on.
        /// Time.time keeps running while PauseIt is set, so a wait may already have expired when
        /// updating resumes.
        /// </summary>
        private bool CheckTimer(float delay)
        {
            if (Time.time - m_TimeOutTimer >= delay)
            {
                return true;
            }
            return false;
        }
        private void SetTimer()
        {
            m_TimeOutTimer = Time.time;
        }
        // NewbieGuide
        private NewbieGuide m_NewbieGuide = null;
        /// <summary>
        /// Cached after the first successful fetch. While Camera.main is null it returns null and
        /// caches nothing; callers then stay on the same sub-step and retry on the next Update.
        /// </summary>
        private NewbieGuide GetNewbieGuide()
        {
            if (m_NewbieGuide != null)
            {
                return m_NewbieGuide;
            }
            else
            {
                if (Camera.main != null)
                {
                    m_NewbieGuide = Global.GetNewbieGuide();
                    return m_NewbieGuide;
                }
            }
            return null;
        }
        // Cain
        private CainSuggestion m_Cain = null;
        /// <summary>
        /// Cached after the first lookup. FindGameObjectWithTag returns null when no active object
        /// carries the tag, so the object tagged "Cain" must exist at the first call, or
        /// GetComponent on null throws NullReferenceException.
        /// </summary>
        private CainSuggestion GetCain()
        {
            if (m_Cain != null)
            {
                return m_Cain;
            }
            else
            {
                m_Cain = GameObject.FindGameObjectWithTag("Cain").GetComponent<CainSuggestion>();
                return m_Cain;
            }
        }
        // BattleGround
        private BattleGround m_BattleGround = null;
        private BattleGround GetBattleground()
        {
            if (m_BattleGround != null)
            {
                return m_BattleGround;
            }
            else
            {
                m_BattleGround = GameObject.FindGameObjectWithTag("BattleGround").GetComponent<BattleGround>();
                return m_BattleGround;
            }
        }
        // UiManager
        private UiManager m_UiManager = null;
        private UiManager GetUiManager()
        {
            if (m_UiManager != null)
            {
                return m_UiManager;
            }
            else
            {
                if (Camera.main != null)
                {
                    m_UiManager = Global.GetUiManager();
                    m_UiManager.onPanelOpenClose += new UiManager.PanelOpenCloseNotify(m_UiManager_onPanelOpenClose);
                    return m_UiManager;
                }
            }
            return null;
        }
        // Dialogue
        private DialogueUI m_Dialogue = null;
        /// <summary>
        /// Not cached: every call asks the UiManager to open the dialogue notify again and
        /// overwrites m_Dialogue with its DialogueUI. It returns null while there is no main
        /// camera.
        /// </summary>
        private DialogueUI GetDialogue()
        {
            if (Camera.main != null)
            {
                m_Dialogue = Global.GetUiManager().OpenNotify(UI_NAME.DIALOGUE, false).GetComponent<DialogueUI>();
                return m_Dialogue;
            }
            return null;
        }

        // Notify
        private QuestNotify m_Notify = null;

        // MainsceneManager
        private MainSceneManager m_MainsceneManager = null;
        private MainSceneManager GetMainSceneManager()
        {
            if (m_MainsceneManager != null)
            {
                return m_MainsceneManager;
            }
            else if (Camera.main != null)
            {
                return Camera.main.GetComponent<MainSceneManager>();
            }
            return null;
        }

        private TrackView m_TrackView = null;
        private TrackView GetTrackView()
        {
            if (m_TrackView != null)
            {
                return m_TrackView;
            }
            else
            {
                BattleGround bt = GetBattleground();
                if ( bt!= null)
                {
                    m_TrackView = bt.GetComponent<TrackView>();
                    m_TrackView.onTrackViewEnd += new TrackView.TrackViewEndNotify(t_onTrackViewEnd);
                }
                else
                {
                    return null;
                }
                return m_TrackView;
            }
        }

        void t_onTrackViewEnd()
        {
            m_EventQueue.Add(SceneTriggerEvent.TRACKVIEW_END);
        }

        /// <summary>
        /// Starts dialogue dialogueId and links its end to DIALOGUE_END. Callers advance their
        /// sub-step whether or not a dialogue opened, and their next sub-step waits for
        /// DIALOGUE_END.
        /// </summary>
        private void ShowDialogue(int dialogueId)
        {
            DialogueUI du = GetDialogue();
            if (du != null)
            {
                du.ShowUI(dialogueId);
                // The handler is attached to whichever DialogueUI GetDialogue returned on this
                // call, so the DIALOGUE_END that follows comes from that instance.
                du.OnPlayEnd += new DialogueUI.PlayEndNotifyer(dialogue_OnPlayEnd);
            }
        }

        /// <summary>
        /// Only closings count; opening a panel adds nothing. Each of the five watched panels maps
        /// to its own end event, which the step handlers wait on after HandleNotify has opened that
        /// panel.
        /// </summary>
        void m_UiManager_onPanelOpenClose(bool isOpen, UI_NAME panelName)
        {
            if (!isOpen && panelName == UI_NAME.QUEST_NOTIFY)
            {
                m_EventQueue.Add(SceneTriggerEvent.NOTIFY_END);
            }
            if (!isOpen && panelName == UI_NAME.NOTIFY_PANEL_SKILL)
            {
                m_EventQueue.Add(SceneTriggerEvent.SKILL_NOTIFY_END);
            }
            if (!isOpen && panelName == UI_NAME.NOTIFY_PANEL_MODULE)
            {
                m_EventQueue.Add(SceneTriggerEvent.MODULE_NOTIFY_END);
            }
            if (!isOpen && panelName == UI_NAME.NOTIFY_PANEL_ITEM)
            {
                m_EventQueue.Add(SceneTriggerEvent.ITEM_NOTIFY_END);
            }
            if (!isOpen && panelName == UI_NAME.BATTEL_RESULT)
            {
                m_EventQueue.Add(SceneTriggerEvent.BATTLE_NOTIFY_END);
            }
        }

        /// <summary>
        /// Raised by every DialogueUI this class subscribed to in ShowDialogue, so any dialogue end
        /// satisfies whichever sub-step is waiting.
        /// </summary>
        void dialogue_OnPlayEnd()
        {
            m_EventQueue.Add(SceneTriggerEvent.DIALOGUE_END);
        }

        /// <summary>
        /// Remembers the guid of the latest item of config type "glyph_gem" that the bag reports.
        /// ProcessLegendGem later hands it to the newbie guide as the embed target. The add type is
        /// ignored.
        /// </summary>
        void bag_onBagItemUpdate(Item item, ItemAddType type)
        {
            if (item.data.type == "glyph_gem")
            {
                m_DropedItemGuid = item.guid;
                m_EventQueue.Add(SceneTriggerEvent.LEGEND_GEM_DROP);
            }
        }

        /// <summary>
        /// Unordered bag of recent events; CheckEvent tests membership and may wipe it.
        /// </summary>
        private List<SceneTriggerEvent> m_EventQueue = new List<SceneTriggerEvent>();
        /// <summary>
        /// Reports whether ee is queued. With clearQueue true, the whole queue is emptied
        /// afterwards whether or not ee was found, so within one handler every non-clearing check
        /// must run before the clearing one. E.g. the item-notice wait checks ITEM_NOTIFY_END with
        /// false and then BAG_FULL with true; in the other order, the clear would lose
        /// ITEM_NOTIFY_END before it was tested.
        /// </summary>
        private bool CheckEvent(SceneTriggerEvent ee, bool clearQueue = true)
        {
            bool found = false;
            foreach (SceneTriggerEvent e in m_EventQueue)
            {
                if (e == ee)
                {
                    found = true;
                    break;
                }
            }
            // Runs on every call with clearQueue true, not just on a hit, so a sub-step polling
            // this way drops every other event on each Update while it waits.
            if (clearQueue)
            {
                m_EventQueue.Clear();
            }
            return found;
        }

        /// <summary>
        /// Empties the queue. StartCommon calls it when a step's threshold is met, so events left
        /// from earlier play cannot satisfy the new step's waits.
        /// </summary>
        private void ClearEvent()
        {
            m_EventQueue.Clear();
        }

        /// <summary>
        /// Wires the callbacks and enables Update. It needs Global's UiManager and MainUi, a
        /// MainSceneManager on Camera.main, and Game.bag, Game.actors and Game.player. Each call
        /// adds another set of handlers, which doubles the queued events; CheckEvent only tests
        /// presence, so duplicates change no decision.
        /// </summary>
        public void PostInit()
        {
            m_UiManager = Global.GetUiManager();
            m_UiManager.onPanelOpenClose += new UiManager.PanelOpenCloseNotify(m_UiManager_onPanelOpenClose);

            // Throws NullReferenceException when no camera is tagged as main. m_Initialed then
            // stays false and Update stays inert, although the panel handler above is already
            // attached.
            m_MainsceneManager = Camera.main.GetComponent<MainSceneManager>();
            Global.GetMainUi().onTabSwitch += new MainUi.TabSwitchNotify(m_MainsceneManager_onTabSwitch);

            Game.bag.onBagItemUpdate += new BagManager.BagItemUpdateHandler(bag_onBagItemUpdate);
            Game.actors.OnActorItemAction += new ActorManager.ActorItemActionHandler(actors_OnActorItemAction);
            Game.player.OnOperationResult += new PlayerManager.OperationResultHandler(player_OnOperationResult);

            m_Initialed = true;
            ChooseStep();
        }

        /// <summary>
        /// Only E_BAG_FULL becomes an event; the operation types are ignored. Step handlers read
        /// BAG_FULL while they wait for an item notice to close, and then abandon the rest of the
        /// step.
        /// </summary>
        void player_OnOperationResult(Result r, LogicOpType lt, ItemOpType iot)
        {
            if (r == Result.E_BAG_FULL)
            {
                m_EventQueue.Add(SceneTriggerEvent.BAG_FULL);
            }
        }

        /// <summary>
        /// Switching to the "battle" tab queues BATTLE_ACTIVED. Sub-step 101 accepts it as the
        /// signal to resume a step whose boss was beaten while another tab was showing.
        /// </summary>
        void m_MainsceneManager_onTabSwitch(string oldTab, string newTab)
        {
            if (newTab == "battle")
            {
                m_EventQueue.Add(SceneTriggerEvent.BATTLE_ACTIVED);
            }
        }

        /// <summary>
        /// Looks up the item config by cfgindex and queues BOX_OPENED when its type is "box". A
        /// config that is not found (null data) is ignored, and so is the actor guid.
        /// </summary>
        void actors_OnActorItemAction(ulong guid, int cfgindex)
        {
            ItemData data = Game.itemmgr.GetItemData(cfgindex);
            if (data != null)
            {
                if (data.type == "box")
                {
                    m_EventQueue.Add(SceneTriggerEvent.BOX_OPENED);
                }
            }
        }

        private void ChooseStep()
        {
        }

        /// <summary>
        /// Builds the step table. It neither sets m_Initialed nor resets m_CurrentStep or
        /// m_CurrentDetailStep. Calling it again replaces any threshold changed by TriggerStep or
        /// ProcessCommon with the values below.
        /// </summary>
        public void Init()
        {
            // 19 must match the m_TriggerData length and the bound checked in UpdateHandler.
            for (int i = 0; i < 19; ++i)
            {
                m_TriggerData[i] = new SceneTriggerQuestData();
                m_TriggerData[i].id = i;
                m_TriggerData[i].sceneId = -1;
            }
            m_NewbieGuide = null;
            m_Dialogue = null;
            m_Notify = null;
            
            // Step 0 keeps -1 because ProcessNew never consults a boss threshold.
            m_TriggerData[0].sceneId = -1;
            m_TriggerData[0].processHandler = ProcessNew;

            // Each sceneId is the defeated-boss level at which its step starts: StartCommon acts
            // once HasDefeatedBossLevel reaches it. E.g. step 4 (ProcessEnhance) waits for level
            // 6, and step 9 (ProcessLegendGem) for level 17. Thresholds rise with the index (-1,
            // 1, 2, 3, 6 … 69, 70), so the steps follow boss order.
            m_TriggerData[1].sceneId = 1;
            m_TriggerData[1].processHandler = ProcessEquipmentDrop;

            m_TriggerData[2].sceneId = 2;
            m_TriggerData[2].processHandler = ProcessEquipmentDrop2;

            m_TriggerData[3].sceneId = 3;
            m_TriggerData[3].processHandler = ProcessNewSkill;

            m_TriggerData[4].sceneId = 6;
            m_TriggerData[4].processHandler = ProcessEnhance;

            m_TriggerData[5].sceneId = 9;
            m_TriggerData[5].processHandler = ProcessAoeSkill;

            m_TriggerData[6].sceneId = 11;
            m_TriggerData[6].processHandler = ProcessRmb;

            m_TriggerData[7].sceneId = 13;
            m_TriggerData[7].processHandler = ProcessSmelt;

            m_TriggerData[8].sceneId = 15;
            m_TriggerData[8].processHandler = ProcessGamble;

            m_TriggerData[9].sceneId = 17;
            m_TriggerData[9].processHandler = ProcessLegendGem;

            m_TriggerData[10].sceneId = 19;
            m_TriggerData[10].processHandler = ProcessNewHero;

            m_TriggerData[11].sceneId = 21;
            m_TriggerData[11].processHandler = ProcessColosseum;

            m_TriggerData[12].sceneId = 27;
            m_TriggerData[12].processHandler = ProcessLegendGemLevel;

            m_TriggerData[13].sceneId = 32;
            m_TriggerData[13].processHandler = ProcessCowfarm;

            m_TriggerData[14].sceneId = 39;
            m_TriggerData[14].processHandler = ProcessBuyLegendGem;

            m_TriggerData[15].sceneId = 49;
            m_TriggerData[15].processHandler = ProcessNewHero2;

            m_TriggerData[16].sceneId = 59;
            m_TriggerData[16].processHandler = ProcessRainBow;

            m_TriggerData[17].sceneId = 69;
            m_TriggerData[17].processHandler = ProcessNewHero3;

            m_TriggerData[18].sceneId = 70;
            m_TriggerData[18].processHandler = ProcessCommon;
        }

        /// <summary>
        /// Moves to the next table entry and tells the server in a MainThreadQuest. The new handler
        /// first runs on the next Update. ProcessNew and every step through ProcessNewHero3 call
        /// this from their default case; ProcessCommon never does, so this path never takes the
        /// step past 18.
        /// </summary>
        void SetNextStep()
        {
            m_CurrentStep = m_CurrentStep + 1;
            Beltefen.MainThreadQuest quest = new MainThreadQuest();
            // The new value is sent, after the increment; e.g. leaving step 3 sends 4.
            quest.step = (int)m_CurrentStep;
            quest.reward_index = -1;
            Game.network.Send(quest);
        }

        private bool m_Paused = false;
        /// <summary>
        /// While paused, Update returns early and no handler runs. The callbacks keep filling the
        /// event queue, though, and Time.time keeps moving.
        /// </summary>
        public void PauseIt(bool paused)
        {
            m_Paused = paused;
        }

        /// <summary>
        /// Jumps to a step and arms it for the next boss win: sceneId becomes
        /// HasDefeatedBossLevel+1 and the sub-step resets. E.g. at level 25, TriggerStep(12) sets
        /// sceneId 26; StartCommon then only shows queued notices until boss 26 falls, and then
        /// runs the step. step must be 0..18 or the array index throws, and unlike SetNextStep
        /// nothing is sent to the server.
        /// </summary>
        public void TriggerStep(int step)
        {
            m_TriggerData[step].sceneId = Game.player.HasDefeatedBossLevel+1;
            m_CurrentStep = (SceneTriggerStep)(step);
            m_CurrentDetailStep = 0;
        }

        /// <summary>
        /// Entry point to call repeatedly. It does nothing before PostInit or while paused.
        /// </summary>
        public void Update()
        {
            if (!m_Initialed)
            {
                return;
            }
            if (m_Paused)
			{
				return;
			}
            UpdateHandler();
        }

        /// <summary>
        /// Runs the current step's handler once.
        /// </summary>
        void UpdateHandler()
        {
            // Any m_CurrentStep outside the table is ignored, so the handlers idle until the step
            // is moved into range.
            if ((int)m_CurrentStep < 0 || (int)m_CurrentStep >= 19)
            {
                return;
            }
            int step = (int)m_CurrentStep;
            if ( m_TriggerData[step].processHandler != null )
            {
                // An exception is logged and swallowed. m_CurrentDetailStep keeps whatever value
                // it had when the throw happened, so the same case usually runs again on the next
                // Update and may throw again.
                try
                {
                    m_TriggerData[step].processHandler();
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
            }
        }

        /// <summary>
        /// Index into m_TriggerData, stored as SceneTriggerStep and cast to int where used.
        /// SetNextStep and TriggerStep change it, and it is public, so other code may too.
        /// </summary>
        public SceneTriggerStep m_CurrentStep = SceneTriggerStep.MAX_STEP;
        public delegate bool SceneTriggerChecker();
        /// <summary>
        /// Signature of step handlers: no arguments and no result; all progress lives in
        /// m_CurrentDetailStep.
        /// </summary>
        public delegate void SceneTriggerHandler();

        /// <summary>
        /// One table row: id is its index, sceneId its boss threshold and processHandler the
        /// per-Update handler.
        /// </summary>
        public class SceneTriggerQuestData
        {
            public int id;
            public int sceneId;
            public SceneTriggerHandler processHandler = null;
            public SceneTriggerChecker checkHandler = null;
        }
        
        /// <summary>
        /// Fixed at 19 entries and filled by Init. UpdateHandler reads entries without a null check
        /// and outside its try, so Init must run before the first Update after PostInit.
        /// </summary>
        private SceneTriggerQuestData[] m_TriggerData = new SceneTriggerQuestData[19];
        private List<SceneTriggerHandler> m_PlaybackList = new List<SceneTriggerHandler>();
        private void PauseNewbie(bool pause)
        {
            NewbieGuide newbie = GetNewbieGuide();
            if (newbie != null)
            {
                newbie.PauseIt(pause);
            }
        }
        /// <summary>
        /// Calls TransparentMask on the Mask of the object tagged "NewbieMask". If either the
        /// object or the component is missing, it silently does nothing.
        /// </summary>
        private void LockUi(bool lockLock)
        {
            GameObject go = GameObject.FindGameObjectWithTag("NewbieMask");
            if (go == null)
            {
                return;
            }
            Mask newbieMask = go.GetComponent<Mask>();
            if (newbieMask == null)
            {
                return;
            }
            newbieMask.TransparentMask(lockLock);
        }

        /// <summary>
        /// Shared sub-step 0 of every boss step. step is the table index whose sceneId is compared
        /// with HasDefeatedBossLevel. next is the sub-step used when exactly that boss was just
        /// beaten with the battle tab showing, and skipTo is used when the player is already past
        /// it.
        /// </summary>
        private void StartCommon(int step, int next, int skipTo)
        {
            if (Game.player.HasDefeatedBossLevel >= m_TriggerData[step].sceneId)
            {
                // Clears only once the threshold is reached. Events gathered while waiting below
                // it, such as older BATTLE_NOTIFY_END, therefore cannot satisfy this step's later
                // checks.
                ClearEvent();
                if (Game.player.HasDefeatedBossLevel == m_TriggerData[step].sceneId)
                {
                    // The full flow from next starts only on an exact level match with the
                    // "battle" tab open. Otherwise the step parks in 101, and a Cain message that
                    // includes the scene's short id is pushed with CainsCallBack attached.
                    if (Global.GetMainUi().GetTab() == "battle")
                    {
                        m_CurrentDetailStep = next;
                    }
                    else
                    {
                        m_CurrentDetailStep = 101;
                        GetCain().PushMessageCallback("战胜了" + Game.scenemgr.GetShorIdBySceneId(m_TriggerData[step].sceneId) + "的Boss，点击这里继续！", "scene_trigger", CainsCallBack);
                    }
                }
                else
                {
                    // Past the threshold (e.g. level 20 against 17), the battle-result part is
                    // skipped. 999 falls into default and ends the step, while 5 or 7 start at the
                    // step's dialogue or guide; in ProcessCommon, 5 has no case and also lands in
                    // default.
                    m_CurrentDetailStep = skipTo;
                }
            }
            else
            {
                // Below the threshold, each Update shows at most one queued notice of any kind, so
                // notices pushed before the boss falls still appear.
                HandleNotify(UI_NAME.UI_NAME_MAX);
            }
        }

        /// <summary>
        /// Queues CAIN_CLICKED for sub-step 101 to pick up.
        /// </summary>
        void CainsCallBack()
        {
            m_EventQueue.Add(SceneTriggerEvent.CAIN_CLICKED);
        }

        /// <summary>
        /// First-run step. It does not wait for a boss; it follows the player's saved newbie
        /// content flags. With no actor, it runs the first-actor guide, then waits for flag 0. With
        /// flag 1 but not 20, it resumes at the dialogue. With both flags, it finishes through
        /// 99, which falls into the default case. Otherwise it starts the on-hook guide.
        /// </summary>
        void ProcessNew()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    // E.g. ActorCount 2 with flag 1 set and flag 20 unset resumes at 4; ActorCount
                    // 0 ignores both flags.
                    if (Game.player.ActorCount > 0)
                    {
                        if (Game.player.CheckNewbieContent(1) == true)
                        {
                            if (Game.player.CheckNewbieContent(20) == true)
                            {
                                m_CurrentDetailStep = 99;
                                break;
                            }
                            else
                            {
                                // Resumes at the dialogue, which is opened before its
                                // DIALOGUE_END is awaited.
                                m_CurrentDetailStep = 4;
                                break;
                            }
                        }
                        else
                        {
                            // Actor present but flag 1 unset: the first-actor guide and its flag-0
                            // wait are skipped, and the step resumes at the on-hook guide.
                            m_CurrentDetailStep = 2;
                        }
                    }
                    else
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            // Called in the order ClearTriggerGuide then TriggerGuide. When
                            // GetNewbieGuide returns null, neither happens and sub-step 0 repeats
                            // on the next Update.
                            newbie.ClearTriggerGuide(NewbieGuideContent.GUIDE_FIRST_ACTOR);
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_FIRST_ACTOR);
                            m_CurrentDetailStep++;
                        }
                        break;
                    }
                    break;
                // Polls flag 0 on every Update with no timeout; nothing in this class sets that
                // flag.
                case 1:
                    if (Game.player.CheckNewbieContent(0) == true)
                    {
                        m_CurrentDetailStep++;
                        break;
                    }
                    break;
                // Reached from 1, or directly from 0 when an actor exists; the step stays here
                // while no NewbieGuide is available.
                case 2:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_START_ON_HOOK);
                            m_CurrentDetailStep = 3;
                        }
                    }
                    break;
				// Waits for flag 1, the same flag that sub-step 0 tests when deciding to resume at
				// 4.
				case 3:
                    if (Game.player.CheckNewbieContent(1) == true)
                    {
                        m_CurrentDetailStep++;
                        break;
                    }
                    break;
                case 4:
                    ShowDialogue(5);
                    m_CurrentDetailStep++;
                    break;
                case 5:
                    // Clearing check: any other event queued while the dialogue plays is dropped
                    // on each poll.
                    if (CheckEvent(SceneTriggerEvent.DIALOGUE_END, true) == true)
                    {
                        m_CurrentDetailStep++;
                        break;
                    }
                    break;
                // Second on-hook guide, given only after the dialogue has ended.
                case 6:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_START_ON_HOOK2);
                            m_CurrentDetailStep++;
                        }
                    }
                    break;
                case 7:
                    // Flag 20 completes the step. 8 has no case label, so the next Update runs
                    // default.
                    if (Game.player.CheckNewbieContent(20) == true)
                    {
                        m_CurrentDetailStep++;
                        break;
                    }
                    break;
                // Handles 8 and 99 alike: it reports the next step and resets the sub-step, so the
                // next handler starts at 0.
                default:
                    SetNextStep();
                    m_CurrentDetailStep = 0;
                    break;
            }
        }

        /// <summary>
        /// Step 1 (threshold 1). Sub-steps 1–4 form the battle-aftermath sequence that most later
        /// steps repeat: show the queued battle result, wait for its close, give an item notice up
        /// to 2 s to appear, then wait for that close. Sub-step 5 then chooses between the
        /// equipment guide, the box guide in 201–203 and a closing dialogue, depending on bag
        /// contents.
        /// </summary>
        void ProcessEquipmentDrop()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    // skipTo 999 means a player who has already beaten boss 2 or higher skips this
                    // step entirely.
                    StartCommon(1, 1, 999);
                    break;
                case 1:
                    // Polls until a BATTEL_RESULT message has been pushed; there is no timeout
                    // here.
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    // Checked without clearing, so events queued meanwhile, such as BAG_FULL, stay
                    // in the queue for sub-step 4.
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        // Starts the 2 s window for sub-step 3 at the moment the result panel
                        // closed.
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    // Both tests run on the same Update. If an item notice is shown just as the 2
                    // s run out, the timeout wins and the step moves to 5 without waiting for that
                    // panel to close. With no item notice queued, the step moves on 2 s after the
                    // result panel closed.
                    if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    break;
                case 4:
                    // Non-clearing first so that ITEM_NOTIFY_END survives until the clearing
                    // BAG_FULL check below.
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    // BAG_FULL wins over a same-Update close: 999 reaches default, whose
                    // SetNextStep skips the equipment advice. The clearing check runs on every
                    // poll, so only a BAG_FULL queued since the previous poll, or since
                    // StartCommon's clear for the first poll, is seen.
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                case 5:
                    // Decided once per visit. Better equipment in the bag for FindActor(0) leads
                    // to dialogue 403 and the equipment guide. Otherwise any box in the bag leads
                    // to 403 and the box guide. Otherwise dialogue 415 plays and the step ends at
                    // once.
                    if (Game.actors.FindActor(0).ActorHasBetterEquipmentInBag(EquipmentSlot.EQUIPMENT_INVALID) == true)
                    {
                        ShowDialogue(403);
                        m_CurrentDetailStep++;
                    }
                    else if (Game.bag.GetAllBox().Count > 0)
                    {
                        ShowDialogue(403);
                        m_CurrentDetailStep = 201;
                    }
                    else
                    {
                        ShowDialogue(415);
                        // 999 reaches default on the next Update without waiting for dialogue 415
                        // to end; its DIALOGUE_END is wiped at the latest by the next step's
                        // StartCommon clear.
                        m_CurrentDetailStep = 999;
                    }
                    break;
                case 6:
                    // Clearing wait for the end of dialogue 403.
                    if (CheckEvent(SceneTriggerEvent.DIALOGUE_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 7:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            // Equipment guide, started only once a NewbieGuide is available.
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_FIRST_EQUIPMENT);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 8:
                    // Flag 3 marks this guide done; there is no timeout.
                    if (Game.player.CheckNewbieContent(3) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                // Catches 9 and 999 alike.
                default:
                    SetNextStep();
                    m_CurrentDetailStep = 0;
                    break;
                // Parked here by StartCommon when boss 1 was beaten while another tab was showing.
                // Returning to the battle tab or the Cain callback resumes at 5, skipping
                // sub-steps 1–4. Meanwhile one queued notice of any kind, including the pending
                // battle result, is shown on each Update.
                case 101:
                    // Short-circuit: when BATTLE_ACTIVED is present, the CAIN_CLICKED check does
                    // not run, so the queue is not cleared on that Update.
                    if(CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true ||
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
                case 201:
                    // The end of dialogue 403 on the box branch starts the box guide.
                    if(CheckEvent(SceneTriggerEvent.DIALOGUE_END, true) == true)
                    {
                        m_CurrentDetailStep++;
                    }
                    break;
                case 202:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            // Box guide, triggered without a preceding ClearTriggerGuide here.
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_FIRST_BOX);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 203:
                    // Flag 22 sends the step back to 3. The timer was last set when leaving 2, so
                    // if 2 s have passed since then, 3 shows at most one queued item notice and
                    // moves straight to 5. 5 re-runs the bag check, and better equipment for the
                    // actor now leads into the equipment guide.
                    if (Game.player.CheckNewbieContent(22) == true)
                    {
                        m_CurrentDetailStep = 3;
                    }
                    break;
            }
        }

        /// <summary>
        /// Step 2 (threshold 2), the same shape as ProcessEquipmentDrop. The better-equipment
        /// branch plays dialogue 410, uses the change-equipment guide and waits for flag 29. The
        /// box branch clears GUIDE_FIRST_BOX before triggering it; step 1's box branch triggers the
        /// same guide.
        /// </summary>
        void ProcessEquipmentDrop2()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    // skipTo 999, so a player past boss 2 skips this step as well.
                    StartCommon(2, 1, 999);
                    break;
                case 1:
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    // Same 2 s window as step 1; a same-Update timeout still overrides a shown
                    // item notice.
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    break;
                case 4:
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                case 5:
                    // The same FindActor(0) check as step 1; only the dialogue id and the guide
                    // differ on this branch.
                    if (Game.actors.FindActor(0).ActorHasBetterEquipmentInBag(EquipmentSlot.EQUIPMENT_INVALID) == true)
                    {
                        ShowDialogue(410);
                        m_CurrentDetailStep++;
                    }
                    else if (Game.bag.GetAllBox().Count > 0)
                    {
                        // The box branch reuses dialogue 403 from step 1.
                        ShowDialogue(403);
                        m_CurrentDetailStep = 201;
                    }
                    else
                    {
                        ShowDialogue(415);
                        m_CurrentDetailStep = 999;
                    }
                    break;
                case 6:
                    if (CheckEvent(SceneTriggerEvent.DIALOGUE_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 7:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 8:
                    // Flag 29 ends the change-equipment guide.
                    if (Game.player.CheckNewbieContent(29) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                default:
                    SetNextStep();
                    m_CurrentDetailStep = 0;
                    break;
                case 101:
                    if(CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true ||
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
                case 201:
                    if(CheckEvent(SceneTriggerEvent.DIALOGUE_END, true) == true)
                    {
                        m_CurrentDetailStep++;
                    }
                    break;
                case 202:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.ClearTriggerGuide(NewbieGuideContent.GUIDE_FIRST_BOX);
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_FIRST_BOX);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 203:
                    if (Game.player.CheckNewbieContent(22) == true)
                    {
                        // Back to 3, with the same timer reuse as in step 1.
                        m_CurrentDetailStep = 3;
                    }
                    break;
            }
        }

        /// <summary>
        /// Step 3 (threshold 3). After the battle aftermath it waits, with no timeout, for a queued
        /// skill notice and then for that panel to close. Dialogue 404 and the first-skill guide
        /// follow, and flag 16 ends the step.
        /// </summary>
        void ProcessNewSkill()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    // Past threshold 3 it goes to 7, skipping the skill notice and starting at the
                    // dialogue.
                    StartCommon(3, 1, 7);
                    break;
                case 1:
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    break;
                case 4:
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                case 5:
                    // Unlike the item wait in 3, no timer guards this: if no NOTIFY_PANEL_SKILL
                    // message is ever pushed, the step stays here.
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_SKILL) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                case 6:
                    // Clearing check, so the queue is emptied on each poll while the skill panel
                    // is open.
                    if (CheckEvent(SceneTriggerEvent.SKILL_NOTIFY_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 7:
                    ShowDialogue(404);
                    m_CurrentDetailStep++;
                    break;
                case 8:
                    if (CheckEvent(SceneTriggerEvent.DIALOGUE_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 9:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_FIRST_SKILL);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 10:
                    // Flag 16 completes the skill guide.
                    if (Game.player.CheckNewbieContent(16) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                default:
                    SetNextStep();
                    m_CurrentDetailStep = 0;
                    break;
                case 101:
                    if(CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true ||
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        // 101 resumes at 7, so the skill notice is not awaited; if it is queued,
                        // the wildcard HandleNotify on this or an earlier Update may show it.
                        m_CurrentDetailStep = 7;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
            }
        }

        /// <summary>
        /// Step 5 (threshold 9). It follows ProcessNewSkill sub-step for sub-step, with dialogue
        /// 411, the second-skill guide and flag 34.
        /// </summary>
        void ProcessAoeSkill()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    // Index 5 is this handler's own entry; skipTo 7 again goes straight to the
                    // dialogue.
                    StartCommon(5, 1, 7);
                    break;
                case 1:
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    break;
                case 4:
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                case 5:
                    // No timeout, as in ProcessNewSkill.
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_SKILL) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                case 6:
                    if (CheckEvent(SceneTriggerEvent.SKILL_NOTIFY_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 7:
                    ShowDialogue(411);
                    m_CurrentDetailStep++;
                    break;
                case 8:
                    if (CheckEvent(SceneTriggerEvent.DIALOGUE_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 9:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_SECOND_SKILL);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 10:
                    // Flag 34 ends the second-skill guide.
                    if (Game.player.CheckNewbieContent(34) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                default:
                    this.SetNextStep();
                    this.m_CurrentDetailStep = 0;
                    break;
                case 101:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true ||
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        m_CurrentDetailStep = 7;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
            }
        }

        /// <summary>
        /// Step 9 (threshold 17). After dialogue 405 and the first legend-gem guide, it locks the
        /// UI and waits up to 2 s for an item notice. If one appears, the embed guide follows,
        /// aimed at the gem recorded by bag_onBagItemUpdate.
        /// </summary>
        void ProcessLegendGem()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    // Past threshold 17 it goes to 5, the dialogue, skipping the aftermath.
                    StartCommon(9, 1, 5);
                    break;
                case 1:
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    break;
                case 4:
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                case 5:
                    ShowDialogue(405);
                    m_CurrentDetailStep++;
                    break;
                case 6:
                    if (CheckEvent(SceneTriggerEvent.DIALOGUE_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 7:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 8:
                    if (Game.player.CheckNewbieContent(32) == true)
                    {
                        // On flag 32 the UI is locked and the timer restarted for the notice wait
                        // below.
                        LockUi(true);
                        ++m_CurrentDetailStep;
                        SetTimer();
                    }
                    break;
                case 9:
                    // Both branches unlock before leaving. Both tests run, so a notice shown just
                    // as the 2 s expire still ends at 999 and skips the embed guide.
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        LockUi(false);
                        ++m_CurrentDetailStep;
                    }
                    if (CheckTimer(2.0f) == true)
                    {
                        LockUi(false);
                        m_CurrentDetailStep = 999;
                    }
                    break;
                case 10:
                    // Clearing wait for the item panel to close.
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 11:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            // m_DropedItemGuid is ulong.MaxValue unless a glyph_gem bag update or
                            // ProcessRmb's search has set it; the value is passed unchanged.
                            newbie.m_TargetItemGuid = m_DropedItemGuid;
                            newbie.ClearTriggerGuide(NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED);
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 12:
                    // Flag 21 completes the embed guide.
                    if (Game.player.CheckNewbieContent(21) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                default:
                    this.SetNextStep();
                    this.m_CurrentDetailStep = 0;
                    break;
                case 101:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true ||
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        // Resumes at 5, the dialogue.
                        m_CurrentDetailStep = 5;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
            }
        }

        /// <summary>
        /// Step 4 (threshold 6). After dialogue 406 it marks the enhance module open through
        /// ManulSetIsOk and waits up to 2 s for a module notice and its close. The enhance guide
        /// then runs until flag 30.
        /// </summary>
        void ProcessEnhance()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    StartCommon(4, 1, 5);
                    break;
                case 1:
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    break;
                case 4:
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                case 5:
                    ShowDialogue(406);
                    m_CurrentDetailStep++;
                    break;
                case 6:
                    if (CheckEvent(SceneTriggerEvent.DIALOGUE_END, true) == true)
                    {
                        ++m_CurrentDetailStep;

                        // SetTimer follows at once, so the 2 s window in 7 counts from the
                        // dialogue end.
                        Game.player.m_ModuleOpener.ManulSetIsOk(ModuleOpener.ModuleNameOfGame.ENHANCE);
                        SetTimer();
                        break;
                    }
                    break;
                case 7:
                    // else-if: on the Update that shows a module notice the timer is not tested,
                    // so that panel's close is always awaited.
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_MODULE) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    // On timeout without a module pop-up, the step goes straight to the guide at 9.
                    else if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 9;
                    }
                    break;
                case 8:
                    // Clearing wait for the module panel to close.
                    if (CheckEvent(SceneTriggerEvent.MODULE_NOTIFY_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 9:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_ENHANCE);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 10:
                    // Flag 30 ends the enhance guide.
                    if (Game.player.CheckNewbieContent(30) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                default:
                    SetNextStep();
                    m_CurrentDetailStep = 0;
                    break;
                case 101:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true ||
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
            }
        }

        /// <summary>
        /// Step 6 (threshold 11). After dialogue 407 it needs enough currency, then runs three
        /// guides in turn: GUIDE_RMB until flag 27, the legend-gem embed guide until flag 21, and,
        /// after dialogue 416, a change-equipment guide aimed at the first gem-socketed piece not
        /// worn by an actor.
        /// </summary>
        void ProcessRmb()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    StartCommon(6, 1, 5);
                    break;
                case 1:
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    // else-if here, unlike most steps: a notice shown on the timeout Update is
                    // still followed into 4.
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    else if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    break;
                case 4:
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                case 5:
                    ShowDialogue(407);
                    m_CurrentDetailStep++;
                    break;
                case 6:
                    if (CheckEvent(SceneTriggerEvent.DIALOGUE_END, true) == true)
                    {
                        // Both must hold: Coin ≥ 2500 and Diamonds ≥ 200. E.g. 3000 coins with 150
                        // diamonds logs "no money" and ends the step through 999, skipping all
                        // three guides.
                        if (Game.player.Coin < 2500 || Game.player.Diamonds < 200)
                        {
                            Game.GameLogError("no money");
                            m_CurrentDetailStep = 999;
                        }
                        else
                        {
                            ++m_CurrentDetailStep;
                        }                        
                        break;
                    }
                    break;
                case 7:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_RMB);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 8:
                    // Flag 27 ends GUIDE_RMB.
                    if (Game.player.CheckNewbieContent(27) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                case 9:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            // Triggered here without setting m_TargetItemGuid, unlike the embed
                            // guide in ProcessLegendGem.
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 10:
                    if (Game.player.CheckNewbieContent(21) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                case 11:
                    // Second dialogue of this step, shown after the embed guide.
                    ShowDialogue(416);
                    m_CurrentDetailStep++;
                    break;
                case 12:
                    if (CheckEvent(SceneTriggerEvent.DIALOGUE_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 13:
                    {
                        // Scans worn and bagged equipment; only the first piece in list order with
                        // a glyph gem (m_GlyphGemId != -1) decides. Unworn: its guid is recorded
                        // and the guide follows. Worn: the step ends. No such piece: the step also
                        // ends.
                        bool found = false;
                        List<Equipment> allEquips = Game.bag.GetAllEquipmentInBagAndOnBody();
                        foreach (Equipment e in allEquips)
                        {
                            if (e.m_GlyphGemId != -1)
                            {
                                found = true;
                                if (!e.IsEquipedToActor())
                                {
                                    m_DropedItemGuid = e.guid;
                                    m_CurrentDetailStep++;
                                }
                                else
                                {
                                    m_CurrentDetailStep = 999;
                                }
                                break;
                            }
                        }
                        if (!found)
                        {
                            m_CurrentDetailStep = 999;
                        }
                    }
                    break;
                case 14:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            // Aims the change-equipment guide at the piece found in 13.
                            newbie.m_TargetItemGuid = m_DropedItemGuid;
                            newbie.ClearTriggerGuide(NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT);
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 15:
                    // Tests the same flag 21 that sub-step 10 waited for.
                    if (Game.player.CheckNewbieContent(21) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                default:
                    this.SetNextStep();
                    this.m_CurrentDetailStep = 0;
                    break;
                case 101:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true ||
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
            }
        }

        /// <summary>
        /// Step 12 (threshold 27): dialogue 408, then the legend-gem level guide until flag 23,
        /// with no module opening or currency check.
        /// </summary>
        void ProcessLegendGemLevel()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    // skipTo 5 starts at the dialogue.
                    StartCommon(12, 1, 5);
                    break;
                case 1:
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    break;
                case 4:
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                case 5:
                    ShowDialogue(408);
                    m_CurrentDetailStep++;
                    break;
                case 6:
                    if (CheckEvent(SceneTriggerEvent.DIALOGUE_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 7:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 8:
                    // Flag 23 completes the step.
                    if (Game.player.CheckNewbieContent(23) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                default:
                    this.SetNextStep();
                    this.m_CurrentDetailStep = 0;
                    break;
                case 101:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true ||
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
            }
        }

        /// <summary>
        /// Sends three requests in order: a SaveOtherFormation of type PVP_FIGHT_FORMA listing
        /// every actor from Game.player.GetActors with equipbuild 0 and the skill ids of its
        /// configured skills, then a RequestSelfArenaCompetition, then a FormationRequest. Every
        /// guid must resolve through FindActor, or reading m_SettingSkills throws.
        /// </summary>
        void SendFakeArenaFormation()
        {
            SaveOtherFormation fakeOtherFormation = new SaveOtherFormation();
            fakeOtherFormation.formationinfo = new Beltefen.FormationInfo();
            fakeOtherFormation.formationinfo.formation_type = FormationType.PVP_FIGHT_FORMA;
            foreach (ulong g in Game.player.GetActors())
            {
                ActorData ad = Game.actors.FindActor(g);
                FormationActor fa = new FormationActor();
                fa.actor_guid = g;
                fa.equipbuild = 0;

                for (int i = 0; i < ad.m_SettingSkills.Length; ++i)
                {
                    // Each configured skill is resolved by group and level. Slots that resolve to
                    // null are left out, so an actor may carry fewer ids than it has slots.
                    Skill s = Game.skillmgr.GetSkillByInfo(ad.m_SettingSkills[i].skillgroupid, ad.m_SettingSkills[i].skilllevel);

                    if (s != null)
                    {
                        fa.skillids.Add(s.m_Id);
                    }
                }
                fakeOtherFormation.formationinfo.actors.Add(fa);
            }
            Game.network.Send(fakeOtherFormation);

            RequestSelfArenaCompetition req = new RequestSelfArenaCompetition();
            Game.network.Send(req);

            FormationRequest request = new FormationRequest();
            Game.network.Send(request);
        }

        /// <summary>
        /// Step 11 (threshold 21). After dialogue 409 it opens the colosseum module, sends the
        /// arena formation requests and gives a module notice 1 s to appear. On timeout the step
        /// ends without the colosseum guide, whereas ProcessEnhance still runs its guide.
        /// </summary>
        void ProcessColosseum()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    // skipTo 5 starts at the dialogue.
                    StartCommon(11, 1, 5);
                    break;
                case 1:
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    break;
                case 4:
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                case 5:
                    ShowDialogue(409);
                    m_CurrentDetailStep++;
                    break;
                case 6:
                    if (CheckEvent(SceneTriggerEvent.DIALOGUE_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        Game.player.m_ModuleOpener.ManulSetIsOk(ModuleOpener.ModuleNameOfGame.COLOSSEUM);

                        // Sent once, on the Update that sees DIALOGUE_END.
                        SendFakeArenaFormation();

                        SetTimer();
                        break;
                    }
                    break;
                case 7:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_MODULE) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    // Both tests run: a notice shown on the Update the 1 s expires still ends at
                    // 999.
                    if (CheckTimer(1.0f) == true)
                    {
                        m_CurrentDetailStep = 999;
                    }
                    break;
                case 8:
                    if (CheckEvent(SceneTriggerEvent.MODULE_NOTIFY_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 9:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_COLOSSEUM);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 10:
                    // Flag 24 ends the colosseum guide.
                    if (Game.player.CheckNewbieContent(24) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                default:
                    this.SetNextStep();
                    this.m_CurrentDetailStep = 0;
                    break;
                case 101:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true ||
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
            }
        }

        /// <summary>
        /// Step 7 (threshold 13): dialogue 412, then the smelt guide until flag 35.
        /// </summary>
        void ProcessSmelt()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    // skipTo 5 starts at the dialogue.
                    StartCommon(7, 1, 5);
                    break;
                case 1:
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    break;
                case 4:
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                case 5:
                    ShowDialogue(412);
                    m_CurrentDetailStep++;
                    break;
                case 6:
                    if (CheckEvent(SceneTriggerEvent.DIALOGUE_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 7:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_SMELT);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 8:
                    // Flag 35 completes the step.
                    if (Game.player.CheckNewbieContent(35) == true)
                    {
                        this.m_CurrentDetailStep++;
                    }
                    break;
                default:
                    this.SetNextStep();
                    this.m_CurrentDetailStep = 0;
                    break;
                case 101:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true ||
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
            }
        }

        /// <summary>
        /// Step 13 (threshold 32): dialogue 413 opens the cow-farm module, then 1 s for a module
        /// notice, else the step ends. Otherwise the first cow-farm guide runs until flag 10.
        /// </summary>
        void ProcessCowfarm()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    StartCommon(13, 1, 5);
                    break;
                case 1:
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    break;
                case 4:
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                case 5:
                    ShowDialogue(413);
                    m_CurrentDetailStep++;
                    break;
                case 6:
                    if (CheckEvent(SceneTriggerEvent.DIALOGUE_END, true) == true)
                    {
                        // The module is marked open before the timer starts, so the 1 s window
                        // begins after that call returns.
                        Game.player.m_ModuleOpener.ManulSetIsOk(ModuleOpener.ModuleNameOfGame.COW_FARM);
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 7:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_MODULE) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    // A timeout on the same Update as a shown notice still ends at 999.
                    if (CheckTimer(1.0f) == true)
                    {
                        m_CurrentDetailStep = 999;
                    }
                    break;
                case 8:
                    if (CheckEvent(SceneTriggerEvent.MODULE_NOTIFY_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 9:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_FIRST_COWFARM);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 10:
                    // Flag 10 ends the cow-farm guide.
                    if (Game.player.CheckNewbieContent(10) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                default:
                    this.SetNextStep();
                    this.m_CurrentDetailStep = 0;
                    break;
                case 101:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true ||
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
            }
        }

        /// <summary>
        /// Step 8 (threshold 15): dialogue 414 opens the gamble and shop modules, then 1 s for a
        /// module notice, its close, and the gamble guide until flag 5.
        /// </summary>
        void ProcessGamble()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    StartCommon(8, 1, 5);
                    break;
                case 1:
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    break;
                case 4:
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                case 5:
                    ShowDialogue(414);
                    m_CurrentDetailStep++;
                    break;
                case 6:
                    if (CheckEvent(SceneTriggerEvent.DIALOGUE_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        // Two modules are opened, but sub-step 7 handles one module notice. If
                        // both queue notices, the second stays in m_NotifyMessage for a later
                        // HandleNotify, such as the wildcard calls.
                        Game.player.m_ModuleOpener.ManulSetIsOk(ModuleOpener.ModuleNameOfGame.GAMBLE);
                        Game.player.m_ModuleOpener.ManulSetIsOk(ModuleOpener.ModuleNameOfGame.SHOP);
                        SetTimer();
                        break;
                    }
                    break;
                case 7:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_MODULE) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    // Timeout wins on a same-Update notice, ending at 999 without the guide.
                    if (CheckTimer(1.0f) == true)
                    {
                        m_CurrentDetailStep = 999;
                    }
                    break;
                case 8:
                    if (CheckEvent(SceneTriggerEvent.MODULE_NOTIFY_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 9:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_GAMBLE);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 10:
                    // Flag 5 ends the gamble guide.
                    if (Game.player.CheckNewbieContent(5) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                default:
                    this.SetNextStep();
                    this.m_CurrentDetailStep = 0;
                    break;
                case 101:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true || 
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
            }
        }

        /// <summary>
        /// Step 10 (threshold 19). There is no dialogue: after the aftermath, two guides run in
        /// turn, first mate until flag 7, then mate skill until flag 39. Its threshold is one of
        /// the three that make WillGoFightAfterBattleResultClosed return false.
        /// </summary>
        void ProcessNewHero()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    // skipTo 5 starts at the first guide.
                    StartCommon(10, 1, 5);
                    break;
                case 1:
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    break;
                case 4:
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                case 5:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_FIRST_MATE);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 6:
                    // Flag 7 is awaited before the second guide is triggered.
                    if (Game.player.CheckNewbieContent(7) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                case 7:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_MATE_SKILL);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 8:
                    // Flag 39 completes the step.
                    if (Game.player.CheckNewbieContent(39) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                default:
                    this.SetNextStep();
                    this.m_CurrentDetailStep = 0;
                    break;
                case 101:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true ||
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
            }
        }

        /// <summary>
        /// Step 15 (threshold 49): one guide, second mate, until flag 13.
        /// </summary>
        void ProcessNewHero2()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    // skipTo 5 starts at the guide.
                    StartCommon(15, 1, 5);
                    break;
                case 1:
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    break;
                case 4:
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                case 5:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_SECOND_MATE);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 6:
                    // Flag 13 completes the step.
                    if (Game.player.CheckNewbieContent(13) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                default:
                    this.SetNextStep();
                    this.m_CurrentDetailStep = 0;
                    break;
                case 101:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true ||
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
            }
        }

        /// <summary>
        /// Step 14 (threshold 39). After the aftermath it runs the buy-legend-gem guide until flag
        /// 40, then repeats the item-notice wait: 2 s for a notice, else end, then its close or
        /// BAG_FULL. Every path ends the step.
        /// </summary>
        void ProcessBuyLegendGem()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    // skipTo 5 starts at the guide.
                    StartCommon(14, 1, 5);
                    break;
                case 1:
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    break;
                case 4:
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                case 5:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_BUY_LEGEND_GEM);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 6:
                    if (Game.player.CheckNewbieContent(40) == true)
                    {
                        ++m_CurrentDetailStep;
                        // Restarts the shared timer for the second item-notice wait.
                        SetTimer();
                    }
                    break;
                case 7:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    // Timeout wins on a same-Update notice and ends at 999.
                    if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 999;
                    }
                    break;
                case 8:
                    // A close reaches 9 and a BAG_FULL reaches 999; both have no case and run
                    // default.
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                default:
                    this.SetNextStep();
                    this.m_CurrentDetailStep = 0;
                    break;
                case 101:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true ||
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
            }
        }

        /// <summary>
        /// Step 16 (threshold 59): dialogue 1 opens the rainbow module, then 1 s for a module
        /// notice, else the step ends. Otherwise the rainbow guide runs until flag 36.
        /// </summary>
        void ProcessRainBow()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    // skipTo 5 starts at the dialogue.
                    StartCommon(16, 1, 5);
                    break;
                case 1:
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    break;
                case 4:
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                case 5:
                    ShowDialogue(1);
                    m_CurrentDetailStep++;
                    break;
                case 6:
                    if (CheckEvent(SceneTriggerEvent.DIALOGUE_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        Game.player.m_ModuleOpener.ManulSetIsOk(ModuleOpener.ModuleNameOfGame.RAINBOW);
                        SetTimer();
                        break;
                    }
                    break;
                case 7:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_MODULE) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    // Timeout wins on a same-Update notice and skips the guide.
                    if (CheckTimer(1.0f) == true)
                    {
                        m_CurrentDetailStep = 999;
                    }
                    break;
                case 8:
                    if (CheckEvent(SceneTriggerEvent.MODULE_NOTIFY_END, true) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 9:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_RAINBOW);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 10:
                    // Flag 36 completes the step.
                    if (Game.player.CheckNewbieContent(36) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                default:
                    this.SetNextStep();
                    this.m_CurrentDetailStep = 0;
                    break;
                case 101:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true ||
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
            }
        }

        /// <summary>
        /// Step 17 (threshold 69): the third mate guide until flag 15. Its default moves the state
        /// to step 18, the repeating ProcessCommon.
        /// </summary>
        void ProcessNewHero3()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    // skipTo 5 starts at the guide.
                    StartCommon(17, 1, 5);
                    break;
                case 1:
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckTimer(2.0f) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    break;
                case 4:
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                case 5:
                    {
                        NewbieGuide newbie = GetNewbieGuide();
                        if (newbie != null)
                        {
                            newbie.TriggerGuide(NewbieGuideContent.GUIDE_THIRD_MATE);
                            ++m_CurrentDetailStep;
                        }
                    }
                    break;
                case 6:
                    // Flag 15 completes the step.
                    if (Game.player.CheckNewbieContent(15) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    break;
                default:
                    this.SetNextStep();
                    this.m_CurrentDetailStep = 0;
                    break;
                case 101:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true ||
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        m_CurrentDetailStep = 5;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
            }
        }

        /// <summary>
        /// False exactly when the defeated-boss level equals the threshold of step 10, 15 or 17:
        /// 19, 49 and 69 after Init, or whatever TriggerStep set. E.g. level 49 gives false, while
        /// 48 or 50 give true. These are the three steps that open mate guides.
        /// </summary>
        public bool WillGoFightAfterBattleResultClosed()
        {
            // Compares against the current table values, so a TriggerStep on one of these steps
            // shifts the level that returns false.
            if (Game.player.HasDefeatedBossLevel == m_TriggerData[10].sceneId ||
                Game.player.HasDefeatedBossLevel == m_TriggerData[15].sceneId ||
                Game.player.HasDefeatedBossLevel == m_TriggerData[17].sceneId)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Step 18 (threshold 70, then moving) repeats for every later boss: it shows the battle
        /// result, gives an item notice 3 s, waits for its close, then re-arms. It never calls
        /// SetNextStep, so the state machine stays on this step.
        /// </summary>
        void ProcessCommon()
        {
            switch (m_CurrentDetailStep)
            {
                case 0:
                    // skipTo 5 has no case here and reaches default, so a player past the
                    // threshold is simply re-armed.
                    StartCommon(18, 1, 5);
                    break;
                case 1:
                    if (HandleNotify(UI_NAME.BATTEL_RESULT) == true)
                    {
                        ++m_CurrentDetailStep;
                        break;
                    }
                    break;
                case 2:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                        SetTimer();
                        break;
                    }
                    break;
                case 3:
                    if (HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    // Timeout goes to 999, and so to default, because this step has no sub-step 5;
                    // the window is 3 s rather than the 2 s used elsewhere.
                    if (CheckTimer(3.0f) == true)
                    {
                        m_CurrentDetailStep = 999;
                    }
                    break;
                case 4:
                    if (CheckEvent(SceneTriggerEvent.ITEM_NOTIFY_END, false) == true)
                    {
                        ++m_CurrentDetailStep;
                    }
                    if (CheckEvent(SceneTriggerEvent.BAG_FULL, true) == true)
                    {
                        m_CurrentDetailStep = 999;
                        break;
                    }
                    break;
                default:
                    // Re-arm: e.g. after boss 70 the threshold becomes 71. Until boss 71 falls,
                    // StartCommon only shows queued notices; when it falls, the sequence runs
                    // again.
                    m_TriggerData[18].sceneId = Game.player.HasDefeatedBossLevel + 1;
                    m_CurrentDetailStep = 0;
                    break;
                case 101:
                    if (CheckEvent(SceneTriggerEvent.BATTLE_ACTIVED, false) == true ||
                        CheckEvent(SceneTriggerEvent.CAIN_CLICKED, true) == true)
                    {
                        // 101 resumes at 5, which reaches default and re-arms without showing the
                        // result panel here; the wildcard call below may still show it.
                        m_CurrentDetailStep = 5;
                    }
                    HandleNotify(UI_NAME.UI_NAME_MAX);
                    break;
            }
        }

        /// <summary>
        /// Sub-state of the current step's handler. 0 starts with StartCommon in every handler but
        /// ProcessNew, 101 is the wait after a boss beaten off the battle tab, and 201–203 are the
        /// box branch. Any value without a case label, such as 99 or 999, runs default.
        /// </summary>
        public int m_CurrentDetailStep = 0;
        /// <summary>
        /// ulong.MaxValue until set by bag_onBagItemUpdate or by ProcessRmb sub-step 13; the last
        /// writer wins.
        /// </summary>
        private ulong m_DropedItemGuid = ulong.MaxValue;
    }
}
