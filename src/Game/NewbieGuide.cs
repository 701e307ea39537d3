/*
 * Runs the game's newbie tutorials from one MonoBehaviour, with each tutorial written as a
 * switch-based state machine over its own slot of m_Step. Update calls every registered handler
 * once per frame, but only after Go has resolved the UI and scene objects and cleared the initial
 * pause. A handler starts only when its trigger flag (raised through TriggerGuide) or its own
 * condition holds. It then claims m_CurrentGuide, which every other handler checks, so one
 * tutorial at a time drives the mask. Most steps set up a highlight with FocusOnButton,
 * FocusOnArea or ShowDialogue and then move to an empty waiting step. A button click, overlay tap,
 * dialogue end, track end or battle callback then bumps the running guide's counter to the next
 * action. Reaching the default case, by finishing normally or by a jump to 99 on failure, restores
 * the UI and calls NextNewbie, which stores completion through the player and frees the lock.
 */
using System.Collections.Generic;
using System;
using Beltefen;
using UnityEngine;


namespace Game
{
    public class NewbieGuide : MonoBehaviour
    {
        /// <summary>
        /// Signature every tutorial handler shares: no arguments and no result. A handler reads and
        /// writes only its own slot of m_Step plus the shared fields such as m_CurrentGuide, m_Time
        /// and m_TargetButton, so handlers can be stored in one array and called in a loop.
        /// </summary>
        private delegate void NewbieHandler();
        /// <summary>
        /// Kinds of event that can be held in m_EventQueue and matched by CheckEvent.
        /// </summary>
        public enum NewBieEvent
        {
            DIALOGUE_END,
            BATTLE_END,
            BATTLE_START,
            TRACKVIEW_END,
        }
        /// <summary>
        /// The content roots and tab buttons below are looked up once in Go by fixed hierarchy
        /// paths under the main UI, and the handlers use them without re-checking. Update stays
        /// idle until Go clears m_Paused, so these references are set before any handler reads
        /// them.
        /// </summary>
        private GameObject m_HomeContent;
        private GameObject m_ActorContent;
        private GameObject m_BattleContent;
        private GameObject m_SocialContent;
        private GameObject m_BattleTabButton;
        private GameObject m_HomeTabButton;
        private GameObject m_ActorTabButton;
        /// <summary>
        /// The newbie mask found under the main UI. Every highlight, tip, hand, circle and
        /// transparent-overlay call in this class goes through this one component, so two guides
        /// that highlight things at the same time would overwrite each other; the m_CurrentGuide
        /// lock keeps that from happening.
        /// </summary>
        private Mask m_Mask;
        BattleGround m_BattleGround;
        MapSceneManager m_MapSceneManager;
        TrackView m_TrackView;
        /// <summary>
        /// Shared start time for delay steps. A step records Time.time, and the following step
        /// waits until a fixed delay has passed, such as 0.1, 0.3, 0.5, 1, 2 or 3 seconds.
        /// GuideStartOnhook also stores -1 here to mark that its tip has already faded.
        /// </summary>
        float m_Time;
        /// <summary>
        /// The object whose click currently advances the running guide. After ListenToButton it is
        /// a real button; after FocusOnArea it is the mask's transparent overlay. The old target's
        /// listener is always detached before a new target is set, so at most one object advances
        /// the step at a time.
        /// </summary>
        GameObject m_TargetButton;
        [HideInInspector]
        public UInt64 m_TargetItemGuid = UInt64.MaxValue;
        int m_ExpectItem = 0;
        UiManager m_UiManager;
        /// <summary>
        /// Queue of NewBieEvent values. CheckEvent searches it and ClearEvent empties it.
        /// </summary>
        List<NewBieEvent> m_EventQueue = new List<NewBieEvent>();
        private DialogueUI m_Dialogue;
        /// <summary>
        /// One handler per NewbieGuideContent value, indexed by the enum's integer value. Awake
        /// fills it, and Update skips any slot still null. The array length is GUIDE_MAX, so
        /// GUIDE_MAX itself is never a valid index; this is why it also serves as the "no guide"
        /// marker for m_CurrentGuide.
        /// </summary>
        private NewbieHandler[] m_HandlerArray = new NewbieHandler[(int)NewbieGuideContent.GUIDE_MAX];
        /// <summary>
        /// Per-guide step counter that each handler switches on. Handlers, click callbacks,
        /// dialogue callbacks and battle callbacks all increment it. A value with no case of its
        /// own, such as 99, 100 or 25, falls into the handler's default branch, which finishes the
        /// guide. The counter lives only in memory; completion is stored through Game.player.
        /// </summary>
        private int[] m_Step = new int[(int)NewbieGuideContent.GUIDE_MAX];
        /// <summary>
        /// The lock. GUIDE_MAX means no guide is running. Any other value lets only that guide's
        /// handler get past its guard, and it is also the index that onButtonClicked,
        /// onTransparenceMaskClicked and onDialogueEnd increment.
        /// </summary>
        private NewbieGuideContent m_CurrentGuide = NewbieGuideContent.GUIDE_MAX;
        /// <summary>
        /// Raised by TriggerGuide. Most guides wait at step 0 until their flag is true. Finishing a
        /// guide does not lower the flag; only ClearTriggerGuide does. This does not matter for
        /// repeats, because finished guides are skipped through CheckFinished.
        /// </summary>
        private bool[] m_GuideContentTrigger = new bool[(int)NewbieGuideContent.GUIDE_MAX];
        /// <summary>
        /// Starts true so Update does nothing until Go has resolved the scene objects. After Go,
        /// PauseIt controls it through m_PauseCount.
        /// </summary>
        private bool m_Paused = true;
        /// <summary>
        /// Advisor object that several guides hide at their first step and show again in their
        /// default branch.
        /// </summary>
        CainSuggestion m_Cain;
        /// <summary>
        /// Failure counter for polling steps that look for a UI element every 0.1 s. The equipment,
        /// change-equipment, colosseum, arena and legendary-gem-purchase guides all share it. It is
        /// reset to 0 only when it passes 10, and at that point the guide using it jumps to 99, so
        /// failures counted in one guide carry over into the next.
        /// </summary>
        private int retryTimes;
        /// <summary>
        /// Horadric panel that step 9 of the enhance and gem guides opens. Their later steps read
        /// paths from this stored panel instead of calling OpenPanel again.
        /// </summary>
        private GameObject m_CurrentPanel;

        /// <summary>
        /// Returns whether ee appears anywhere in m_EventQueue. With clearQueue true (the default),
        /// the whole queue is emptied whether or not a match was found, so every other queued event
        /// is dropped too; pass false to only look. Example: with the queue [DIALOGUE_END,
        /// BATTLE_END], CheckEvent(BATTLE_END) returns true and leaves the queue empty, while
        /// CheckEvent(BATTLE_END, false) returns true and keeps both entries.
        /// </summary>
        private bool CheckEvent(NewBieEvent ee, bool clearQueue = true)
        {
            bool ret = false;
            foreach (NewBieEvent e in m_EventQueue)
            {
                if (e == ee)
                {
                    ret = true;
                    break;
                }
            }
            if (clearQueue)
            {
                m_EventQueue.Clear();
            }
            return ret;
        }

        private void ClearEvent()
        {
            m_EventQueue.Clear();
        }
        // Use this for initialization
        void Awake()
        {
            // Registers each handler at its enum index. The indices, not the order of these lines,
            // decide the order in which Update calls handlers each frame. That order decides which
            // of several guides triggered in the same frame claims m_CurrentGuide first, because a
            // lower index runs first and later handlers then find the lock taken. An enum value
            // without a line here stays null and never runs from Update.
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_FIRST_ACTOR] = GuideFirstActor;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_START_ON_HOOK] = GuideStartOnhook;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_GOLD] = GuideGold;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT] = GuideFirstEquipment;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_FIRST_BOSS] = GuideFirstBoss;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_GAMBLE] = GuideGamble;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_FIRST_MATE] = GuideFirstMate;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_FIRST_MATE_END] = GuideFirstMateEnd;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC] = GuideFirstMedic;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC_USE] = GuideFirstMedicUse;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_FIRST_COWFARM] = GuideFirstCowFarm;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_SCENE_INVADE] = GuideSceneInvade;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_SECOND_MATE] = GuideSecondMate;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_SECOND_MATE_END] = GuideSecondMateEnd;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_THIRD_MATE] = GuideThirdMate;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_THIRD_MATE_END] = GuideThirdMateEnd;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_FIRST_SKILL] = GuideFirstSkill;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_DEATH] = GuideDeath;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_BUY_EQUIPMENT] = GuideBuyEquipment;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] = GuideStartOnhook2;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED] = GuideFirstLegendGemEmbed;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_FIRST_BOX] = GuideFirstBox;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL] = GuideFirstLegendGemLevel;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_COLOSSEUM] = GuideFirstColosseum;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_EXPLORED_PROGRESS] = GuideExploredProgress;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT] = GuideChangeEquipment;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT] = GuideHoleOnEquipment;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_RMB] = GuideRMB;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_FIND_ANDARIEL] = GuideFindAndariel;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_ENHANCE] = GuideEnhance;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM] = GuideFirstLegendGem;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM2] = GuideFirstLegendGem2;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE] = GuideFirstLegendGemExchange;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_SECOND_SKILL] = GuideSecondSkill;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_SMELT] = GuideFirstSmelt;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_RAINBOW] = GuideFirstRainBow;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_GEM] = GuideGem;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_MATE_SKILL] = GuideSecondMateSkill;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_ARENA] = GuideFirstArena;
            m_HandlerArray[(int)NewbieGuideContent.GUIDE_BUY_LEGEND_GEM] = GuideBuyLegendaryGem;
        }

        // Use this for initialization
        void Start()
        {
        }

        public void Go()
        {
            // Go must run after the main UI and the objects tagged BattleGround and Cain exist.
            // Every lookup below uses a fixed tag or hierarchy path and reads .gameObject or
            // GetComponent on the result straight away. A renamed or missing node therefore throws
            // a NullReferenceException here rather than later inside a guide.
            m_Mask = Global.GetMainUi().transform.Find("NewbieMask").gameObject.GetComponent<Mask>();
            m_BattleGround = GameObject.FindGameObjectWithTag("BattleGround").GetComponent<BattleGround>();
            m_Cain = GameObject.FindGameObjectWithTag("Cain").GetComponent<CainSuggestion>();
            m_TrackView = m_BattleGround.GetComponent<TrackView>();
            m_UiManager = Global.GetUiManager();
            m_HomeContent = Global.GetMainUi().transform.Find("contentTown/TownPrefab").gameObject;
            m_ActorContent = Global.GetMainUi().transform.Find("contentActor/ActorInfoEx").gameObject;
            m_BattleContent = Global.GetMainUi().transform.Find("contentBattle/Battle").gameObject;
            m_SocialContent = Global.GetMainUi().transform.Find("contentSocial/Social").gameObject;
            m_BattleTabButton = Global.GetMainUi().transform.Find("MainFrame/Outline/Tab/tabBattle").gameObject;
            m_HomeTabButton = Global.GetMainUi().transform.Find("MainFrame/Outline/Tab/tabTown").gameObject;
            m_ActorTabButton = Global.GetMainUi().transform.Find("MainFrame/Outline/Tab/tabActor").gameObject;

            // Subscribes to bag updates so that the guid of a newly added glyph gem is recorded in
            // m_DropedGlyphGem. OnDestroy removes the same handler again.
            Game.bag.onBagItemUpdate += new BagManager.BagItemUpdateHandler(onBagItemUpdate);

            // Clearing the pause last means Update starts driving guides only once every reference
            // above has been assigned.
            m_Paused = false;
        }
        void OnDestroy()
        {
            // A new delegate over the same method and the same instance compares equal to the one
            // added in Go, so this line removes that subscription.
            Game.bag.onBagItemUpdate -= new BagManager.BagItemUpdateHandler(onBagItemUpdate);
        }

        /// <summary>
        /// Guid of the most recent bag item whose data type is "glyph_gem". It stays MaxValue until
        /// the first such item arrives.
        /// </summary>
        private UInt64 m_DropedGlyphGem = UInt64.MaxValue;
        void onBagItemUpdate(Item item, ItemAddType type)
        {
            // Only glyph gems are recorded, and each new one overwrites the previous guid whatever
            // the add type was.
            if (item.data.type == "glyph_gem")
            {
                m_DropedGlyphGem = item.guid;
            }
        }

        /// <summary>
        /// Nesting count for PauseIt. Each PauseIt(true) must be matched by a PauseIt(false) before
        /// guides run again.
        /// </summary>
        private int m_PauseCount = 0;
        
        /// <summary>
        /// Set for a guide whose handler threw inside Update. That guide is skipped from then on
        /// until ClearTriggerGuide lowers the flag, so one broken guide does not throw every frame.
        /// </summary>
        private bool[] m_GuideContentException = new bool[(int)NewbieGuideContent.GUIDE_MAX];
        // Update is called once per frame
        float m_ErrorCoverTimer = -1f;
        void Update()
        {

            // While paused, no handler runs, even one in the middle of its steps. Event callbacks
            // can still bump m_Step during the pause, and the handler continues from the new step
            // once it is resumed.
            if (m_Paused)
            {
                return;
            }
            // Guides also wait until the player reports that the main scene is ready. This check
            // comes after the pause check, so both must pass.
            if (!Game.player.m_MainSceneOk)
            {
                return;
            }

            // Fallback timer. When m_ErrorCoverTimer holds a start time instead of -1, Update
            // calls onButtonClicked for the current target once more than 7 seconds have passed,
            // as if the player had clicked it. That advances the running guide by one step and
            // resets the timer to -1 inside onButtonClicked.
            if (m_ErrorCoverTimer != -1f && (Time.time - m_ErrorCoverTimer) > 7f)
            {
                onButtonClicked(m_TargetButton);
            }

            // Each frame, every guide that is not stored as finished, has not thrown and has a
            // registered handler gets called, in enum order. The handler's own guard then returns
            // early unless no guide holds m_CurrentGuide or this guide is the holder.
            for (int i = 0; i < (int)NewbieGuideContent.GUIDE_MAX; i++)
			{
                 if (!CheckFinished((NewbieGuideContent)i) && !m_GuideContentException[i] && null != m_HandlerArray[i])
                 {
                     try
                     {
                         // A handler can throw, for example when a Find path does not exist and
                         // .gameObject is read from the null result.
                         m_HandlerArray[i]();
                     }
                     catch (System.Exception e)
                     {
                         // On an exception, the guide is flagged so it will not run again, and the
                         // screen is made usable: the mask is switched off, an open dialogue is
                         // closed and the lock is released so other guides can start. The guide is
                         // not stored as finished, and its step, paused notifications and mute
                         // flag are left at whatever the handler had set.
                         m_GuideContentException[i] = true;
                         Debug.LogError("exception got for newbie guide " + i + " e:" + e);
                         m_Mask.Off();
                         if (m_Dialogue)
                         {
                             m_Dialogue.CloseUI();
                         }
                         m_CurrentGuide = NewbieGuideContent.GUIDE_MAX;
                     }
                 }

			}
        }

        /// <summary>
        /// Counts nested pause requests. Example: PauseIt(true) twice gives a count of 2 and
        /// pauses. One PauseIt(false) leaves 1, still paused. A second gives 0 and resumes. An
        /// extra PauseIt(false) at 0 would give -1, which is logged and set back to 0 without
        /// changing m_Paused.
        /// </summary>
        public void PauseIt(bool pause)
        {
            if (pause)
            {
                m_PauseCount++;
            }
            else
            {
                m_PauseCount--;
            }

            if (m_PauseCount == 0)
            {
                m_Paused = false;
            }
            else if (m_PauseCount > 0)
            {
                m_Paused = true;
            }
            else
            {
                Game.GameLogError("new bie guide pause count is less than zeor");
                m_PauseCount = 0;
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "new bie pause for " + pause + " now count " + m_PauseCount);

        }

        public void CancelIt()
        {

        }

        /// <summary>
        /// Only raises the flag. The guide starts on a later Update, and only if it is not stored
        /// finished, has not failed and no other guide holds the lock. Triggering a finished guide
        /// has no effect until ClearTriggerGuide is called for it.
        /// </summary>
        public void TriggerGuide(NewbieGuideContent content)
        {
            m_GuideContentTrigger[(int)content] = true;
        }
        /// <summary>
        /// Fully resets a guide so it can run again: lowers its trigger and failure flags, puts its
        /// step back to 0 and clears the stored completion through the player. It does not release
        /// m_CurrentGuide and does not undo mask or notification state if that guide was in the
        /// middle of a run.
        /// </summary>
        public void ClearTriggerGuide(NewbieGuideContent content)
        {
            m_GuideContentTrigger[(int)content] = false;
            m_GuideContentException[(int)content] = false;
            m_Step[(int)content] = 0;
            Game.player.ClearNewbieContent((int)content);
        }
        /// <summary>
        /// With the default GUIDE_MAX argument, answers whether any guide holds the lock; with a
        /// specific guide, whether that guide holds it. Example: while GUIDE_GOLD runs,
        /// IsGuideRunning() and IsGuideRunning(GUIDE_GOLD) are true and
        /// IsGuideRunning(GUIDE_GAMBLE) is false. With no guide running, every form returns false.
        /// </summary>
        public bool IsGuideRunning(NewbieGuideContent content = NewbieGuideContent.GUIDE_MAX)
        {
            if (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX)
            {
                if (m_CurrentGuide == content || content == NewbieGuideContent.GUIDE_MAX)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Completion is read from Game.player by integer index, so it persists beyond this
        /// component. Update uses it to skip finished guides entirely, and each handler's guard
        /// checks it again.
        /// </summary>
        private bool CheckFinished(NewbieGuideContent content)
        {
            return Game.player.CheckNewbieContent((int)content);
        }

        /// <summary>
        /// Writes completion through the player. Only NextNewbie calls this, so every path that
        /// finishes a guide goes through NextNewbie.
        /// </summary>
        private void SetFinished(NewbieGuideContent content)
        {
            Game.player.SetNewbieContent((int)content);
        }

        /// <summary>
        /// Moves the click-to-advance listener. It first detaches onButtonClicked from the previous
        /// target, so exactly one object's click bumps the step, then attaches it to the new button
        /// and turns the mask's transparent overlay off so the button can receive the click.
        /// </summary>
        private void ListenToButton(GameObject button)
        {
            if (m_TargetButton != null)
            {
                UIEventListener.Get(m_TargetButton).onClick -= this.onButtonClicked;
            }
            m_TargetButton = button;
            UIEventListener.Get(m_TargetButton).onClick += this.onButtonClicked;
            m_Mask.TransparentMask(false);
        }

        /// <summary>
        /// Places the mask highlight at the object's world position. The size comes from its
        /// BoxCollider, cast to int (120.7 wide becomes 120), or a fixed 50 by 50 when there is no
        /// collider. The final Goto argument is false here, whereas FocusOnArea passes true. Hand
        /// and circle are switched off unless the caller asks to keep them; FocusOnButton passes
        /// true for both, so it does not switch them off.
        /// </summary>
        private void SetMaskOnIt(GameObject it, Mask.TipsPosition position = Mask.TipsPosition.UP, string tips = "", bool showHand = false, bool showCircle = false)
        {
            Vector2 pos = it.gameObject.transform.position;
            BoxCollider boxCollider = it.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                m_Mask.Goto(pos, (int)boxCollider.size.x, (int)boxCollider.size.y, position, tips, false);
            }
            else
            {
                m_Mask.Goto(pos, 50, 50, position, tips, false);
            }

            if (!showHand)
            {
                m_Mask.HandGoto(false, Vector2.zero, Mask.TipsPosition.DOWN);
            }

            if (!showCircle)
            {
                m_Mask.CircleGoto(false, Vector2.zero);
            }
        }

        /// <summary>
        /// Makes the given object the click target and highlights it, and the guide's step advances
        /// when that object is clicked. Callers increment the step to an empty waiting case right
        /// after calling this, so the click moves them on to the next step that does work.
        /// </summary>
        private void FocusOnButton(GameObject button, Mask.TipsPosition position = Mask.TipsPosition.UP, string tips = "")
        {
            ListenToButton(button);
            SetMaskOnIt(button, position, tips, true, true);
            m_Mask.TransparentMask(false);
        }

        /// <summary>
        /// Highlights an area to read rather than a button to press. Unless ignorClick is set, the
        /// click target becomes the mask's transparent overlay, so a tap anywhere on it advances
        /// the step through onTransparenceMaskClicked. With ignorClick true nothing is wired up,
        /// and the guide has to advance some other way, as in the movie step of GuideStartOnhook or
        /// the skill-drag step of GuideFirstSkill.
        /// </summary>
        private void FocusOnArea(GameObject gameO, Mask.TipsPosition position = Mask.TipsPosition.UP, string tips = "", bool ignorClick = false, bool transparentMask = true)
        {
            // Both kinds of listener are detached from the old target, because it may be a real
            // button or the overlay.
            if (m_TargetButton != null)
            {
                UIEventListener.Get(m_TargetButton).onClick -= this.onButtonClicked;
                UIEventListener.Get(m_TargetButton).onClick -= this.onTransparenceMaskClicked;
            }
            m_Mask.TransparentMask(transparentMask);
            if (!ignorClick)
            {
                m_TargetButton = m_Mask.m_TransparentMask.gameObject;
                UIEventListener.Get(m_TargetButton).onClick += this.onTransparenceMaskClicked;
            }
            Vector2 pos = gameO.gameObject.transform.position;
            BoxCollider boxCollider = gameO.GetComponent<BoxCollider>();
            // The size comes from the BoxCollider when there is one, otherwise from the UIWidget's
            // width and height, otherwise 0 by 0. The hand and circle are always hidden
            // afterwards, whatever the earlier state was.
            if (boxCollider != null)
            {
                m_Mask.Goto(pos, (int)boxCollider.size.x, (int)boxCollider.size.y, position, tips, true);
            }
            else
            {
                UIWidget uiWidget = gameO.GetComponent<UIWidget>();
                if (uiWidget != null)
                {
                    m_Mask.Goto(pos, uiWidget.width, uiWidget.height, position, tips, true);
                }
                else
                {
                    m_Mask.Goto(pos, 0, 0, position, tips, true);
                }
            }
            m_Mask.HandGoto(false, Vector2.zero, Mask.TipsPosition.CENTER);
            m_Mask.CircleGoto(false, Vector2.zero);
        }
        /// <summary>
        /// Switches the mask off and opens the dialogue notify for the given id. onDialogueEnd then
        /// bumps the running guide's step when playback ends. The caller must set m_CurrentGuide
        /// before calling this, because that is the index onDialogueEnd increments. The dialogue is
        /// returned so callers can also hook its button callback, as GuideDeath does.
        /// </summary>
        private DialogueUI ShowDialogue(int id)
        {
            m_Mask.Off();
            m_Dialogue = Global.GetUiManager().OpenNotify(UI_NAME.DIALOGUE).GetComponent<DialogueUI>();
            m_Dialogue.ShowUI(id);
            m_Dialogue.OnPlayEnd += this.onDialogueEnd;
            return m_Dialogue;
        }
        /// <summary>
        /// Advances the running guide by one step and detaches itself, so each FocusOnButton
        /// produces exactly one advance. A click from an object other than the current target is
        /// logged but still counted. With no guide running it logs and returns before detaching, so
        /// the listener stays attached.
        /// </summary>
        private void onButtonClicked(GameObject go)
        {
            if (go != m_TargetButton)
            {
                Game.GameLogError("newbie guide onButtonClicked, go != m_TargetButton");
            }
            if ((int)m_CurrentGuide >= (int)NewbieGuideContent.GUIDE_MAX)
            {
                Game.GameLogError("m_CurrentGuide out of bounds");
                return;
            }
            UIEventListener.Get(m_TargetButton).onClick -= this.onButtonClicked;
            m_Step[(int)m_CurrentGuide]++;
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "button clicked 2 ++");
            // Also cancels the seven-second fallback click in Update.
            m_ErrorCoverTimer = -1f;
        }
        /// <summary>
        /// Counterpart of onButtonClicked for FocusOnArea. One tap on the overlay advances the
        /// running guide once, detaches this listener and turns the overlay off, so a second tap
        /// does nothing until the next FocusOnArea wires it up again.
        /// </summary>
        private void onTransparenceMaskClicked(GameObject go)
        {
            if (go != m_TargetButton)
            {
                Game.GameLogError("newbie guide onButtonClicked, go != m_TargetButton");
            }
            UIEventListener.Get(m_TargetButton).onClick -= this.onTransparenceMaskClicked;
            m_Step[(int)m_CurrentGuide]++;
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "button clicked 3 ++");
            m_Mask.TransparentMask(false);
        }
        /// <summary>
        /// Bumps whichever guide currently holds the lock. A dialogue's end therefore advances the
        /// guide that opened it, as long as the lock has not moved to another guide in the
        /// meantime.
        /// </summary>
        private void onDialogueEnd()
        {
            m_Step[(int)m_CurrentGuide]++;
        }
        void onSoulUpdate(bool isAdd, bool isPart)
        {

        }
        void onItemUpdate(Item i)
        {

        }

        /// <summary>
        /// Shared finish path: detaches the button listener, switches the mask off, stores
        /// completion for content and releases the lock. Guides that hand over to a follow-up guide
        /// assign m_CurrentGuide again right after calling this, so the lock goes straight to the
        /// follow-up.
        /// </summary>
        private void NextNewbie(NewbieGuideContent content)
        {
            if (m_TargetButton != null)
            {
                UIEventListener.Get(m_TargetButton).onClick -= this.onButtonClicked;
            }
            m_Mask.Off();
            SetFinished(content);
            m_CurrentGuide = NewbieGuideContent.GUIDE_MAX;
        }

        /// <summary>
        /// Builds a formation from every actor the player owns, in index order, sends it to the
        /// server and applies the same list to the local team. With no actors it only logs and
        /// sends nothing.
        /// </summary>
        private void SendBattleTeamMessage()
        {
            if (Game.player.ActorCount > 0)
            {
                Beltefen.SaveCommonFormation sf = new SaveCommonFormation();
                for (int i = 0; i < Game.player.ActorCount; i++)
                {
                    sf.commonactors.Add(Game.player[i]);
                }
                Game.network.Send(sf);
                Game.team.SetTeamMember(sf.commonactors);
            }
            else
            {
                Game.GameLogError("no actor");
            }
        }

        /// <summary>
        /// Starts a map fight in the given scene through the player.
        /// </summary>
        private void SendFightMessage(int sceneId)
        {
            Game.player.GoBattle(BattleType.MAP_FIGHT, sceneId);
        }
        /// <summary>
        /// Steps: 0 waits for the trigger; 1 waits half a second and opens dialogue 3; 2 waits for
        /// its end; 3 starts the actor chooser; 4 waits for the first actor; 5 to 7 show the new
        /// actor and wait for that notify to open and then close; 8 opens dialogue 4; 9 waits for
        /// it; 10 lands in default.
        /// </summary>
        private void GuideFirstActor()
        {
            // Guard shared by every guide in this class: return if the guide is already stored
            // finished, or if another guide holds the lock. Without the second half, two guides
            // could drive the mask and the shared click callbacks at once.
            if (CheckFinished(NewbieGuideContent.GUIDE_FIRST_ACTOR)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_FIRST_ACTOR))
            {
                return;
            }

            switch (m_Step[(int)NewbieGuideContent.GUIDE_FIRST_ACTOR])
            {
                case 0:
                    // On trigger: hides Cain, puts the transparent overlay up, opens the follower
                    // chooser, mutes main-UI notifications and takes the lock. The step increments
                    // last, so all of this runs exactly once.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_FIRST_ACTOR])
                    {
                        m_Cain.ShowIt(false);
                        m_Mask.TransparentMask(true);
                        m_Time = Time.time;
                        m_UiManager.OpenPanel(UI_NAME.CHOOSE_FOLLOWER, true);
                        Global.GetMainUi().m_MuteNotify = true;
                        m_CurrentGuide = NewbieGuideContent.GUIDE_FIRST_ACTOR;
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_ACTOR]++;
                    }
                    break;
                case 1:
                    // Half a second after the chooser opened, the overlay is removed and dialogue
                    // 3 starts. Its end, through onDialogueEnd, moves step 2 to 3.
                    if (Time.time - m_Time > 0.5)
                    {
                        m_Mask.TransparentMask(false);
                        ShowDialogue(3);
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_ACTOR]++;
                    }
                    break;
                case 2:
                    break;
                case 3:
                    // Fetches the chooser panel through OpenPanel to get its component and calls
                    // Go on it once, then moves to the polling step.
                    ChooseActorAndLegendEquipment c = m_UiManager.OpenPanel(UI_NAME.CHOOSE_FOLLOWER, true).GetComponent<ChooseActorAndLegendEquipment>();
                    c.Go();
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_ACTOR]++;
                    break;
                case 4:
                    // Polls until the player owns at least one actor, which is the sign that a
                    // choice has been made.
                    if (Game.player.ActorCount > 0)
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_ACTOR]++;
                    }
                    break;
                case 5:
                    {
                        // Shows the notify for the first actor and listens to its Back button, so
                        // pressing Back also advances this guide by one step through
                        // onButtonClicked.
                        ActorData actor = Game.actors.FindActor(Game.player[0]);
                        GameObject notifyPanel = Global.GetUiManager().OpenNotify(UI_NAME.NOTIFY_PANEL_ACTOR);
                        NotifyPanelActor npc = notifyPanel.GetComponent<NotifyPanelActor>();
                        npc.SetActor(actor, true);
                        GameObject backBtn = notifyPanel.transform.Find("Back").gameObject;
                        ListenToButton(backBtn);
                        ++m_Step[(int)NewbieGuideContent.GUIDE_FIRST_ACTOR];
                        m_Time = Time.time;
                    }
                    break;
                case 6:
                    {
                        // Moves on once the actor notify is reported as open.
                        GameObject notifyPanel = Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.NOTIFY_PANEL_ACTOR);
                        if (notifyPanel != null)
                        {
                            m_Step[(int)NewbieGuideContent.GUIDE_FIRST_ACTOR]++;
                        }
                    }
                    break;
                case 7:
                    // Then waits until no notify at all is open.
                    if (!Global.GetUiManager().HasAnyNotifyOpened())
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_ACTOR]++;
                    }
                    break;
                case 8:
                    // Closes the chooser and starts dialogue 4. Its end moves step 9 to 10, which
                    // lands in default.
                    Global.GetUiManager().ClosePanel(UI_NAME.CHOOSE_FOLLOWER);
                    ShowDialogue(4);
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_ACTOR]++;
                    break;
                case 9:
                    break;
                default:
                    // Shows Cain again, finishes the guide and clears the mute set in step 0.
                    m_Cain.ShowIt(true);
                    NextNewbie(NewbieGuideContent.GUIDE_FIRST_ACTOR);
                    Global.GetMainUi().m_MuteNotify = false;
                    break;
            }
        }

        private void GuideStartOnhook()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_START_ON_HOOK)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_START_ON_HOOK))
            {
                return;
            }

            // Steps: 0 waits for the trigger and points at the battle tab; 1 waits for that click;
            // 2 starts the first fight and a scripted camera track; 3 fades the tip after two
            // seconds and waits for the track to end; 4 lands in default.
            switch (m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK])
            {
                case 0:
                    // On trigger: pauses notifications through the UI manager under the
                    // "newbieGuide" key, hides Cain, takes the lock, asks for a click on the
                    // battle tab and mutes notifications. The tab click moves step 1 to 2.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_START_ON_HOOK])
                    {
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_Cain.ShowIt(false);
                        m_CurrentGuide = NewbieGuideContent.GUIDE_START_ON_HOOK;
                        m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK]++;
                        FocusOnButton(m_BattleTabButton.gameObject, Mask.TipsPosition.UP, "点击[00ff00]战斗[-]分页，可以看到战斗情况。");
                        Global.GetMainUi().m_MuteNotify = true;
                    }
                    break;
                case 1:
                    break;
                case 2:
                    // After the click: sends the team, starts the fight in scene 0, applies
                    // ControlBattle(0), closes all UI and switches to movie mode. The MovieLabel
                    // highlight is read-only (ignorClick true), and the camera is under guide
                    // control. Only the end of the "startOnHook" track, through
                    // m_TrackView_onTrackViewEndOnHook, moves step 3 to 4.
                    SendBattleTeamMessage();
                    SendFightMessage(0);
                    Game.player.ControlBattle(0);
                    m_UiManager.CloseAllUi();
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    m_BattleGround.m_battleUI.EnterMovieMode(true);
                    GameObject gameO = m_BattleContent.transform.Find("DecoratePanel/MovieLabel").gameObject;
                    FocusOnArea(gameO, Mask.TipsPosition.DOWN, "剧情模式下你是不能操作的，看看他们的表演吧", true, true);
                    m_Mask.SetMaskAlpha(1);
                    m_Mask.SetAreaBoxOff();
                    m_BattleGround.TakeCameraControl(true);
                    m_TrackView.PlayTrack("startOnHook");
                    m_TrackView.onTrackViewEnd += this.m_TrackView_onTrackViewEndOnHook;
                    m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK]++;
                    m_Time = Time.time;
                    break;
                case 3:
                    // Fades the tip two seconds after the track started, then stores -1 so the
                    // fade runs only once. The -1 check comes first because -1 + 2 is below almost
                    // any Time.time, so without it the fade would repeat every frame.
                    if (m_Time != -1f && Time.time > m_Time + 2.0f)
                    {
                        m_Mask.FadeTipsBoard(true);
                        m_Time = -1f;
                    }
                    break;
                default:
                    // Undoes the changes from steps 0 and 2: clears the mute, leaves movie mode,
                    // removes the mask and overlay, releases the camera and resumes notifications,
                    // then finishes.
                    Global.GetMainUi().m_MuteNotify = false;
                    m_BattleGround.m_battleUI.EnterMovieMode(false);
                    m_Mask.Off();
                    m_Mask.TransparentMask(false);
                    m_BattleGround.TakeCameraControl(false);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    NextNewbie(NewbieGuideContent.GUIDE_START_ON_HOOK);
                    break;
            }
        }

        private void GuideStartOnhook2()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_START_ON_HOOK2)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_START_ON_HOOK2))
            {
                return;
            }

            // This guide skips over empty case labels by adding more than one: 1 jumps to 5, 12 to
            // 14 and 20 to 24, while 5 goes to 8 or to 6 depending on the tab. Every even step
            // from 8 to 36 highlights one area, and the following odd step waits for a tap on the
            // overlay. Step 38 is default.
            switch (m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2])
            {
                case 0:
                    // Start: closes all UI, pauses notifications and takes the lock. Cain is not
                    // hidden here but is shown in default.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2])
                    {
                        m_UiManager.CloseAllUi();
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_CurrentGuide = NewbieGuideContent.GUIDE_START_ON_HOOK2;
                        ++m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2];
                    }
                    break;
                case 1:
                    m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 4;
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    // Applies ControlBattle(1), then decides whether a tab click is needed.
                    // Example: on the battle tab, 5 + 3 = 8 goes straight to the first highlight.
                    // On another tab, 5 + 1 = 6 points at the battle tab, and its click moves 7 to
                    // 8.
                    Game.player.ControlBattle(1);
                    if (Global.GetMainUi().GetTab() == "battle")
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 3;
                    }
                    else
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 1;
                    }
                    break;
                case 6:
                    FocusOnButton(m_BattleTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到战场");
                    m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 1;
                    break;
                case 7:
                    break;
                case 8:
                    {
                        GameObject gameO = m_BattleContent.transform.Find("BattleBaseUiPanel/Container/BattleGroundCollider").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "这是你在战场上自动战斗的英姿");
                        m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 1;
                    }
                    break;
                case 9:
                    break;
                case 10:
                    {
                        // The gold display is found under the object tagged TitleBar, which is
                        // looked up again each time it is used instead of being cached in Go.
                        GameObject tibar = GameObject.FindGameObjectWithTag("TitleBar");
                        GameObject gameO = tibar.transform.Find("GoldTitleShadow").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "这里是你当前金币的数量");
                        m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 1;
                    }
                    break;
                case 11:
                    break;
                case 12:
                    // Adds 2 to pass over the empty step 13 and go straight to the first
                    // experience-bar highlight.
                    m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 2;
                    break;
                case 13:
                    break;
                case 14:
                    {
                        GameObject tibar = GameObject.FindGameObjectWithTag("TitleBar");
                        GameObject gameO = tibar.transform.Find("ExpBar/Fill").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "随着战斗的进行，金币和经验都会涨起来");
                        m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 1;
                    }
                    break;
                case 15:
                    break;
                case 16:
                    {
                        GameObject tibar = GameObject.FindGameObjectWithTag("TitleBar");
                        GameObject gameO = tibar.transform.Find("ExpBar/Fill").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "当然，涨的速度跟你的战斗效率相关");
                        m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 1;
                    }
                    break;
                case 17:
                    break;
                case 18:
                    {
                        GameObject tibar = GameObject.FindGameObjectWithTag("TitleBar");
                        GameObject gameO = tibar.transform.Find("ExpBar/Fill").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "你越强大，杀怪越快，赚钱赚经验就越快");
                        m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 1;
                    }
                    break;
                case 19:
                    break;
                case 20:
                    // Adds 4, from 20 to 24, passing over three empty cases before the highlight
                    // of the progress bar's back area.
                    m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 4;
                    break;
                case 21:
                    break;
                case 22:
                    break;
                case 23:
                    break;
                case 24:
                    {
                        GameObject gameO = m_BattleContent.transform.Find("DownSidePanel/Container/Back/Back").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.UP, "这是你的征途，一关一关往下推就好了");
                        m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 1;
                    }
                    break;
                case 25:
                    break;
                case 26:
                    {
                        GameObject gameO = m_BattleContent.transform.Find("BattleBaseUiPanel/Container/BattleGroundCollider").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "战斗过程虽然是自动的，但是你也需要观察，以确定是否要调整装备和技能");
                        m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 1;
                    }
                    break;
                case 27:
                    break;
                case 28:
                    {
                        GameObject gameO = m_BattleContent.transform.Find("BattleBaseUiPanel/Container/BattleGroundCollider").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "头上冒出的数字，白色的是受到的普攻伤害，[ffff00]黄色[-]的是技能伤害，[00ff00]绿色[-]是回复的血量");
                        m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 1;
                    }
                    break;
                case 29:
                    break;
                case 30:
                    {
                        GameObject gameO = m_BattleContent.transform.Find("MidFramePanel/HeroStatus/ActorStatusBar1/ActorHead").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "绿色的圈是你的血量，小心别让自己挂了");
                        m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 1;
                    }
                    break;
                case 31:
                    break;
                case 32:
                    {
                        GameObject gameO = m_BattleContent.transform.Find("BattleBaseUiPanel/Container/BattleUI/Explored/Container").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.UP, "这里显示了你在当前场景的探索度");
                        // Besides the highlight, reports the EXPLORED module as set through the
                        // player's module opener with ManulSetIsOk.
                        Game.player.m_ModuleOpener.ManulSetIsOk(ModuleOpener.ModuleNameOfGame.EXPLORED);
                        m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 1;
                    }
                    break;
                case 33:
                    break;
                case 34:
                    {
                        GameObject gameO = m_BattleContent.transform.Find("BattleBaseUiPanel/Container/BattleUI/Explored/Container").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.UP, "当探索度满了之后，就可以去下一个场景挂机了");
                        m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 1;
                    }
                    break;
                case 35:
                    break;
                case 36:
                    {
                        GameObject gameO = m_BattleContent.transform.Find("BattleBaseUiPanel/Container/BattleGroundCollider").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "说得差不多了，我们开始专心的杀怪升级吧");
                        m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK2] += 1;
                    }
                    break;
                case 37:
                    break;
                default:
                    // Reached after the tap at step 37 moves it to 38. This finishes the guide,
                    // shows Cain and resumes the notifications paused in step 0.
                    m_Mask.Off();
                    m_Cain.ShowIt(true);
                    NextNewbie(NewbieGuideContent.GUIDE_START_ON_HOOK2);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }
        }


        /// <summary>
        /// Fires once: advances GuideStartOnhook from its waiting step 3 and unsubscribes, so later
        /// tracks do not touch that guide's step.
        /// </summary>
        void m_TrackView_onTrackViewEndOnHook()
        {
            m_Step[(int)NewbieGuideContent.GUIDE_START_ON_HOOK]++;
            m_TrackView.onTrackViewEnd -= this.m_TrackView_onTrackViewEndOnHook;
        }



        /// <summary>
        /// A negative answer sets GUIDE_GOLD's step to 25, which has no case and lands in
        /// GuideGold's default, ending the guide on its next run. A positive answer changes
        /// nothing.
        /// </summary>
        void m_Dialogue_OnButtonClicked(bool yes)
        {
            if (yes)
            {
            }
            else
            {
                m_Step[(int)NewbieGuideContent.GUIDE_GOLD] = 25;
            }
        }

        private void GuideGold()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_GOLD)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_GOLD))
            {
                return;
            }

            // Steps: 0 trigger; 1 waits one second behind the overlay; 2 passes on; 3 switches to
            // the battle tab and highlights gold; 4 waits for a tap; 5 and 6 pass on; 7 finishes.
            switch (m_Step[(int)NewbieGuideContent.GUIDE_GOLD])
            {
                case 0:
                    // On trigger: records the time, closes all UI, puts the overlay up, pauses
                    // notifications and takes the lock.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_GOLD])
                    {
                        m_Time = Time.time;
                        m_UiManager.CloseAllUi();
                        m_Mask.TransparentMask(true);
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_CurrentGuide = NewbieGuideContent.GUIDE_GOLD;
                        m_Step[(int)NewbieGuideContent.GUIDE_GOLD]++;
                    }
                    break;
                case 1:
                    // After one second the overlay is removed.
                    if (Time.time - m_Time > 1)
                    {
                        m_Mask.TransparentMask(false);
                        m_Step[(int)NewbieGuideContent.GUIDE_GOLD]++;
                    }
                    break;
                case 2:
                    m_Step[(int)NewbieGuideContent.GUIDE_GOLD]++;
                    break;
                // Step 4 advances only through a mask click. Steps 2 and 6 advance by themselves,
                // because nothing in this guide opens a dialogue there.
                case 3:
                    {
                        // Forces the battle tab before highlighting the gold label in the title
                        // bar, so the label path exists and is visible.
                        Global.GetMainUi().SetTab("battle");
                        GameObject gameO = Global.GetMainUi().transform.Find("MainFrame/TitleBar/GoldTitleShadow/Gold").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "角色属性栏的这里显示了你当前有多少金币");
                        m_Step[(int)NewbieGuideContent.GUIDE_GOLD]++;
                    }
                    break;
                case 4:
                    break;
                case 5:
                    m_Step[(int)NewbieGuideContent.GUIDE_GOLD]++;
                    break;
                case 6:
                    m_Step[(int)NewbieGuideContent.GUIDE_GOLD]++;
                    break;
                default:
                    // Default switches the mask off, resumes notifications and finishes.
                    m_Mask.Off();
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    NextNewbie(NewbieGuideContent.GUIDE_GOLD);
                    break;
            }
        }

        private void GuideFirstEquipment()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_FIRST_EQUIPMENT)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_FIRST_EQUIPMENT))
            {
                return;
            }

            // Steps: 0 to 2 start the guide; 3 and 4 click the actor tab; 5 and 6 open equipment
            // and find a slot with a red dot; 7 to 10 reach the Wear button; 11 to 13 pick from
            // the selector; 14 to 23 are read-only tours; 24 and 25 return to battle; 26 and 27
            // block input for three seconds.
            switch (m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT])
            {
                case 0:
                    // The trigger only moves to step 1; the lock is taken a frame later in step 1.
                    // If another guide claims the lock in between, this one waits at step 1 until
                    // that guide finishes.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT])
                    {

                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                    }
                    break;
                case 1:
                    m_CurrentGuide = NewbieGuideContent.GUIDE_FIRST_EQUIPMENT;
                    m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    m_Cain.ShowIt(false);
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                    break;
                case 2:
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                    break;
                case 3:
                    // Closes all UI and asks for a click on the actor tab. The click moves 4 to 5.
                    m_UiManager.CloseAllUi();
                    FocusOnButton(m_ActorTabButton, Mask.TipsPosition.UP, "点击英雄分页按钮可以打开角色界面");
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                    break;
                case 4:
                    break;
                case 5:
                    {
                        m_Time = Time.time;
                        // Opens the equipment tab through ActorInfo and records the time for the
                        // polling in step 6.
                        ActorInfo ai = m_ActorContent.GetComponent<ActorInfo>();
                        ai.OnEquipmentTabClicked();
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                    }
                    break;
                case 6:
                    {
                        // Polls every 0.1 s for the first slot with better gear. A null result
                        // counts as a retry and restarts the delay. When retryTimes exceeds 10 (11
                        // failures from 0), the guide logs, jumps to 99, which finishes it, and
                        // resets the counter.
                        if (retryTimes > 10)
                        {
                            Game.GameLogError("retry 10 times GUIDE_FIRST_EQUIPMENT");
                            m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT] = 99;
                            retryTimes = 0;
                        }
                        else
                        {
                            if (Time.time - m_Time > 0.1f)
                            {
                                GameObject equipmentInfo = m_ActorContent.transform.Find("ActorEquipmentInfo").gameObject;
                                ActorEquipmentInfo aei = equipmentInfo.GetComponent<ActorEquipmentInfo>();
                                bool betterThanCurrent = false;
                                EquipmentInActorInfo eai = aei.GetFirstHasBetterSlot(out betterThanCurrent);
                                if (eai == null)
                                {
                                    Game.GameLogError("hasBatterSlot == null");
                                    retryTimes++;
                                    m_Time = Time.time;
                                }
                                else
                                {
                                    // The tip goes to the left for the amulet, belt, leg,
                                    // right-ring and assist-weapon slots, and to the right for
                                    // every other slot.
                                    if (eai.m_Slot == EquipmentSlot.EQUIPMENT_AMULET
                                        || eai.m_Slot == EquipmentSlot.EQUIPMENT_BELT
                                        || eai.m_Slot == EquipmentSlot.EQUIPMENT_LEG
                                        || eai.m_Slot == EquipmentSlot.EQUIPMENT_RIGHT_RING
                                        || eai.m_Slot == EquipmentSlot.EQUIPMENT_ASSIST_WEAPON)
                                    {
                                        FocusOnButton(eai.gameObject, Mask.TipsPosition.LEFT, "有[ff0000]红点[-]的槽，说明这个部位有更好的装备了");
                                    }
                                    else
                                    {
                                        FocusOnButton(eai.gameObject, Mask.TipsPosition.RIGHT, "有[ff0000]红点[-]的槽，说明这个部位有更好的装备了");
                                    }
                                    // betterThanCurrent picks the branch. True goes to 7, so the
                                    // slot click reaches 8 and then the tips panel with its Wear
                                    // button. False jumps to 10, so the slot click reaches 11 and
                                    // opens the selector directly. Example: with false, the click
                                    // turns 10 into 11, and steps 8 and 9 never run.
                                    if (betterThanCurrent)
                                    {
                                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                                    }
                                    else
                                    {
                                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT] = 10;
                                    }

                                }
                            }
                        }
                    }
                    break;
                case 7:

                    break;
                case 8:
                    // Records the time so step 9 waits 0.1 s for the tips panel opened by the slot
                    // click.
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                    break;
                case 9:
                    {
                        if (Time.time - m_Time > 0.1f)
                        {
                            // After 0.1 s, fetches the equipment tips panel and points at its Wear
                            // button. That click moves 10 to 11.
                            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_TIPS);
                            GameObject buttonDress = go.transform.Find("OperateBackground/Wear").gameObject;
                            FocusOnButton(buttonDress, Mask.TipsPosition.DOWN, "点击这里更换更好的装备");
                            m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                        }
                    }
                    break;
                case 10:
                    break;
                case 11:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                    break;
                case 12:
                    {
                        if (Time.time - m_Time > 0.1f)
                        {
                            // After 0.1 s, takes the first entry of the selector grid and points
                            // at its OK button. If that entry or button is not found, it logs,
                            // closes the selector and jumps to 99. The break inside the success
                            // branch leaves the switch before that fallback code runs.
                            EquipmentSelectList esl = m_UiManager.OpenPanel(UI_NAME.EQUIPMENT_SELECTOR).GetComponent<EquipmentSelectList>();
                            UIGrid ug = esl.transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
                            GameObject go = ug.GetChild(0).gameObject;

                            if (go != null)
                            {
                                GameObject buttonOk = go.transform.FindChild("OK").gameObject;
                                if (buttonOk != null)
                                {
                                    FocusOnButton(buttonOk, Mask.TipsPosition.DOWN, "点击这个装备，把他穿到身上");
                                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                                    break;
                                }
                            }
                            Game.GameLogError("not find something");
                            m_UiManager.ClosePanel(UI_NAME.EQUIPMENT_SELECTOR);
                            m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT] = 99;
                        }
                    }
                    break;
                case 13:
                    break;
                case 14:
                    {
                        // Steps 14 to 22 walk through read-only highlights of the attribute panel,
                        // fight power, the more-attributes button and the actor list. A tap on the
                        // overlay advances each one.
                        GameObject gameO = m_ActorContent.transform.Find("ActorEquipmentInfo/ActorAttributeInfo/Background/Background").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "穿上更好的装备，你的战斗属性将会提高");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                    }
                    break;
                case 15:
                    break;
                case 16:
                    {
                        GameObject gameO = m_ActorContent.transform.Find("ActorEquipmentInfo/ActorAttributeInfo/FightPower/FightPower").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "战斗力是你的战斗属性的综合值，战斗力越高，说明你越牛逼");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                    }
                    break;
                case 17:
                    break;
                case 18:
                    {
                        GameObject gameO = m_ActorContent.transform.Find("ActorEquipmentInfo/ActorAttributeInfo/Background/Background").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "这里只显示了基本的四维和综合数据");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                    }
                    break;
                case 19:
                    break;
                case 20:
                    {
                        GameObject gameO = m_ActorContent.transform.Find("ActorEquipmentInfo/ActorAttributeInfo/ButtonMore").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "更多的战斗属性，在[ff0000]更多属性[-]里可以看到");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                    }
                    break;
                case 21:
                    break;
                case 22:
                    {
                        GameObject gameO = m_ActorContent.transform.Find("ActorList/Container").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "这里的锁意味着将来会有更多的伙伴加入，到时候别怪我没告诉你哈");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                    }
                    break;
                case 23:
                    break;
                case 24:
                    {
                        // Closes all UI and sends the player back to the battle tab. That click
                        // moves 25 to 26.
                        m_UiManager.CloseAllUi();
                        FocusOnButton(m_BattleTabButton.gameObject, Mask.TipsPosition.UP, "现在，回到战场上去体验一下装备带来的提升吧");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                    }
                    break;
                case 25:
                    break;
                case 26:
                    // Step 26 removes the mask and blocks input with the overlay. Step 27 keeps it
                    // up for three seconds before default runs.
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                    break;
                case 27:
                    if (Time.time - m_Time > 3)
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_EQUIPMENT]++;
                    }
                    break;
                default:
                    // Default removes the overlay and mask, shows Cain again, finishes and resumes
                    // notifications.
                    m_Mask.TransparentMask(false);
                    m_Mask.Off();
                    m_Cain.ShowIt(true);
                    NextNewbie(NewbieGuideContent.GUIDE_FIRST_EQUIPMENT);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }
        }

        private void GuideHoleOnEquipment()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT))
            {
                return;
            }
            // Steps: 0 and 1 click the home tab; 2 to 4 pan to the bank and click it; 5 and 6 pick
            // the equipment page; 7 and 8 click the target item; 9 to 13 are two read-only tips
            // highlights; 14 and 15 are dialogue 9015; 16 to 22 go to the handbook and its first
            // gem slot.
            switch (m_Step[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT])
            {
                case 0:
                    // Starts by asking for the town tab without checking whether town is already
                    // shown. The click moves 1 to 2.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT])
                    {
                        m_UiManager.CloseAllUi();
                        FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                        m_CurrentGuide = NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT;
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_Step[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT]++;
                    }
                    break;
                case 1:
                    break;
                case 2:
                    {
                        // Pans the town view to the bank. The bank's local position is negated and
                        // passed to FlyTo, town sliding is disabled so the player cannot scroll
                        // away, and the overlay blocks input while the view moves.
                        m_Time = Time.time;
                        m_Mask.Off();
                        m_Mask.TransparentMask(true);
                        TBPan tb = m_HomeContent.GetComponent<TBPan>();
                        TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                        ts.EnableIt(false);
                        GameObject bank = m_HomeContent.transform.Find("Container/Bank").gameObject;
                        tb.FlyTo(bank.transform.localPosition * -1f);
                        m_Step[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT]++;
                    }
                    break;
                case 3:
                    {
                        // After 0.3 s the move is treated as done: the overlay is removed and the
                        // bank itself is highlighted.
                        if (Time.time - m_Time > 0.3f)
                        {
                            m_Mask.TransparentMask(false);
                            GameObject gameO = m_HomeContent.transform.Find("Container/Bank").gameObject;
                            FocusOnButton(gameO, Mask.TipsPosition.DOWN, "点击仓库");
                            m_Step[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT]++;
                        }
                    }
                    break;
                case 4:
                    break;
                case 5:
                    {
                        // Turns town sliding back on, then opens the bank panel and points at its
                        // equipment tab. If the tab is not found, the guide jumps to 99.
                        TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                        ts.EnableIt(true);
                        GameObject gameO = null;
                        Bank bank = m_UiManager.OpenPanel(UI_NAME.BANK).GetComponent<Bank>();
                        gameO = bank.transform.Find("Tab/tabEquip").gameObject;
                        if (gameO != null)
                        {
                            FocusOnButton(gameO, Mask.TipsPosition.DOWN, "切换到装备页");
                            m_Step[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT]++;
                        }
                        else
                        {
                            m_Step[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT] = 99;
                        }
                    }
                    break;
                case 6:
                    break;
                case 7:
                    GameObject itemGameO = null;
                    Bank bank1;
                    // Points at the item whose guid is in m_TargetItemGuid. If the bank cannot
                    // find it, the guide jumps to 99 and finishes without the remaining steps.
                    ActorData mainActor = Game.actors.FindActor(Game.player[0]);
                    bank1 = m_UiManager.OpenPanel(UI_NAME.BANK).GetComponent<Bank>();
                    bank1.OnShow();
                    itemGameO = bank1.FocusOnEquipmentForGuid(m_TargetItemGuid);
                    if (itemGameO != null)
                    {
                        FocusOnButton(itemGameO, Mask.TipsPosition.DOWN, "点击刚才获得的这件装备");
                        m_Step[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT]++;
                    }
                    else
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT] = 99;
                    }
                    break;
                case 8:
                    break;
                case 9:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT]++;
                    break;
                case 10:
                    if (Time.time - m_Time > 0.2f)
                    {
                        // After 0.2 s, reads the first skill frame of the equipment tips panel.
                        // The highlight is read-only, and a tap moves 11 to 12.
                        GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_TIPS);
                        GameObject icon = go.transform.Find("Background/ScrollView/Grid/Skill1/Frame").gameObject;
                        FocusOnArea(icon, Mask.TipsPosition.DOWN, "这个图标表明这件装备是可以镶嵌传奇宝石的");
                        m_Step[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT]++;
                    }
                    break;
                case 11:
                    break;
                case 12:
                    {
                        GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_TIPS);
                        GameObject skillBar = go.transform.Find("Background/ScrollView/Grid/Skill1").gameObject;
                        FocusOnArea(skillBar, Mask.TipsPosition.DOWN, "传奇宝石是有[ff0000]类型[-]的，不同的槽能镶嵌不同的传奇宝石");
                        m_Step[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT]++;
                    }
                    break;
                case 13:
                    break;
                case 14:
                    // Dialogue 9015 starts here, and its end moves 15 to 16.
                    ShowDialogue(9015);
                    m_Step[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT]++;
                    break;
                case 15:

                    break;
                case 16:
                    // Returns to town through the home tab; the click moves 17 to 18, which points
                    // at the handbook button.
                    m_UiManager.CloseAllUi();
                    FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                    m_Step[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT]++;
                    break;
                case 17:
                    break;
                case 18:
                    {
                        GameObject gameO = m_HomeContent.transform.Find("HandBook").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.LEFT, "点击这里打开图鉴");
                        m_Step[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT]++;
                    }
                    break;
                case 19:
                    break;
                case 20:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT]++;
                    break;
                case 21:
                    {
                        if (Time.time - m_Time > 0.1f)
                        {
                            // After 0.1 s, points at the first slot of the first cell in the
                            // handbook's legend list. If it is missing, the guide logs and jumps
                            // to 99.
                            GameObject go = m_UiManager.OpenPanel(UI_NAME.HANDBOOK_PANEL);
                            UIGrid ug = go.transform.Find("LegendList/Grid").GetComponent<UIGrid>();
                            GameObject cell = ug.GetChild(0).gameObject;
                            if (cell != null)
                            {
                                GameObject slot1 = cell.transform.FindChild("Slot1").gameObject;
                                if (slot1 != null)
                                {
                                    FocusOnButton(slot1, Mask.TipsPosition.DOWN, "点击宝石的图标可以看到详细介绍");
                                    m_Step[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT]++;
                                    break;
                                }
                            }
                            Game.GameLogError("not find something");
                            m_Step[(int)NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT] = 99;
                        }
                    }
                    break;
                case 22:
                    break;
                default:
                    // Default finishes. Unlike the box and embed guides, it leaves
                    // m_TargetItemGuid as it was.
                    m_Mask.TransparentMask(false);
                    m_Mask.Off();
                    NextNewbie(NewbieGuideContent.GUIDE_HOLE_ON_EQUIPMENT);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }
        }
        private void GuideChangeEquipment()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT))
            {
                return;
            }

            switch (m_Step[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT])
            {
                case 0:
                    // As in GuideFirstEquipment, the trigger only moves to 1, and the lock is
                    // taken in step 1.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT])
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT]++;
                    }
                    break;
                case 1:
                    m_CurrentGuide = NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT;
                    m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    m_Step[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT]++;
                    break;
                case 2:
                    m_Step[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT]++;
                    break;
                case 3:
                    m_UiManager.CloseAllUi();
                    FocusOnButton(m_ActorTabButton, Mask.TipsPosition.UP, "点击英雄分页按钮可以打开角色界面");
                    m_Step[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT]++;
                    break;
                case 4:
                    break;
                case 5:
                    {
                        m_Time = Time.time;
                        ActorInfo ai = m_ActorContent.GetComponent<ActorInfo>();
                        ai.OnEquipmentTabClicked();
                        m_Step[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT]++;
                    }
                    break;
                case 6:
                    {
                        if (retryTimes > 10)
                        {
                            Game.GameLogError("retry 10 times GUIDE_CHANGE_EQUIPMENT");
                            m_Step[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT] = 99;
                            retryTimes = 0;
                        }
                        else
                        {
                            if (Time.time - m_Time > 0.1f)
                            {
                                GameObject equipmentInfo = m_ActorContent.transform.Find("ActorEquipmentInfo").gameObject;
                                ActorEquipmentInfo aei = equipmentInfo.GetComponent<ActorEquipmentInfo>();

                                // With a target guid, the slot comes from that equipment's type
                                // for the first actor rather than from the red-dot search. The
                                // flow then always goes on to step 7 and the Wear button.
                                if (m_TargetItemGuid != UInt64.MaxValue)
                                {
                                    Equipment equipment = Game.bag.GetEquipmentAllByGuid(m_TargetItemGuid);
                                    EquipmentSlot es = Game.equipmentmgr.GetEquipmentSlotByType(equipment.m_EquipmentData.equipmentType, Game.player[0]);
                                    EquipmentInActorInfo eai = aei.GetBySlot(es);
                                    if (eai.m_Slot == EquipmentSlot.EQUIPMENT_AMULET
                                        || eai.m_Slot == EquipmentSlot.EQUIPMENT_BELT
                                        || eai.m_Slot == EquipmentSlot.EQUIPMENT_LEG
                                        || eai.m_Slot == EquipmentSlot.EQUIPMENT_RIGHT_RING
                                        || eai.m_Slot == EquipmentSlot.EQUIPMENT_ASSIST_WEAPON)
                                    {
                                        FocusOnButton(eai.gameObject, Mask.TipsPosition.LEFT, "有[ff0000]红点[-]的槽，说明这个部位有更好的装备了");
                                    }
                                    else
                                    {
                                        FocusOnButton(eai.gameObject, Mask.TipsPosition.RIGHT, "有[ff0000]红点[-]的槽，说明这个部位有更好的装备了");
                                    }
                                    m_Step[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT]++;
                                }
                                else
                                {
                                    // Without a target, the same red-dot search and retry limit as
                                    // GuideFirstEquipment step 6 apply, including the jump to 10
                                    // when betterThanCurrent is false.
                                    bool betterThanCurrent = false;
                                    EquipmentInActorInfo eai = aei.GetFirstHasBetterSlot(out betterThanCurrent);
                                    if (eai == null)
                                    {
                                        Game.GameLogError("hasBatterSlot == null");
                                        retryTimes++;
                                        m_Time = Time.time;
                                    }
                                    else
                                    {
                                        if (eai.m_Slot == EquipmentSlot.EQUIPMENT_AMULET
                                        || eai.m_Slot == EquipmentSlot.EQUIPMENT_BELT
                                        || eai.m_Slot == EquipmentSlot.EQUIPMENT_LEG
                                        || eai.m_Slot == EquipmentSlot.EQUIPMENT_RIGHT_RING
                                        || eai.m_Slot == EquipmentSlot.EQUIPMENT_ASSIST_WEAPON)
                                        {
                                            FocusOnButton(eai.gameObject, Mask.TipsPosition.LEFT, "有[ff0000]红点[-]的槽，说明这个部位有更好的装备了");
                                        }
                                        else
                                        {
                                            FocusOnButton(eai.gameObject, Mask.TipsPosition.RIGHT, "有[ff0000]红点[-]的槽，说明这个部位有更好的装备了");
                                        }
                                        if (betterThanCurrent)
                                        {
                                            m_Step[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT]++;
                                        }
                                        else
                                        {
                                            m_Step[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT] = 10;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                case 7:

                    break;
                case 8:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT]++;
                    break;
                case 9:
                    {
                        if (Time.time - m_Time > 0.1f)
                        {
                            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_TIPS);
                            GameObject buttonDress = go.transform.Find("OperateBackground/Wear").gameObject;
                            FocusOnButton(buttonDress, Mask.TipsPosition.DOWN, "点击这里更换更好的装备");
                            m_Step[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT]++;
                        }
                    }
                    break;
                case 10:
                    break;
                case 11:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT]++;
                    break;
                case 12:
                    {
                        if (Time.time - m_Time > 0.1f)
                        {
                            EquipmentSelectList esl = m_UiManager.OpenPanel(UI_NAME.EQUIPMENT_SELECTOR).GetComponent<EquipmentSelectList>();
                            UIGrid ug = esl.transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
                            GameObject go = ug.GetChild(0).gameObject;
                            // Defaults to the first entry. With a target guid, it scans every
                            // entry for an EquipmentInSelectList carrying that guid and uses that
                            // one instead, keeping the first entry if none matches.
                            if (m_TargetItemGuid != UInt64.MaxValue)
                            {
                                List<Transform> children = ug.GetChildList();
                                foreach (Transform child in children)
                                {
                                    EquipmentInSelectList eis = child.GetComponent<EquipmentInSelectList>();
                                    if (eis != null && eis.m_Guid == m_TargetItemGuid)
                                    {
                                        go = child.gameObject;
                                        break;
                                    }
                                }
                            }

                            if (go != null)
                            {
                                GameObject buttonOk = go.transform.FindChild("OK").gameObject;
                                if (buttonOk != null)
                                {
                                    FocusOnButton(buttonOk, Mask.TipsPosition.DOWN, "点击这个装备，把他穿到身上");
                                    m_Step[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT]++;
                                    break;
                                }
                            }
                            Game.GameLogError("not find something");
                            m_UiManager.ClosePanel(UI_NAME.EQUIPMENT_SELECTOR);
                            m_Step[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT] = 99;
                        }
                    }
                    break;
                case 13:
                    break;
                case 14:
                    {
                        // After the OK click, closes all UI and points at the battle tab. That
                        // click moves 15 to 16, which is default.
                        m_UiManager.CloseAllUi();
                        FocusOnButton(m_BattleTabButton.gameObject, Mask.TipsPosition.UP, "现在，回到战场上去体验一下装备带来的提升吧");
                        m_Step[(int)NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT]++;
                    }
                    break;
                case 15:
                    break;
                default:
                    m_Mask.TransparentMask(false);
                    m_Mask.Off();
                    NextNewbie(NewbieGuideContent.GUIDE_CHANGE_EQUIPMENT);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }

        }
        private void GuideFirstBoss()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_FIRST_BOSS)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_FIRST_BOSS))
            {
                return;
            }

            switch (m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOSS])
            {
                case 0:
                    // Starts only while the battle tab is shown. This guide pauses notifications
                    // with UI_NAME_MAX as the third argument instead of the level-up tips name,
                    // and resumes them with the same argument in default.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_FIRST_BOSS]
                        &&Global.GetMainUi().GetTab() == "battle")
                    {
                        m_CurrentGuide = NewbieGuideContent.GUIDE_FIRST_BOSS;
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOSS]++;
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.UI_NAME_MAX);
                    }
                    break;
                case 1:
                    {
                        // Marks the explored module, points at the Next button and sets the step
                        // straight to 14. The Next click moves 14 to 15, so the scene-info tour in
                        // cases 3 to 13 is passed over on this path.
                        m_UiManager.CloseAllUi();
                        Game.player.m_ModuleOpener.ManulSetIsOk(ModuleOpener.ModuleNameOfGame.EXPLORED);
                        GameObject gameO = m_BattleContent.transform.Find("BattleBaseUiPanel/Container/BattleUI/" +
                            "Explored/Container/Next").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.UP, "探索度满已经满了，让我们去下一个场景");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOSS] = 14;
                    }
                    break;
                case 2:
                    break;
                case 3:
                    {
                        // Each of the steps from 3 to 13 fetches the scene info panel through
                        // OpenPanel and highlights one part of it read-only. The odd step after
                        // each one waits for a tap.
                        SceneInfo si = m_UiManager.OpenPanel(UI_NAME.SCENE_INFO).GetComponent<SceneInfo>();
                        GameObject gameO = si.gameObject.transform.Find("ForNewbieBox").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.CENTER, "开始战斗之前，先介绍一下这个界面");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOSS]++;
                    }
                    break;
                case 4:
                    break;
                case 5:
                    {
                        SceneInfo si = m_UiManager.OpenPanel(UI_NAME.SCENE_INFO).GetComponent<SceneInfo>();
                        GameObject gameO = si.gameObject.transform.Find("ForNewbieBox").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.CENTER, "点击[ff0000]下一关[-]之后弹出这个界面，给出了场景的[ff0000]掉落[-]信息");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOSS]++;
                    }
                    break;
                case 6:
                    break;
                case 7:
                    {
                        SceneInfo si = m_UiManager.OpenPanel(UI_NAME.SCENE_INFO).GetComponent<SceneInfo>();
                        GameObject gameO = si.gameObject.transform.Find("Content/Information/Monster/HeadIcon").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "这是鲜血荒地的守关boss，战胜他之后才可以进入鲜血荒地进行战斗挂机");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOSS]++;
                    }
                    break;
                case 8:
                    break;
                case 9:
                    {
                        SceneInfo si = m_UiManager.OpenPanel(UI_NAME.SCENE_INFO).GetComponent<SceneInfo>();
                        GameObject gameO = si.transform.Find("Content/Information/Item/Frame").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.UP, "这里显示了boss可能掉落的装备部位和品质");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOSS]++;
                    }
                    break;
                case 10:
                    break;
                case 11:
                    {
                        SceneInfo si = m_UiManager.OpenPanel(UI_NAME.SCENE_INFO).GetComponent<SceneInfo>();
                        GameObject gameO = si.transform.Find("Content/Information/Box/FirstDrop/Frame").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.UP, "第一次杀死boss会有很好的宝箱奖励");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOSS]++;
                    }
                    break;
                case 12:
                    break;
                case 13:
                    {
                        SceneInfo si = m_UiManager.OpenPanel(UI_NAME.SCENE_INFO).GetComponent<SceneInfo>();
                        GameObject gameO = si.transform.Find("Content/Information/Box/Frame").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.UP, "平时挂boss也会有宝箱掉落，但是品质要差一点");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOSS]++;
                    }
                    break;
                case 14:
                    break;
                case 15:
                    {
                        // Fetches the scene info panel opened by the Next click and points at the
                        // boss-challenge button. Its click moves 16 to 17, which finishes the
                        // guide and resumes notifications.
                        SceneInfo si = m_UiManager.OpenPanel(UI_NAME.SCENE_INFO).GetComponent<SceneInfo>();
                        GameObject gameO = si.gameObject.transform.Find("Content/OnChallengeBoos").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.DOWN, "现在开始吧！打死boss，掠夺战利品");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOSS]++;
                    }
                    break;
                case 16:
                    break;
                default:
                    NextNewbie(NewbieGuideContent.GUIDE_FIRST_BOSS);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.UI_NAME_MAX);
                    break;
            }
        }

        /// <summary>
        /// A negative answer sets GUIDE_GAMBLE's step to 100, a value with no case, so
        /// GuideGamble's default finishes the guide on its next run.
        /// </summary>
        void m_Dialogue_OnButtonClicked_Gamble(bool yes)
        {
            if (yes)
            {

            }
            else
            {
                m_Step[(int)NewbieGuideContent.GUIDE_GAMBLE] = 100;
            }
        }

        private void GuideGamble()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_GAMBLE)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_GAMBLE))
            {
                return;
            }

            switch (m_Step[(int)NewbieGuideContent.GUIDE_GAMBLE])
            {
                case 0:
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_GAMBLE])
                    {
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_UiManager.CloseAllUi();
                        m_CurrentGuide = NewbieGuideContent.GUIDE_GAMBLE;
                        m_Step[(int)NewbieGuideContent.GUIDE_GAMBLE]++;
                    }
                    break;
                case 1:
                    // Skips the tab click when the player is already in town. Example: on the town
                    // tab, 1 + 2 = 3 goes straight to the pan. On another tab, step 2 waits for
                    // the home-tab click, which also leads to 3.
                    if (Global.GetMainUi().GetTab() == "town")
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_GAMBLE] += 2;
                    }
                    else
                    {
                        FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                        m_Step[(int)NewbieGuideContent.GUIDE_GAMBLE]++;
                    }
                    break;
                case 2:
                    break;
                case 3:
                    // Pans to the white store with the overlay blocking input and town sliding
                    // disabled. Step 4 highlights the store 0.3 s later.
                    m_Time = Time.time;
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    TBPan tb = m_HomeContent.GetComponent<TBPan>();
                    GameObject whitestore = m_HomeContent.transform.Find("Container/WhiteStore").gameObject;
                    tb.FlyTo(whitestore.transform.localPosition * -1f);
                    TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                    ts.EnableIt(false);
                    m_Step[(int)NewbieGuideContent.GUIDE_GAMBLE]++;
                    break;
                case 4:
                    {
                        if (Time.time - m_Time > 0.3f)
                        {
                            m_Mask.TransparentMask(false);
                            GameObject gameO = m_HomeContent.transform.Find("Container/WhiteStore").gameObject;
                            FocusOnButton(gameO, Mask.TipsPosition.DOWN, "进入商店看看新增的商品是啥");
                            m_Step[(int)NewbieGuideContent.GUIDE_GAMBLE]++;
                        }
                    }
                    break;
                case 5:
                    break;
                case 6:
                    {
                        // Opens the gold store and points at its gamble tab. That click moves 7 to
                        // 8.
                        GameObject uiNotify = Global.GetUiManager().OpenPanel(UI_NAME.GOLD_STORE);
                        GameObject tabGO = uiNotify.transform.Find("Tab/tabGambelItem").gameObject;
                        FocusOnButton(tabGO, Mask.TipsPosition.DOWN, "点击这里查看赌博装备");
                        m_Step[(int)NewbieGuideContent.GUIDE_GAMBLE]++;
                    }
                    break;
                case 7:
                    break;
                default:
                    // Default turns the town sliding disabled in step 3 back on before finishing.
                    TownSlide ts1 = m_HomeContent.GetComponent<TownSlide>();
                    ts1.EnableIt(true);
                    NextNewbie(NewbieGuideContent.GUIDE_GAMBLE);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }
        }

        private void GuideFirstMate()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_FIRST_MATE)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_FIRST_MATE))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MATE])
            {
                case 0:
                    // Takes the lock on trigger while the battle tab is shown, even when no battle
                    // is active. It then repeats step 0 every frame until BattleGround reports a
                    // battle mode other than NONE, and other guides stay blocked meanwhile.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_FIRST_MATE] && Global.GetMainUi().GetTab() == "battle")
                    {
                        m_CurrentGuide = NewbieGuideContent.GUIDE_FIRST_MATE;
                        if (m_BattleGround.m_BattleMode != BattleType.NONE)
                        {
                            m_Mask.TransparentMask(true);
                            m_UiManager.CloseAllUi();
                            m_UiManager.CloseCurrentNotify();
                            m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                            m_BattleGround.m_battleUI.EnterMovieMode(true);
                            // During a map push, ControlBattle(2) is applied, and step 1 waits for
                            // the next battle result. Otherwise ControlBattle(0) is applied and
                            // the wait is skipped, since 0 + 2 = 2.
                            if (m_BattleGround.m_BattleState == BattleGroundState.MAP_PUSH_RUNNING)
                            {
                                Game.player.ControlBattle(2);
                                m_BattleGround.onBattleResult += this.m_BattleGround_onBattleResult;
                                m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MATE]++;
                            }
                            else
                            {
                                m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MATE] += 2;
                                Game.player.ControlBattle(0);
                            }
                            m_Time = Time.time;
                        }
                    }
                    break;
                case 1:
                    break;
                case 2:
                    // Once more than a second has passed since step 0 recorded the time, the
                    // "meet1stMate" track starts, and its end moves 3 to 4. After a long
                    // battle-result wait the condition is already true.
                    if (Time.time - m_Time > 1)
                    {
                        m_TrackView.PlayTrack("meet1stMate");
                        m_TrackView.onTrackViewEnd += this.m_TrackView_onTrackViewEnd;
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MATE]++;
                    }
                    break;
                case 3:
                    break;
                default:
                    // Finishes this guide but takes the lock again at once for
                    // GUIDE_FIRST_MATE_END, so no other guide can start in between. Notifications
                    // stay paused and are muted here; GuideFirstMateEnd lifts both.
                    NextNewbie(NewbieGuideContent.GUIDE_FIRST_MATE);
                    m_Mask.TransparentMask(false);
                    m_Mask.Off();
                    m_BattleGround.m_battleUI.EnterMovieMode(false);
                    Global.GetMainUi().m_MuteNotify = true;
                    m_CurrentGuide = NewbieGuideContent.GUIDE_FIRST_MATE_END;
                    break;
            }
        }

        /// <summary>
        /// Advances GUIDE_FIRST_MATE on any battle result, whatever the type or winner, and
        /// unsubscribes so only the first result counts.
        /// </summary>
        void m_BattleGround_onBattleResult(BattleType type, BattleVictor victor)
        {
            m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MATE]++;
            m_BattleGround.onBattleResult -= this.m_BattleGround_onBattleResult;
        }

        /// <summary>
        /// Advances GUIDE_FIRST_MATE when the track view reports an end, then unsubscribes. Each
        /// guide that plays a track has its own one-shot handler like this one, so the end advances
        /// only the guide that started the track.
        /// </summary>
        void m_TrackView_onTrackViewEnd()
        {
            m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MATE]++;
            m_TrackView.onTrackViewEnd -= this.m_TrackView_onTrackViewEnd;
        }

        private void GuideFirstMateEnd()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_FIRST_MATE_END)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_FIRST_MATE_END))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MATE_END])
            {
                case 0:
                    // Has no trigger flag. Holding the lock handed over by GuideFirstMate, it
                    // waits until that guide is stored as finished and the player owns exactly two
                    // actors. It then shows the second actor (index 1), sends the updated team and
                    // requests skills.
                    if (CheckFinished(NewbieGuideContent.GUIDE_FIRST_MATE) && Game.player.ActorCount == 2)
                    {
                        ActorData actor = Game.actors.FindActor(Game.player[1]);
                        GameObject notifyPanel = Global.GetUiManager().OpenNotify(UI_NAME.NOTIFY_PANEL_ACTOR);
                        NotifyPanelActor npc = notifyPanel.GetComponent<NotifyPanelActor>();
                        npc.SetActor(actor, true);
                        SendBattleTeamMessage();
                        Game.player.SendSkillRequest();
                        m_CurrentGuide = NewbieGuideContent.GUIDE_FIRST_MATE_END;
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MATE_END]++;
                    }
                    break;
                default:
                    // Default runs on the next frame and resumes normal play: ControlBattle(1),
                    // finish, resume notifications and clear the mute.
                    Game.player.ControlBattle(1);
                    NextNewbie(NewbieGuideContent.GUIDE_FIRST_MATE_END);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    Global.GetMainUi().m_MuteNotify = false;
                    break;
            }
        }



        private void GuideFirstMedic()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_FIRST_MEDIC)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_FIRST_MEDIC))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC])
            {
                case 0:
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC])
                    {
                        // On trigger: records the time, takes the lock, pauses notifications and
                        // clears the UI.
                        m_Time = Time.time;
                        m_CurrentGuide = NewbieGuideContent.GUIDE_FIRST_MEDIC;
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_UiManager.CloseAllUi();
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC]++;
                    }
                    break;
                case 1:
                    // Same town check as GuideGamble: already in town jumps from 1 to 3, otherwise
                    // the home-tab click gets there.
                    if (Global.GetMainUi().GetTab() == "town")
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC] += 2;
                    }
                    else
                    {
                        FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC]++;
                    }
                    break;
                case 2:
                    break;
                case 3:
                    m_Time = Time.time;
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    TBPan tb = m_HomeContent.GetComponent<TBPan>();
                    GameObject whitestore = m_HomeContent.transform.Find("Container/WhiteStore").gameObject;
                    tb.FlyTo(whitestore.transform.localPosition * -1f);
                    TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                    ts.EnableIt(false);
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC]++;
                    break;
                case 4:
                    {
                        if (Time.time - m_Time > 0.3f)
                        {
                            m_Mask.TransparentMask(false);
                            GameObject gameO = m_HomeContent.transform.Find("Container/WhiteStore").gameObject;
                            FocusOnButton(gameO, Mask.TipsPosition.DOWN, "进入商店");
                            m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC]++;
                        }
                    }
                    break;
                case 5:
                    break;
                case 6:
                    // Turns town sliding back on and points at the potion tab of the gold store.
                    // The click moves 7 to 8, and steps 8 and 9 pass straight through to default.
                    TownSlide ts1 = m_HomeContent.GetComponent<TownSlide>();
                    ts1.EnableIt(true);
                    GameObject uiNotify = Global.GetUiManager().OpenPanel(UI_NAME.GOLD_STORE);
                    GameObject gameG = uiNotify.transform.Find("Tab/tabPotion").gameObject;
                    FocusOnButton(gameG, Mask.TipsPosition.UP, "点击这里查看红药");
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC]++;
                    break;
                case 7:
                    break;
                case 8:
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC]++;
                    break;
                case 9:
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC]++;
                    break;
                default:
                    m_Mask.Off();
                    NextNewbie(NewbieGuideContent.GUIDE_FIRST_MEDIC);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }
        }

        private void GuideFirstMedicUse()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_FIRST_MEDIC_USE)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_FIRST_MEDIC_USE))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC_USE])
            {
                case 0:
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC_USE])
                    {
                        m_CurrentGuide = NewbieGuideContent.GUIDE_FIRST_MEDIC_USE;
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_UiManager.CloseAllUi();
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC_USE]++;
                    }
                    break;
                case 1:
                    // Clicks lead through the actor tab, the medic tab and the first medic setting
                    // slot. Each click moves from an odd waiting step to the next even step.
                    FocusOnButton(m_ActorTabButton, Mask.TipsPosition.UP, "点击英雄分页按钮可以打开角色界面");
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC_USE]++;
                    break;
                case 2:
                    break;
                case 3:
                    {
                        GameObject gameO = m_ActorContent.transform.Find("Tabs/tabMedic").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.UP, "点击这里查看英雄的药水信息");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC_USE]++;
                    }
                    break;
                case 4:
                    break;
                case 5:
                    {
                        GameObject gameO = m_ActorContent.transform.Find("MedicInfo/Container/BuffMedicGroup1/Medic").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.DOWN, "点击这里设置要自动使用什么样的药");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC_USE]++;
                    }
                    break;
                case 6:
                    break;
                case 7:
                    // The click on the medic slot reaches 7, which starts a 0.1 s wait for the
                    // item selector.
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC_USE]++;
                    break;
                case 8:
                    if (Time.time - m_Time > 0.1f)
                    {
                        // Points at the first entry of the item selector. Its click moves 9 to 10,
                        // which points at the boss-only setting button.
                        ItemSelectList isl = m_UiManager.OpenPanel(UI_NAME.ITEM_SELECTOR).GetComponent<ItemSelectList>();
                        UIGrid ug = isl.transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
                        GameObject go = ug.GetChild(0).gameObject;
                        FocusOnButton(go, Mask.TipsPosition.DOWN, "点击选择刚才获得的药水");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC_USE]++;
                    }
                    break;
                case 9:
                    break;
                case 10:
                    {
                        GameObject gameO = m_ActorContent.transform.Find("MedicInfo/Container/BuffMedicGroup1/Boss").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.DOWN, "点击这里设置为打boss才使用这个珍贵的药水");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_MEDIC_USE]++;
                    }
                    break;
                case 11:
                    break;
                default:
                    m_Mask.Off();
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    NextNewbie(NewbieGuideContent.GUIDE_FIRST_MEDIC_USE);
                    break;
            }
        }

        private void GuideFirstCowFarm()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_FIRST_COWFARM)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_FIRST_COWFARM))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_FIRST_COWFARM])
            {
                case 0:
                    // Town pattern shared by several guides: trigger, then a town-tab check (1
                    // straight to 3, or through a click), a pan behind the overlay (3), a
                    // highlight after 0.3 s (4), and the farm info panel's first mode (6).
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_FIRST_COWFARM])
                    {
                        m_UiManager.CloseAllUi();
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_CurrentGuide = NewbieGuideContent.GUIDE_FIRST_COWFARM;
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_COWFARM]++;
                    }
                    break;
                case 1:
                    if (Global.GetMainUi().GetTab() == "town")
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_COWFARM] += 2;
                    }
                    else
                    {
                        FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_COWFARM]++;
                    }
                    break;
                case 2:
                    break;
                case 3:
                    m_Time = Time.time;
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    TBPan tb = m_HomeContent.GetComponent<TBPan>();
                    GameObject whitestore = m_HomeContent.transform.Find("Container/Cow").gameObject;
                    tb.FlyTo(whitestore.transform.localPosition * -1f);
                    TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                    ts.EnableIt(false);
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_COWFARM]++;
                    break;
                case 4:
                    {
                        if (Time.time - m_Time > 0.3f)
                        {
                            m_Mask.TransparentMask(false);
                            GameObject gameO = m_HomeContent.transform.Find("Container/Cow").gameObject;
                            FocusOnButton(gameO, Mask.TipsPosition.DOWN, "奶牛关的入口在这里");
                            m_Step[(int)NewbieGuideContent.GUIDE_FIRST_COWFARM]++;
                        }
                    }
                    break;
                case 5:
                    break;
                case 6:
                    // Turns town sliding back on before opening the cow farm info panel. The mode
                    // click moves 7 to 8, and default finishes.
                    TownSlide ts1 = m_HomeContent.GetComponent<TownSlide>();
                    ts1.EnableIt(true);
                    GameObject uiNotify = m_UiManager.OpenPanel(UI_NAME.COW_FARM_INFO);
                    GameObject gameG = uiNotify.transform.Find("Content/Mode1").gameObject;
                    FocusOnButton(gameG, Mask.TipsPosition.UP, "以你现在的实力，咱们先从简单的打起吧");
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_COWFARM]++;
                    break;
                case 7:
                    break;
                default:
                    NextNewbie(NewbieGuideContent.GUIDE_FIRST_COWFARM);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }
        }

        private void GuideFirstRainBow()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_RAINBOW)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_RAINBOW))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_RAINBOW])
            {
                case 0:
                    // Same flow as GuideFirstCowFarm, but with the Rainbow building and the
                    // RAINBOW_FARM_INFO panel.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_RAINBOW])
                    {
                        m_UiManager.CloseAllUi();
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_CurrentGuide = NewbieGuideContent.GUIDE_RAINBOW;
                        m_Step[(int)NewbieGuideContent.GUIDE_RAINBOW]++;
                    }
                    break;
                case 1:
                    if (Global.GetMainUi().GetTab() == "town")
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_RAINBOW] += 2;
                    }
                    else
                    {
                        FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                        m_Step[(int)NewbieGuideContent.GUIDE_RAINBOW]++;
                    }
                    break;
                case 2:
                    break;
                case 3:
                    m_Time = Time.time;
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    TBPan tb = m_HomeContent.GetComponent<TBPan>();
                    GameObject whitestore = m_HomeContent.transform.Find("Container/Rainbow").gameObject;
                    tb.FlyTo(whitestore.transform.localPosition * -1f);
                    TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                    ts.EnableIt(false);
                    m_Step[(int)NewbieGuideContent.GUIDE_RAINBOW]++;
                    break;
                case 4:
                    {
                        if (Time.time - m_Time > 0.3f)
                        {
                            m_Mask.TransparentMask(false);
                            GameObject gameO = m_HomeContent.transform.Find("Container/Rainbow").gameObject;
                            FocusOnButton(gameO, Mask.TipsPosition.DOWN, "彩虹关的入口在这里");
                            m_Step[(int)NewbieGuideContent.GUIDE_RAINBOW]++;
                        }
                    }
                    break;
                case 5:
                    break;
                case 6:
                    TownSlide ts1 = m_HomeContent.GetComponent<TownSlide>();
                    ts1.EnableIt(true);
                    GameObject uiNotify = m_UiManager.OpenPanel(UI_NAME.RAINBOW_FARM_INFO);
                    GameObject gameG = uiNotify.transform.Find("Content/Mode1").gameObject;
                    FocusOnButton(gameG, Mask.TipsPosition.UP, "以你现在的实力，咱们先从简单的打起吧");
                    m_Step[(int)NewbieGuideContent.GUIDE_RAINBOW]++;
                    break;
                case 7:
                    break;
                default:
                    NextNewbie(NewbieGuideContent.GUIDE_RAINBOW);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }
        }
        private void GuideSceneInvade()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_SCENE_INVADE)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_SCENE_INVADE))
            {
                return;
            }
            // Has no steps of its own. It does nothing unless the step equals exactly 20, and then
            // it finishes the guide. It never takes the lock, and the guard above ensures that
            // NextNewbie resets m_CurrentGuide only while no other guide holds it.
            if (m_Step[(int)NewbieGuideContent.GUIDE_SCENE_INVADE] == 20)
            {
                NextNewbie(NewbieGuideContent.GUIDE_SCENE_INVADE);
            }
        }

        private void GuideSecondMate()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_SECOND_MATE)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_SECOND_MATE))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_SECOND_MATE])
            {
                case 0:
                    // Takes the lock on trigger, then waits at step 0 until a battle mode other
                    // than NONE is active. Only then does it put the overlay up, clear the UI,
                    // pause notifications and start the two-second wait.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_SECOND_MATE])
                    {
                        m_CurrentGuide = NewbieGuideContent.GUIDE_SECOND_MATE;
                        if (m_BattleGround.m_BattleMode != BattleType.NONE)
                        {
                            m_Mask.TransparentMask(true);
                            m_UiManager.CloseAllUi();
                            m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                            m_Time = Time.time;
                            m_Step[(int)NewbieGuideContent.GUIDE_SECOND_MATE]++;
                        }
                    }
                    break;
                case 1:
                    if (Time.time - m_Time > 2)
                    {
                        // Two seconds later: ControlBattle(0), movie mode and the "meet2ndMate"
                        // track, whose end moves 2 to 3.
                        Game.player.ControlBattle(0);
                        m_BattleGround.m_battleUI.EnterMovieMode(true);
                        m_TrackView.PlayTrack("meet2ndMate");
                        m_TrackView.onTrackViewEnd += this.m_TrackView_onTrackViewEnd2;
                        m_Step[(int)NewbieGuideContent.GUIDE_SECOND_MATE]++;
                    }
                    break;
                case 2:
                    break;
                default:
                    // As in GuideFirstMate, finishes and hands the lock to GUIDE_SECOND_MATE_END,
                    // with notifications muted and still paused.
                    NextNewbie(NewbieGuideContent.GUIDE_SECOND_MATE);
                    m_Mask.TransparentMask(false);
                    m_Mask.Off();
                    m_BattleGround.m_battleUI.EnterMovieMode(false);
                    m_CurrentGuide = NewbieGuideContent.GUIDE_SECOND_MATE_END;
                    Global.GetMainUi().m_MuteNotify = true;
                    break;
            }
        }

        /// <summary>
        /// One-shot track-end handler for the second-mate cutscene.
        /// </summary>
        void m_TrackView_onTrackViewEnd2()
        {
            m_Step[(int)NewbieGuideContent.GUIDE_SECOND_MATE]++;
            m_TrackView.onTrackViewEnd -= this.m_TrackView_onTrackViewEnd2;
        }


        private void GuideSecondMateEnd()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_SECOND_MATE_END)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_SECOND_MATE_END))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_SECOND_MATE_END])
            {
                case 0:
                    // Waits until GUIDE_SECOND_MATE is finished and the player owns exactly three
                    // actors, then shows the third (index 2), sends the team and requests skills.
                    if (CheckFinished(NewbieGuideContent.GUIDE_SECOND_MATE) && Game.player.ActorCount == 3)
                    {
                        ActorData actor = Game.actors.FindActor(Game.player[2]);
                        GameObject notifyPanel = Global.GetUiManager().OpenNotify(UI_NAME.NOTIFY_PANEL_ACTOR);
                        NotifyPanelActor npc = notifyPanel.GetComponent<NotifyPanelActor>();
                        npc.SetActor(actor, true);
                        SendBattleTeamMessage();
                        Game.player.SendSkillRequest();
                        m_CurrentGuide = NewbieGuideContent.GUIDE_SECOND_MATE_END;
                        m_Step[(int)NewbieGuideContent.GUIDE_SECOND_MATE_END]++;
                    }
                    break;
                default:
                    // Restarts the map fight at HasDefeatedBossLevel before returning control with
                    // ControlBattle(1).
                    Game.player.GoBattle(BattleType.MAP_FIGHT, Game.player.HasDefeatedBossLevel);
                    Game.player.ControlBattle(1);
                    NextNewbie(NewbieGuideContent.GUIDE_SECOND_MATE_END);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    Global.GetMainUi().m_MuteNotify = false;
                    break;
            }

        }


        private void GuideThirdMate()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_THIRD_MATE)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_THIRD_MATE))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_THIRD_MATE])
            {
                case 0:
                    // Same as GuideSecondMate, except that step 1 does not call ControlBattle(0)
                    // before the "meet3rdMate" track.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_THIRD_MATE])
                    {
                        m_CurrentGuide = NewbieGuideContent.GUIDE_THIRD_MATE;
                        if (m_BattleGround.m_BattleMode != BattleType.NONE)
                        {
                            m_UiManager.CloseAllUi();
                            m_Mask.TransparentMask(true);
                            m_Time = Time.time;
                            m_Step[(int)NewbieGuideContent.GUIDE_THIRD_MATE]++;
                            m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        }
                    }
                    break;
                case 1:
                    if (Time.time - m_Time > 2)
                    {
                        m_BattleGround.m_battleUI.EnterMovieMode(true);
                        m_TrackView.PlayTrack("meet3rdMate");
                        m_TrackView.onTrackViewEnd += this.m_TrackView_onTrackViewEnd3;
                        m_Step[(int)NewbieGuideContent.GUIDE_THIRD_MATE]++;
                    }
                    break;
                case 2:
                    break;
                default:
                    NextNewbie(NewbieGuideContent.GUIDE_THIRD_MATE);
                    m_Mask.TransparentMask(false);
                    m_Mask.Off();
                    m_BattleGround.m_battleUI.EnterMovieMode(false);
                    m_CurrentGuide = NewbieGuideContent.GUIDE_THIRD_MATE_END;
                    Global.GetMainUi().m_MuteNotify = true;
                    break;
            }
        }


        /// <summary>
        /// One-shot track-end handler for the third-mate cutscene.
        /// </summary>
        void m_TrackView_onTrackViewEnd3()
        {
            m_Step[(int)NewbieGuideContent.GUIDE_THIRD_MATE]++;
            m_TrackView.onTrackViewEnd -= this.m_TrackView_onTrackViewEnd3;
        }


        private void GuideThirdMateEnd()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_THIRD_MATE_END)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_THIRD_MATE_END))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_THIRD_MATE_END])
            {
                case 0:
                    // Needs four actors and shows the fourth (index 3). Unlike the earlier end
                    // guides, it requests skills without sending a new team.
                    if (CheckFinished(NewbieGuideContent.GUIDE_THIRD_MATE) && Game.player.ActorCount == 4)
                    {
                        ActorData actor = Game.actors.FindActor(Game.player[3]);
                        GameObject notifyPanel = Global.GetUiManager().OpenNotify(UI_NAME.NOTIFY_PANEL_ACTOR);
                        NotifyPanelActor npc = notifyPanel.GetComponent<NotifyPanelActor>();
                        npc.SetActor(actor, true);
                        Game.player.SendSkillRequest();
                        m_CurrentGuide = NewbieGuideContent.GUIDE_THIRD_MATE_END;
                        m_Step[(int)NewbieGuideContent.GUIDE_THIRD_MATE_END]++;
                    }
                    break;
                default:
                    Game.player.GoBattle(BattleType.MAP_FIGHT, Game.player.HasDefeatedBossLevel);
                    Game.player.ControlBattle(1);
                    NextNewbie(NewbieGuideContent.GUIDE_THIRD_MATE_END);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    Global.GetMainUi().m_MuteNotify = false;
                    break;
            }

        }

        /// <summary>
        /// Subscribed only between steps 6 and 8 of GuideFirstSkill. Any skill-data change on any
        /// actor moves that guide from 7 to 8.
        /// </summary>
        void actors_OnActorDataChange(ulong guid, ActorManager.ACTOR_DATA_CHANGE_TYPE type, int value, int oldValue)
        {
            if (type == ActorManager.ACTOR_DATA_CHANGE_TYPE.SKILL_DATA)
            {
                m_Step[(int)NewbieGuideContent.GUIDE_FIRST_SKILL]++;
            }
        }
        private void GuideFirstSkill()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_FIRST_SKILL)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_FIRST_SKILL))
            {
                return;
            }

            switch (m_Step[(int)NewbieGuideContent.GUIDE_FIRST_SKILL])
            {
                case 0:
                    // Starts only when no notify is open, so the dialogue is not stacked on top of
                    // another one. The end of dialogue 9055 moves 1 to 2.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_FIRST_SKILL]
                        && !m_UiManager.HasAnyNotifyOpened())
                    {
                        m_CurrentGuide = NewbieGuideContent.GUIDE_FIRST_SKILL;
                        m_UiManager.CloseAllUi();
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        ShowDialogue(9055);
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_SKILL]++;
                    }
                    break;
                case 1:
                    break;
                case 2:
                    FocusOnButton(m_ActorTabButton, Mask.TipsPosition.UP, "点击英雄分页按钮可以打开角色界面");
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_SKILL]++;
                    break;
                case 3:
                    break;
                case 4:
                    {
                        GameObject gameO = m_ActorContent.transform.Find("Tabs/tabSkill").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.UP, "点击这里查看英雄的技能信息");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_SKILL]++;
                    }
                    break;
                case 5:
                    break;
                case 6:
                    // After the skill tab click, starts listening for skill data changes; step 7
                    // then waits for one.
                    Game.actors.OnActorDataChange += actors_OnActorDataChange;
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_SKILL]++;
                    break;
                case 7:
                    break;
                case 8:
                    // Stops listening once the change has arrived, then waits 0.3 s.
                    Game.actors.OnActorDataChange -= actors_OnActorDataChange;
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_SKILL]++;
                    break;
                case 9:
                    if (Time.time - m_Time > 0.3f)
                    {
                        ActorData ad = Game.actors.FindActor(0);
                        GameObject gameO = m_ActorContent.transform.Find("SkillInfo/FocusArea").gameObject;
                        // The focus area is read-only and shows no overlay (ignorClick true,
                        // transparentMask false), so the player can drag. A hand slides from the
                        // first active skill to the first in-use slot. With no active skill, the
                        // guide logs and jumps to 99, and the break in the else branch leaves the
                        // switch.
                        FocusOnArea(gameO, Mask.TipsPosition.CENTER, "把新学会的技能拖到技能栏中", true, false);
                        GameObject skillO = null;
                        GameObject targetO = m_ActorContent.transform.Find("SkillInfo/InUseSkill/InUseSkill1").gameObject;
                        GameObject listO = m_ActorContent.transform.Find("SkillInfo/SkillList/Activate/Grid").gameObject;
                        if (listO.transform.childCount > 0)
                        {
                            skillO = listO.transform.GetChild(0).gameObject;
                        }
                        else
                        {
                            Game.GameLogError("can not fild skill in skill list");
                            m_Step[(int)NewbieGuideContent.GUIDE_FIRST_SKILL] = 99;
                            break;
                        }
                        m_Mask.HandSlide(skillO.transform.position, targetO.transform.position);
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_SKILL]++;
                    }
                    break;
                case 10:
                    {
                        bool animationStart = false;
                        // Polls the first three skill slots of every actor and advances once any
                        // slot holds a skillgroupid other than -1 or 0. Example: slots -1, 0, 12
                        // on the first actor; the third slot counts and the step becomes 11. The
                        // inner break and the animationStart check stop both loops, so the step
                        // rises only once.
                        for (int i = 0; i < Game.player.ActorCount; i++)
                        {
                            ActorData ad = Game.actors.FindActor(i);
                            for (int j = 0; j < 3; j++)
                            {
                                if (ad.m_SettingSkills[j].skillgroupid != -1 && ad.m_SettingSkills[j].skillgroupid != 0)
                                {
                                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_SKILL]++;
                                    animationStart = true;
                                    break;
                                }
                            }
                            if (animationStart)
                            {
                                break;
                            }
                        }
                    }
                    break;
                case 11:
                    {
                        GameObject gameO = m_ActorContent.transform.Find("SkillInfo/InUseSkill/InUseSkill1").gameObject;
                        // Read-only highlight of the filled slot, advanced by a tap. The battle
                        // tab click that follows ends the guide.
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "在战斗中会自动使用这个技能了", false, true);
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_SKILL]++;
                    }
                    break;
                case 12:
                    break;
                case 13:
                    {
                        FocusOnButton(m_BattleTabButton.gameObject, Mask.TipsPosition.UP, "回到战场上看看技能使用的效果吧");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_SKILL]++;
                    }
                    break;
                case 14:
                    break;
                default:
                    m_Mask.Off();
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    NextNewbie(NewbieGuideContent.GUIDE_FIRST_SKILL);
                    break;
            }
        }

        /// <summary>
        /// Skill group id in the first actor's first setting slot, taken just before the drag in
        /// GuideSecondSkill; step 7 waits for it to change.
        /// </summary>
        int lastSkill = -1;
        /// <summary>
        /// Config index that GuideFirstLegendGemExchange prefers in the item selector; -1 means no
        /// preference.
        /// </summary>
        private int m_toSelectConfigIndex = -1;
        private void GuideSecondSkill()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_SECOND_SKILL)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_SECOND_SKILL))
            {
                return;
            }

            switch (m_Step[(int)NewbieGuideContent.GUIDE_SECOND_SKILL])
            {
                case 0:
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_SECOND_SKILL]
                        && !m_UiManager.HasAnyNotifyOpened())
                    {
                        m_CurrentGuide = NewbieGuideContent.GUIDE_SECOND_SKILL;
                        m_UiManager.CloseAllUi();
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_Step[(int)NewbieGuideContent.GUIDE_SECOND_SKILL]++;
                    }
                    break;
                case 1:
                    FocusOnButton(m_ActorTabButton, Mask.TipsPosition.UP, "点击英雄分页按钮可以打开角色界面");
                    m_Step[(int)NewbieGuideContent.GUIDE_SECOND_SKILL]++;
                    break;
                case 2:
                    break;
                case 3:
                    {
                        GameObject gameO = m_ActorContent.transform.Find("Tabs/tabSkill").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.UP, "点击这里查看新解锁的技能");
                        m_Step[(int)NewbieGuideContent.GUIDE_SECOND_SKILL]++;
                    }
                    break;
                case 4:
                    break;
                case 5:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_SECOND_SKILL]++;
                    break;
                case 6:
                    if (Time.time - m_Time > 0.1f)
                    {
                        ActorData ad = Game.actors.FindActor(0);
                        // Remembers the current first slot before the drag, then slides the hand
                        // from the second active skill (index 1) to that slot. At least two active
                        // skills are needed; otherwise the guide logs and jumps to 99.
                        lastSkill = Game.actors.FindActor(0).m_SettingSkills[0].skillgroupid;
                        GameObject gameO = m_ActorContent.transform.Find("SkillInfo/FocusArea").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "新学会的是单体技能，适合单个的强力怪物，把他拖上去替换之前的技能", true, false);
                        GameObject skillO = null;
                        GameObject targetO = m_ActorContent.transform.Find("SkillInfo/InUseSkill/InUseSkill1").gameObject;
                        GameObject listO = m_ActorContent.transform.Find("SkillInfo/SkillList/Activate/Grid").gameObject;
                        if (listO.transform.childCount > 1)
                        {
                            skillO = listO.transform.GetChild(1).gameObject;
                        }
                        else
                        {
                            Game.GameLogError("can not fild skill in skill list");
                            m_Step[(int)NewbieGuideContent.GUIDE_SECOND_SKILL] = 99;
                            break;
                        }
                        m_Mask.HandSlide(skillO.transform.position, targetO.transform.position);
                        m_Step[(int)NewbieGuideContent.GUIDE_SECOND_SKILL]++;
                    }
                    break;
                case 7:
                    {
                        ActorData ad = Game.actors.FindActor(0);
                        // Advances as soon as the first slot holds a different group id. Example:
                        // lastSkill 3 and the slot now 7 moves on. Dropping the same skill back
                        // leaves the guide waiting.
                        if (ad.m_SettingSkills[0].skillgroupid != lastSkill)
                        {
                            m_Step[(int)NewbieGuideContent.GUIDE_SECOND_SKILL]++;
                        }
                    }
                    break;
                case 8:
                    {
                        GameObject gameO = m_ActorContent.transform.Find("SkillInfo/InUseSkill/InUseSkill1").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "在战斗中会自动使用这个技能了", false, true);
                        m_Step[(int)NewbieGuideContent.GUIDE_SECOND_SKILL]++;
                    }
                    break;
                case 9:
                    break;
                case 10:
                    {
                        FocusOnButton(m_BattleTabButton.gameObject, Mask.TipsPosition.UP, "伤十指不如断一指，看看单体技能的效果吧");
                        m_Step[(int)NewbieGuideContent.GUIDE_SECOND_SKILL]++;
                    }
                    break;
                case 11:
                    break;
                default:
                    m_Mask.Off();
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    NextNewbie(NewbieGuideContent.GUIDE_SECOND_SKILL);
                    break;
            }
        }

        private void GuideSecondMateSkill()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_MATE_SKILL)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_MATE_SKILL))
            {
                return;
            }

            switch (m_Step[(int)NewbieGuideContent.GUIDE_MATE_SKILL])
            {
                case 0:
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_MATE_SKILL]
                        && !m_UiManager.HasAnyNotifyOpened())
                    {
                        m_CurrentGuide = NewbieGuideContent.GUIDE_MATE_SKILL;
                        m_UiManager.CloseAllUi();
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_Step[(int)NewbieGuideContent.GUIDE_MATE_SKILL]++;
                    }
                    break;
                case 1:
                    FocusOnButton(m_ActorTabButton, Mask.TipsPosition.UP, "点击英雄分页按钮可以打开角色界面");
                    m_Step[(int)NewbieGuideContent.GUIDE_MATE_SKILL]++;
                    break;
                case 2:
                    break;
                case 3:
                    {
                        // Points at the second head in the actor list, then at the skill tab,
                        // then, after 0.1 s, at a tap-to-continue highlight of the skill area.
                        GameObject gameO = m_ActorContent.transform.Find("ActorList/Container/Head2").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.UP, "点击新英雄的头像");
                        m_Step[(int)NewbieGuideContent.GUIDE_MATE_SKILL]++;
                    }
                    break;
                case 4:
                    break;
                case 5:
                    {
                        GameObject gameO = m_ActorContent.transform.Find("Tabs/tabSkill").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.UP, "点击这里查看技能");
                        m_Step[(int)NewbieGuideContent.GUIDE_MATE_SKILL]++;
                    }
                    break;
                case 6:
                    break;
                case 7:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_MATE_SKILL]++;
                    break;
                case 8:
                    if (Time.time - m_Time > 0.1f)
                    {
                        GameObject gameO = m_ActorContent.transform.Find("SkillInfo/FocusArea").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "新同伴还没有设置技能，给TA选几个NB的技能吧");
                        m_Step[(int)NewbieGuideContent.GUIDE_MATE_SKILL]++;
                    }
                    break;
                case 9:
                    break;
                default:
                    m_Mask.Off();
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    NextNewbie(NewbieGuideContent.GUIDE_MATE_SKILL);
                    break;
            }
        }
        #region 祭坛指引
        /// <summary>
        /// Battle-start listener for the altar guide. Once that guide is stored finished, it
        /// unsubscribes itself. While another guide holds the lock, it ignores the start.
        /// Otherwise, a map fight started with an altar id other than -1 while the altar is near
        /// enough bumps the altar step.
        /// </summary>
        void m_BattleGround_onBattleStart(BattleType type, int altarId, int bossId, int bossConfigId)
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_ALTAR))
            {
                m_BattleGround.onBattleStart -= this.m_BattleGround_onBattleStart;
                return;
            }

            if (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_ALTAR)
            {
                return;
            }

            if (type == BattleType.MAP_FIGHT
                && altarId != -1
                && m_BattleGround.AltarNearEnough())
            {
                m_Step[(int)NewbieGuideContent.GUIDE_ALTAR]++;
            }
        }

        /// <summary>
        /// One-shot: the first altar click after step 3 moves 4 to 5 and unsubscribes.
        /// </summary>
        void m_BattleGround_onAltarClicked(int altarId)
        {
            m_Step[(int)NewbieGuideContent.GUIDE_ALTAR]++;
            m_BattleGround.onAltarClicked -= this.m_BattleGround_onAltarClicked;
        }

        private void GuideAltar()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_ALTAR)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_ALTAR))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_ALTAR])
            {
                case 0:
                    // Starts without a trigger flag, as soon as the battle tab is shown and
                    // BattleGround reports the altar near enough.
                    if (Global.GetMainUi().GetTab() == "battle"
                        && m_BattleGround.AltarNearEnough())
                    {
                        m_CurrentGuide = NewbieGuideContent.GUIDE_ALTAR;
                        m_Step[(int)NewbieGuideContent.GUIDE_ALTAR]++;
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    }
                    break;
                case 1:
                    // Clears the UI and mask, applies ControlBattle(0) and opens dialogue 38; its
                    // end moves 2 to 3.
                    m_UiManager.CloseAllUi();
                    m_Mask.Off();
                    Game.player.ControlBattle(0);
                    ShowDialogue(38);
                    m_Step[(int)NewbieGuideContent.GUIDE_ALTAR]++;
                    break;
                case 2:
                    break;
                case 3:
                    {
                        GameObject gameO = m_BattleContent.transform.Find("BattleBaseUiPanel/Container/BattleGroundCollider").gameObject;
                        // SetMaskOnIt with its defaults hides the hand and circle, so they are
                        // placed again explicitly at fixed battlefield coordinates, with the tip
                        // beside them. Listening for the altar click starts only after the
                        // highlight is in place.
                        SetMaskOnIt(gameO, Mask.TipsPosition.UP, "");
                        m_Mask.HandGoto(true, new Vector2(-10.2f, 0.3f), Mask.TipsPosition.DOWN);
                        m_Mask.CircleGoto(true, new Vector2(-10.2f, 0.3f));
                        m_Mask.TipsGoto(true, new Vector2(-9.7f, 0.3f), Mask.TipsPosition.CENTER, "点击战场的任意地方激活祭坛效果");
                        m_Step[(int)NewbieGuideContent.GUIDE_ALTAR]++;
                        m_BattleGround.onAltarClicked += this.m_BattleGround_onAltarClicked;
                    }
                    break;
                case 4:
                    break;
                default:
                    // Default hands control back with ControlBattle(1), removes the mask, finishes
                    // and resumes notifications.
                    Game.player.ControlBattle(1);
                    m_Mask.Off();
                    NextNewbie(NewbieGuideContent.GUIDE_ALTAR);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }

        }
        #endregion

        #region 死亡指引
        /// <summary>
        /// A negative answer to dialogue 46 sets the step to 5, which GuideDeath treats as done. A
        /// positive answer relies on the dialogue's end to bump 4 to 5 instead.
        /// </summary>
        void m_Dialogue_OnButtonClicked_Death(bool yes)
        {
            if (yes)
            {

            }
            else
            {
                m_Step[(int)NewbieGuideContent.GUIDE_DEATH] = 5;
            }
        }
        /// <summary>
        /// Counts the first player-side death. Monster deaths are ignored. Once the guide is
        /// finished, the listener removes itself. While another guide holds the lock, it stays
        /// subscribed and waits for a later death. Otherwise it unsubscribes and moves the step
        /// from 1 to 2.
        /// </summary>
        void m_BattleGround_onActorDie(UInt64 guid, bool isMonster, bool isBoss, int bossId)
        {
            if (isMonster)
            {
                return;
            }
            if (CheckFinished(NewbieGuideContent.GUIDE_DEATH))
            {
                m_BattleGround.onActorDie -= this.m_BattleGround_onActorDie;
                return;
            }

            if (m_CurrentGuide!=NewbieGuideContent.GUIDE_MAX && m_CurrentGuide!=NewbieGuideContent.GUIDE_DEATH)
            {
                return;
            }

            m_BattleGround.onActorDie -= this.m_BattleGround_onActorDie;
            m_Step[(int)NewbieGuideContent.GUIDE_DEATH]++;
        }
        private void GuideDeath()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_DEATH)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_DEATH))
            {
                return;
            }

            // Uses a chain of ifs rather than a switch, so several stages can run in one call.
            // Step 0 subscribes and becomes 1 in the same call. Step 2 becomes 3 in the same call,
            // but the one-second check in 3 fails that frame because m_Time was just set.
            if (m_Step[(int)NewbieGuideContent.GUIDE_DEATH] == 0)
            {
                m_BattleGround.onActorDie += this.m_BattleGround_onActorDie;
                m_Step[(int)NewbieGuideContent.GUIDE_DEATH]++;
            }

            // Step 2 is reached only through the death listener. The guide takes the lock here,
            // not when it subscribes.
            if (m_Step[(int)NewbieGuideContent.GUIDE_DEATH] == 2)
            {
                m_Time = Time.time;
                m_Mask.TransparentMask(true);
                m_CurrentGuide = NewbieGuideContent.GUIDE_DEATH;
                m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                m_Step[(int)NewbieGuideContent.GUIDE_DEATH]++;
            }
            if (m_Step[(int)NewbieGuideContent.GUIDE_DEATH] == 3)
            {
                if (Time.time - m_Time > 1.0f)
                {
                    m_Mask.TransparentMask(false);
                    // After one second, opens dialogue 46 and hooks its answer. Either the
                    // dialogue's end or a negative answer brings the step to 5.
                    ShowDialogue(46).OnButtonClicked += this.m_Dialogue_OnButtonClicked_Death;
                    m_Step[(int)NewbieGuideContent.GUIDE_DEATH]++;
                }
            }
            // Uses >= rather than ==, so any value from 5 upward finishes the guide.
            if (m_Step[(int)NewbieGuideContent.GUIDE_DEATH] >= 5)
            {
                NextNewbie(NewbieGuideContent.GUIDE_DEATH);
                m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
            }
        }
        #endregion

        private void GuideBuyEquipment()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_BUY_EQUIPMENT)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_BUY_EQUIPMENT))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_BUY_EQUIPMENT])
            {
                case 0:
                    // The trigger jumps from 0 to 2. The lock and the notification pause are taken
                    // on the next frame, in step 2.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_BUY_EQUIPMENT])
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_BUY_EQUIPMENT] += 2;
                    }
                    break;
                case 1:
                    break;
                case 2:
                    m_UiManager.CloseAllUi();
                    m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    m_CurrentGuide = NewbieGuideContent.GUIDE_BUY_EQUIPMENT;
                    m_Step[(int)NewbieGuideContent.GUIDE_BUY_EQUIPMENT]++;
                    break;
                case 3:
                    // Town check written the other way round: outside town it points at the home
                    // tab (3 to 4, then the click to 5); in town, 3 + 2 = 5.
                    if (Global.GetMainUi().GetTab() != "town")
                    {
                        FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                        m_Step[(int)NewbieGuideContent.GUIDE_BUY_EQUIPMENT]++;
                    }
                    else
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_BUY_EQUIPMENT] += 2;
                    }
                    break;
                case 4:
                    break;
                case 5:
                    // Pans to the store behind the overlay; step 6 waits 0.5 s and removes the
                    // overlay.
                    m_Time = Time.time;
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    TBPan tb = m_HomeContent.GetComponent<TBPan>();
                    GameObject whitestore = m_HomeContent.transform.Find("Container/WhiteStore").gameObject;
                    tb.FlyTo(whitestore.transform.localPosition * -1f);
                    TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                    ts.EnableIt(false);
                    m_Step[(int)NewbieGuideContent.GUIDE_BUY_EQUIPMENT]++;
                    break;
                case 6:
                    {
                        if (Time.time - m_Time > 0.5f)
                        {
                            m_Mask.TransparentMask(false);
                            m_Step[(int)NewbieGuideContent.GUIDE_BUY_EQUIPMENT]++;
                        }
                    }
                    break;
                case 7:
                    // Highlights the store. Its click moves 8 to 9, which turns sliding back on
                    // and blocks input for another 0.5 s while the store opens.
                    m_Time = Time.time;
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    GameObject whitestore1 = m_HomeContent.transform.Find("Container/WhiteStore").gameObject;
                    FocusOnButton(whitestore1, Mask.TipsPosition.DOWN, "这里就是营地的商店了，点进去看看有什么好东西在卖");
                    m_Step[(int)NewbieGuideContent.GUIDE_BUY_EQUIPMENT]++;
                    break;
                case 8:
                    break;
                case 9:
                    TownSlide ts1 = m_HomeContent.GetComponent<TownSlide>();
                    ts1.EnableIt(true);
                    m_Time = Time.time;
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    m_Step[(int)NewbieGuideContent.GUIDE_BUY_EQUIPMENT]++;
                    break;
                case 10:
                    if (Time.time - m_Time > 0.5f)
                    {
                        m_Mask.TransparentMask(false);
                        m_Step[(int)NewbieGuideContent.GUIDE_BUY_EQUIPMENT]++;
                    }
                    break;
                case 11:
                    {
                        // Uses the first entry of the store's random item list for two read-only
                        // highlights, first its ArrowUp and then its Icon. With an empty list, the
                        // guide logs and jumps to 99.
                        GameObject gameO = Global.GetUiManager().OpenPanel(UI_NAME.GOLD_STORE);
                        GameObject uiGrid = gameO.transform.Find("RandomItemList/Grid").gameObject;
                        if (uiGrid.transform.childCount > 0)
                        {
                            FocusOnArea(uiGrid.transform.GetChild(0).transform.Find("ArrowUp").gameObject, Mask.TipsPosition.DOWN, "这里显示了穿上这件装备之后的能力变化");
                            m_Step[(int)NewbieGuideContent.GUIDE_BUY_EQUIPMENT]++;
                        }
                        else
                        {
                            Game.GameLogError("not find item, could be used");
                            m_Step[(int)NewbieGuideContent.GUIDE_BUY_EQUIPMENT] = 99;
                        }
                    }
                    break;
                case 12:
                    break;
                case 13:
                    {
                        GameObject gameO = Global.GetUiManager().OpenPanel(UI_NAME.GOLD_STORE);
                        GameObject uiGrid = gameO.transform.Find("RandomItemList/Grid").gameObject;
                        if (uiGrid.transform.childCount > 0)
                        {
                            FocusOnArea(uiGrid.transform.GetChild(0).transform.Find("Icon").gameObject, Mask.TipsPosition.DOWN, "点击装备的图标可以看到具体的属性");
                            m_Step[(int)NewbieGuideContent.GUIDE_BUY_EQUIPMENT]++;
                        }
                        else
                        {
                            Game.GameLogError("not find item, could be used");
                            m_Step[(int)NewbieGuideContent.GUIDE_BUY_EQUIPMENT] = 99;
                        }
                    }
                    break;
                case 14:
                    break;
                default:
                    m_Mask.Off();
                    // Default also closes any equipment tips panel opened by tapping the icon.
                    m_UiManager.ClosePanel(UI_NAME.EQUIPMENT_TIPS);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    NextNewbie(NewbieGuideContent.GUIDE_BUY_EQUIPMENT);
                    break;
            }
        }

        private void GuideFirstLegendGemEmbed()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED])
            {
                case 0:
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED])
                    {
                        // Clears m_TargetItemGuid at the start, so step 13 uses the first glyph
                        // gem in the bag unless the guid is set again before then.
                        m_TargetItemGuid = UInt64.MaxValue;
                        m_UiManager.CloseAllUi();
                        FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                        m_CurrentGuide = NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED;
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED]++;
                    }
                    break;
                case 1:
                    break;
                case 2:
                    {
                        m_Time = Time.time;
                        m_Mask.Off();
                        m_Mask.TransparentMask(true);
                        TBPan tb = m_HomeContent.GetComponent<TBPan>();
                        GameObject bank = m_HomeContent.transform.Find("Container/Bank").gameObject;
                        tb.FlyTo(bank.transform.localPosition * -1f);
                        TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                        ts.EnableIt(false);
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED]++;
                    }
                    break;
                case 3:
                    if (Time.time - m_Time > 0.3f)
                    {
                        m_Mask.TransparentMask(false);
                        GameObject gameO = m_HomeContent.transform.Find("Container/Bank").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.DOWN, "点击仓库");
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED]++;
                    }
                    break;
                case 4:
                    break;
                case 5:
                    {
                        TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                        ts.EnableIt(true);
                        GameObject gameO = null;
                        Bank bank = m_UiManager.OpenPanel(UI_NAME.BANK).GetComponent<Bank>();
                        gameO = bank.transform.Find("Tab/tabGlyphGem").gameObject;
                        if (gameO != null)
                        {
                            FocusOnButton(gameO, Mask.TipsPosition.DOWN, "切换到传奇宝石页");
                            m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED]++;
                        }
                        else
                        {
                            m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED] = 99;
                        }
                    }

                    break;
                case 6:
                    break;
                case 7:
                    GameObject itemGameO = null;
                    Bank bank1;
                    ActorData mainActor = Game.actors.FindActor(Game.player[0]);
                    bank1 = m_UiManager.OpenPanel(UI_NAME.BANK).GetComponent<Bank>();
                    bank1.OnShow();
                    // Points at the first item on the glyph-gem page, not at a guid.
                    itemGameO = bank1.FocusOnItemByIndex(0);
                    if (itemGameO != null)
                    {
                        FocusOnButton(itemGameO, Mask.TipsPosition.DOWN, "这就是刚才获得的传奇宝石，点击它");
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED]++;
                    }
                    else
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED] = 99;
                    }
                    break;
                case 8:
                    break;
                case 9:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED]++;
                    break;
                case 10:
                    if (Time.time - m_Time > 0.2f)
                    {
                        // After 0.2 s, points at the right-hand button of the item tips. Its click
                        // moves 11 to 12.
                        GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.ITEM_TIPS);
                        GameObject buttonEmbed = go.transform.Find("OperateBackground/RightBtn").gameObject;
                        FocusOnButton(buttonEmbed, Mask.TipsPosition.DOWN, "点击这里把传奇宝石镶嵌到装备上");
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED]++;
                    }
                    break;
                case 11:
                    break;
                case 12:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED]++;
                    break;
                case 13:
                    {
                        if (Time.time - m_Time > 0.1f)
                        {
                            Item currentGlyph = null;
                            // Picks the gem: the first glyph gem in the bag when no target guid is
                            // set (an empty list jumps to 99), otherwise the item with that guid.
                            if (m_TargetItemGuid == UInt64.MaxValue)
                            {
                                List<Item> glyphs = Game.bag.GetAllGlyphGem();
                                if (glyphs.Count <= 0)
                                {
                                    Game.GameLogError("not find legend gem");
                                    m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED] = 99;
                                    break;
                                }
                                currentGlyph = glyphs[0];
                            }
                            else
                            {
                                currentGlyph = Game.bag.GetItemByGuid(m_TargetItemGuid);
                            }

                            // The gem's legend attribute type, or -1 when the lookup returns null,
                            // decides which function button of the selector to use. Types 0 and 1
                            // both try the amulet button and then the assist-weapon button. Types
                            // 2, 3 and 4 map to arm, main weapon and ring, with no second choice.
                            // Any other type leaves both names null.
                            int legendaryAttributeType = -1;
                            LegendAttribute la = Game.equipmentmgr.GetLegendAttrData(currentGlyph.data.extra_data_id);
                            if (la != null)
                            {
                                legendaryAttributeType = la.m_type;
                            }
                            string keyWord = null;
                            string keyWord2 = null;
                            if (legendaryAttributeType == 0)
                            {
                                keyWord = "I_eAmulet";
                                keyWord2 = "I_eAssitWeapon";
                            }
                            else if (legendaryAttributeType == 1)
                            {
                                keyWord = "I_eAmulet";
                                keyWord2 = "I_eAssitWeapon";
                            }
                            else if (legendaryAttributeType == 2)
                            {
                                keyWord = "I_eArm";
                            }
                            else if (legendaryAttributeType == 3)
                            {
                                keyWord = "I_eMainWeapon";
                            }
                            else if (legendaryAttributeType == 4)
                            {
                                keyWord = "I_eRing";
                            }
                            EquipmentSelectList esl = m_UiManager.OpenPanel(UI_NAME.EQUIPMENT_SELECTOR).GetComponent<EquipmentSelectList>();
                            Transform functionGO = esl.transform.Find("FunctionList/Grid/" + keyWord);
                            GameObject funcitonButton = null;
                            if (functionGO != null)
                            {
                                funcitonButton = functionGO.gameObject;
                            }
                            // Fallback order is the first name, then the second name, then the
                            // first button in the grid. Example: type 0 with neither an amulet nor
                            // an assist-weapon button uses grid child 0, or jumps to 99 if the
                            // grid is empty. Type 3 without a main-weapon button jumps to 99 at
                            // once, since it has no second name.
                            if (funcitonButton == null)
                            {
                                if (keyWord2 == null)
                                {
                                    Game.GameLogError("not find legend gem function for equipment");
                                    m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED] = 99;
                                    break;
                                }
                                functionGO = esl.transform.Find("FunctionList/Grid/" + keyWord2);
                                if (functionGO == null)
                                {
                                    Transform tfGrid = esl.transform.Find("FunctionList/Grid");
                                    if (tfGrid.childCount == 0)
                                    {
                                        Game.GameLogError("not find legend gem function for equipment");
                                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED] = 99;
                                        break;
                                    }
                                    funcitonButton = tfGrid.GetChild(0).gameObject;
                                }
                                else
                                {
                                    funcitonButton = functionGO.gameObject;
                                }
                            }

                            if (funcitonButton != null)
                            {
                                FocusOnButton(funcitonButton, Mask.TipsPosition.DOWN, "选择这个装备类型");
                                m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED]++;
                                break;
                            }
                            Game.GameLogError("not find something");
                            m_UiManager.ClosePanel(UI_NAME.EQUIPMENT_SELECTOR);
                            m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED] = 99;
                        }
                    }
                    break;
                case 14:
                    break;
                case 15:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED]++;
                    break;
                case 16:
                    {
                        if (Time.time - m_Time > 0.1f)
                        {
                            EquipmentSelectList esl = m_UiManager.OpenPanel(UI_NAME.EQUIPMENT_SELECTOR).GetComponent<EquipmentSelectList>();
                            UIGrid ug = esl.transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
                            List<Transform> tgs = ug.GetChildList();
                            // After 0.1 s, points at the OK button of the first equipment in the
                            // list. If it is not found, the guide logs, closes the selector and
                            // jumps to 99.
                            GameObject go = ug.GetChild(0).gameObject;

                            if (go != null)
                            {
                                GameObject buttonOk = go.transform.FindChild("OK").gameObject;
                                if (buttonOk != null)
                                {
                                    FocusOnButton(buttonOk, Mask.TipsPosition.DOWN, "选择这个装备");
                                    m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED]++;
                                    break;
                                }
                            }
                            Game.GameLogError("not find something");
                            m_UiManager.ClosePanel(UI_NAME.EQUIPMENT_SELECTOR);
                            m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED] = 99;
                        }
                    }
                    break;
                case 17:
                    break;
                case 18:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED]++;
                    break;
                case 19:
                    {
                        if (Time.time - m_Time > 0.5)
                        {
                            // Half a second after the choice, a read-only highlight of the gem
                            // icon in the equipment tips shows the embed; the close button and the
                            // battle tab come next.
                            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_TIPS);
                            GameObject skillbarsmall = go.transform.Find("Background/ScrollView/Grid/Skill1/Frame").gameObject;
                            FocusOnArea(skillbarsmall, Mask.TipsPosition.DOWN, "传奇宝石的图标出现在这里说明镶嵌成功了");
                            m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED]++;
                        }
                    }
                    break;
                case 20:
                    break;
                case 21:
                    {
                        GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_TIPS);
                        GameObject buttonClose = go.transform.Find("Background/ButtonCancel").gameObject;
                        FocusOnButton(buttonClose, Mask.TipsPosition.LEFT, "点击这里关闭装备tips");
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED]++;
                    }
                    break;
                case 22:
                    break;
                case 23:
                    {
                        m_UiManager.CloseAllUi();
                        FocusOnButton(m_BattleTabButton.gameObject, Mask.TipsPosition.UP, "回到战场上去体验一下传奇宝石吧");
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED]++;
                    }
                    break;
                case 24:
                    break;
                default:
                    // Default clears the target guid again so a later guide does not pick it up.
                    m_TargetItemGuid = UInt64.MaxValue;
                    m_Mask.Off();
                    NextNewbie(NewbieGuideContent.GUIDE_LEGEND_GEM_EMBED);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }
        }

        private void GuideFirstBox()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_FIRST_BOX)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_FIRST_BOX))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOX])
            {
                case 0:
                    // Starts by pointing at the home tab, without closing open UI or checking the
                    // current tab.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_FIRST_BOX])
                    {
                        FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                        m_CurrentGuide = NewbieGuideContent.GUIDE_FIRST_BOX;
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOX]++;
                    }
                    break;
                case 1:
                    break;
                case 2:
                    {
                        m_Time = Time.time;
                        m_Mask.Off();
                        m_Mask.TransparentMask(true);
                        TBPan tb = m_HomeContent.GetComponent<TBPan>();
                        GameObject bank = m_HomeContent.transform.Find("Container/Bank").gameObject;
                        tb.FlyTo(bank.transform.localPosition * -1f);
                        TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                        ts.EnableIt(false);
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOX]++;
                    }
                    break;
                case 3:
                    if (Time.time - m_Time > 0.3f)
                    {
                        m_Mask.TransparentMask(false);
                        GameObject gameO = m_HomeContent.transform.Find("Container/Bank").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.DOWN, "点击仓库");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOX]++;
                    }
                    break;
                case 4:
                    break;
                case 5:
                    {
                        TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                        ts.EnableIt(true);
                        Bank bank = m_UiManager.OpenPanel(UI_NAME.BANK).GetComponent<Bank>();
                        GameObject gameO = bank.transform.Find("Tab/tabItem").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.DOWN, "点击切换到道具背包栏");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOX]++;
                    }
                    break;
                case 6:
                    break;
                case 7:
                    GameObject itemGameO = null;
                    Bank bank1 = m_UiManager.OpenPanel(UI_NAME.BANK).GetComponent<Bank>();
                    bank1.OnShow();
                    // With no target guid, the bank's own box search is used; with one, the item
                    // is looked up by guid. The guid is reset to MaxValue whether or not an item
                    // was found, and a miss logs and jumps to 99.
                    if (m_TargetItemGuid == UInt64.MaxValue)
                    {
                        itemGameO = bank1.FocusOnBox();
                    }
                    else
                    {
                        itemGameO = bank1.FocusOnEquipmentForGuid(m_TargetItemGuid);
                    }
                    if (itemGameO != null)
                    {
                        FocusOnButton(itemGameO, Mask.TipsPosition.DOWN, "点击刚才获得的这个宝箱");
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOX]++;
                    }
                    else
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOX] = 99;
                        Game.GameLogError("can not find box");
                    }
                    m_TargetItemGuid = UInt64.MaxValue;
                    break;
                case 8:
                    break;
                case 9:
                    // Resumes notifications already at this point, before pointing at the tips
                    // panel's left button.
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    GameObject bgo = m_UiManager.OpenPanel(UI_NAME.ITEM_TIPS).transform.Find("OperateBackground/LeftBtn").gameObject;
                    FocusOnButton(bgo, Mask.TipsPosition.DOWN, "点击这里，打开所有宝箱");
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOX]++;
                    break;
                case 10:
                    break;
                case 11:
                    // After the open-all click, the mask is removed and the guide waits two
                    // seconds in step 12 before finishing.
                    m_Mask.Off();
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOX]++;
                    break;
                case 12:
                    if (Time.time - m_Time > 2)
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_BOX]++;
                    }
                    break;
                default:
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    NextNewbie(NewbieGuideContent.GUIDE_FIRST_BOX);
                    break;
            }
        }


        private void GuideFirstLegendGemLevel()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL])
            {
                case 0:
                    // Takes the lock on trigger; the usual town check follows.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL])
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL]++;
                        m_CurrentGuide = NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL;
                        m_UiManager.CloseAllUi();
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    }
                    break;
                case 1:
                    if (Global.GetMainUi().GetTab() != "town")
                    {
                        FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL]++;
                    }
                    else
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL] += 2;
                    }
                    break;
                case 2:
                    break;
                case 3:
                    // Pans to the Horadric building. Step 4 waits 0.5 s, step 5 highlights the
                    // building, and after its click step 7 turns sliding back on while step 8
                    // waits another 0.5 s for the panel.
                    m_Time = Time.time;
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    TBPan tb = m_HomeContent.GetComponent<TBPan>();
                    GameObject horadric = m_HomeContent.transform.Find("Container/Horadric").gameObject;
                    tb.FlyTo(horadric.transform.localPosition * -1f);
                    TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                    ts.EnableIt(false);
                    m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL]++;
                    break;
                case 4:
                    {
                        if (Time.time - m_Time > 0.5f)
                        {
                            m_Mask.TransparentMask(false);
                            m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL]++;
                        }
                    }
                    break;
                case 5:
                    m_Time = Time.time;
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    GameObject gameO0 = m_HomeContent.transform.Find("Container/Horadric").gameObject;
                    FocusOnButton(gameO0, Mask.TipsPosition.DOWN, "在赫拉迪克方块里面进行传奇宝石的升级");
                    m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL]++;
                    break;
                case 6:
                    break;
                case 7:
                    TownSlide ts1 = m_HomeContent.GetComponent<TownSlide>();
                    ts1.EnableIt(true);
                    m_Time = Time.time;
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL]++;
                    break;
                case 8:
                    if (Time.time - m_Time > 0.5f)
                    {
                        m_Mask.TransparentMask(false);
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL]++;
                    }
                    break;
                case 9:
                    {
                        // Leads through the Horadric panel: the gem-enhance function, the source
                        // slot, the first entry of the item selector after 0.1 s, and then the OK
                        // button.
                        GameObject gameO = Global.GetUiManager().OpenPanel(UI_NAME.HORADRIC_PANEL);
                        GameObject gameO1 = gameO.transform.Find("FunctionList/Grid/I_eGlyphGemEnhance").gameObject;
                        FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "点击传奇养成功能");
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL]++;
                    }
                    break;
                case 10:
                    break;
                case 11:
                    {
                        GameObject gameO = Global.GetUiManager().OpenPanel(UI_NAME.HORADRIC_PANEL);
                        GameObject gameO1 = gameO.transform.Find("GlyphGemEnhance/SourceItem").gameObject;
                        FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "点击这里选择需要升级的传奇宝石");
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL]++;
                    }
                    break;
                case 12:
                    break;
                case 13:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL]++;
                    break;
                case 14:
                    {
                        if (Time.time - m_Time > 0.1f)
                        {
                            GameObject selectList = m_UiManager.OpenPanel(UI_NAME.ITEM_SELECTOR).gameObject;
                            UIGrid ug = selectList.transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
                            // If the first selector entry is not found, the guide logs, closes the
                            // selector and jumps to 99.
                            GameObject gameO = ug.GetChild(0).gameObject;
                            if (gameO != null)
                            {
                                FocusOnButton(gameO, Mask.TipsPosition.DOWN, "选择这个传奇宝石");
                                m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL]++;
                                break;
                            }
                            Game.GameLogError("not find something");
                            m_UiManager.ClosePanel(UI_NAME.ITEM_SELECTOR);
                            m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL] = 99;
                        }
                    }
                    break;
                case 15:
                    break;
                case 16:
                    {
                        GameObject gameO = Global.GetUiManager().OpenPanel(UI_NAME.HORADRIC_PANEL);
                        GameObject gameO1 = gameO.transform.Find("ButtoOk").gameObject;
                        FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "点击确定升级传奇宝石");
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL]++;
                    }
                    break;
                case 17:
                    break;
                default:
                    m_Mask.Off();
                    NextNewbie(NewbieGuideContent.GUIDE_LEGEND_GEM_LEVEL);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }
        }

        private void GuideFirstColosseum()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_COLOSSEUM)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_COLOSSEUM))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_COLOSSEUM])
            {
                case 0:
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_COLOSSEUM])
                    {
                        FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                        m_CurrentGuide = NewbieGuideContent.GUIDE_COLOSSEUM;
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_Step[(int)NewbieGuideContent.GUIDE_COLOSSEUM]++;
                    }
                    break;
                case 1:
                    break;
                case 2:
                    {
                        // Pans to the Arena. The step numbers run one lower than in the town-check
                        // guides because step 0 already asks for the home tab.
                        m_Time = Time.time;
                        m_Mask.Off();
                        m_Mask.TransparentMask(true);
                        TBPan tb = m_HomeContent.GetComponent<TBPan>();
                        GameObject horadric = m_HomeContent.transform.Find("Container/Arena").gameObject;
                        tb.FlyTo(horadric.transform.localPosition * -1f);
                        TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                        ts.EnableIt(false);
                        m_Step[(int)NewbieGuideContent.GUIDE_COLOSSEUM]++;
                    }
                    break;
                case 3:
                    {
                        if (Time.time - m_Time > 0.3f)
                        {
                            m_Mask.TransparentMask(false);
                            GameObject gameO1 = m_HomeContent.transform.Find("Container/Arena").gameObject;
                            FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "点击竞技场");
                            m_Step[(int)NewbieGuideContent.GUIDE_COLOSSEUM]++;
                        }
                    }
                    break;
                case 4:
                    break;
                case 5:
                    {
                        TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                        ts.EnableIt(true);
                        // Three read-only arena highlights follow, each advanced by a tap: the
                        // opponents, the rewards row and the store tab.
                        GameObject gameO = m_UiManager.OpenPanel(UI_NAME.ARENA);
                        GameObject gameO1 = gameO.transform.Find("Content/Hourspvp/ForNewbieGuide").gameObject;
                        FocusOnArea(gameO1, Mask.TipsPosition.DOWN, "每两个小时，系统会刷出9个对手，你可以逐个挑战他们", false, true);
                        m_Step[(int)NewbieGuideContent.GUIDE_COLOSSEUM]++;
                    }
                    break;
                case 6:
                    break;
                case 7:
                    {
                        GameObject gameO = m_UiManager.OpenPanel(UI_NAME.ARENA);
                        GameObject gameO1 = gameO.transform.Find("Content/Hourspvp/HeadAndBottom/ForNewbieGuide").gameObject;
                        FocusOnArea(gameO1, Mask.TipsPosition.DOWN, "战胜他们中的1个、4个、和9个，会获得战斗奖励：荣誉值", false, true);
                        m_Step[(int)NewbieGuideContent.GUIDE_COLOSSEUM]++;
                    }
                    break;
                case 8:
                    break;
                case 9:
                    {
                        GameObject gameO = m_UiManager.OpenPanel(UI_NAME.ARENA);
                        GameObject gameO1 = gameO.transform.Find("Tab/Store").gameObject;
                        FocusOnArea(gameO1, Mask.TipsPosition.DOWN, "用荣誉值，在竞技场商店可以购买套装和传奇宝石", false, true);
                        m_Step[(int)NewbieGuideContent.GUIDE_COLOSSEUM]++;
                    }
                    break;
                case 10:
                    break;
                case 11:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_COLOSSEUM]++;
                    break;
                case 12:
                    {
                        // Retries every 0.1 s until the opponent grid has a first child, then
                        // points at its challenge icon. It shares retryTimes with the other
                        // polling guides, and once the counter passes 10 the guide jumps to 99.
                        if (retryTimes > 10)
                        {
                            Game.GameLogError("not find something for 10 times");
                            m_Step[(int)NewbieGuideContent.GUIDE_COLOSSEUM] = 99;
                            retryTimes = 0;
                        }
                        else
                        {
                            if (Time.time - m_Time > 0.1f)
                            {
                                GameObject gameO = m_UiManager.OpenPanel(UI_NAME.ARENA);
                                UIGrid ug = gameO.transform.Find("Content/Hourspvp/OpponentScrollView/Grid").GetComponent<UIGrid>();
                                Transform child = ug.GetChild(0);
                                if (child != null)
                                {
                                    GameObject gameO1 = child.Find("Challenge/Icon").gameObject;
                                    FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "以这个家伙为第一个目标，开始你的竞技场称霸之旅吧！");
                                    m_Step[(int)NewbieGuideContent.GUIDE_COLOSSEUM]++;
                                    break;
                                }
                                Game.GameLogError("not find something");
                                m_Time = Time.time;
                                retryTimes++;
                            }
                        }
                    }
                    break;
                case 13:
                    break;
                default:
                    NextNewbie(NewbieGuideContent.GUIDE_COLOSSEUM);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }
        }

        private void GuideFirstArena()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_ARENA)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_ARENA))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_ARENA])
            {
                case 0:
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_ARENA])
                    {
                        FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                        m_CurrentGuide = NewbieGuideContent.GUIDE_ARENA;
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_Step[(int)NewbieGuideContent.GUIDE_ARENA]++;
                    }
                    break;
                case 1:
                    break;
                case 2:
                    {
                        m_Time = Time.time;
                        m_Mask.Off();
                        m_Mask.TransparentMask(true);
                        TBPan tb = m_HomeContent.GetComponent<TBPan>();
                        GameObject horadric = m_HomeContent.transform.Find("Container/Arena").gameObject;
                        tb.FlyTo(horadric.transform.localPosition * -1f);
                        TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                        ts.EnableIt(false);
                        m_Step[(int)NewbieGuideContent.GUIDE_ARENA]++;
                    }
                    break;
                case 3:
                    {
                        if (Time.time - m_Time > 0.3f)
                        {
                            m_Mask.TransparentMask(false);
                            GameObject gameO1 = m_HomeContent.transform.Find("Container/Arena").gameObject;
                            FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "点击竞技场");
                            m_Step[(int)NewbieGuideContent.GUIDE_ARENA]++;
                        }
                    }
                    break;
                case 4:
                    break;
                case 5:
                    {
                        // Skips the arena tour of GuideFirstColosseum: turns sliding back on and
                        // goes straight to the opponent poll in step 6.
                        TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                        ts.EnableIt(true);
                        m_Time = Time.time;
                        m_Step[(int)NewbieGuideContent.GUIDE_ARENA]++;
                    }
                    break;
                case 6:
                    {
                        if (retryTimes > 10)
                        {
                            Game.GameLogError("not find something for 10 times");
                            m_Step[(int)NewbieGuideContent.GUIDE_ARENA] = 99;
                            retryTimes = 0;
                        }
                        else
                        {
                            if (Time.time - m_Time > 0.1f)
                            {
                                GameObject gameO = m_UiManager.OpenPanel(UI_NAME.ARENA);
                                UIGrid ug = gameO.transform.Find("Content/Hourspvp/OpponentScrollView/Grid").GetComponent<UIGrid>();
                                Transform child = ug.GetChild(0);
                                if (child != null)
                                {
                                    GameObject gameO1 = child.Find("Challenge/Icon").gameObject;
                                    FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "跟这个家伙来一场酣畅淋漓的战斗吧");
                                    m_Step[(int)NewbieGuideContent.GUIDE_ARENA]++;
                                    break;
                                }
                                Game.GameLogError("not find something");
                                m_Time = Time.time;
                                retryTimes++;
                            }
                        }
                    }
                    break;
                case 7:
                    break;
                default:
                    NextNewbie(NewbieGuideContent.GUIDE_ARENA);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }
        }

        private void GuideExploredProgress()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_EXPLORED_PROGRESS)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_EXPLORED_PROGRESS))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_EXPLORED_PROGRESS])
            {
                case 0:
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_EXPLORED_PROGRESS])
                    {
                        m_Time = Time.time;
                        m_UiManager.CloseAllUi();
                        m_Mask.TransparentMask(true);
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_CurrentGuide = NewbieGuideContent.GUIDE_EXPLORED_PROGRESS;
                        m_Step[(int)NewbieGuideContent.GUIDE_EXPLORED_PROGRESS]++;
                    }
                    break;
                case 1:
                    // Example: on the battle tab, 1 + 3 = 4 goes straight to the highlights.
                    // Elsewhere, 1 + 1 = 2 points at the battle tab, whose click moves 3 to 4.
                    if (Global.GetMainUi().GetTab() == "battle")
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_EXPLORED_PROGRESS] += 3;
                    }
                    else
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_EXPLORED_PROGRESS] += 1;
                    }
                    break;
                case 2:
                    FocusOnButton(m_BattleTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到战场");
                    m_Step[(int)NewbieGuideContent.GUIDE_EXPLORED_PROGRESS]++;
                    break;
                case 3:
                    break;
                case 4:
                    {
                        GameObject gameO = m_BattleContent.transform.Find("BattleBaseUiPanel/Container/BattleUI/" +
                            "Explored/Container").gameObject;
                        // Four read-only highlights of the explored panel follow, each advanced by
                        // a tap; the first one also marks the explored module.
                        FocusOnArea(gameO, Mask.TipsPosition.UP, "这里显示了你在当前场景的探索度");
                        Game.player.m_ModuleOpener.ManulSetIsOk(ModuleOpener.ModuleNameOfGame.EXPLORED);
                        m_Step[(int)NewbieGuideContent.GUIDE_EXPLORED_PROGRESS]++;
                    }
                    break;
                case 5:
                    break;
                case 6:
                    {
                        GameObject gameO = m_BattleContent.transform.Find("BattleBaseUiPanel/Container/BattleUI/" +
                            "Explored/Container").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.UP, "当探索度满了之后，就可以去下一个场景挂机了");
                        m_Step[(int)NewbieGuideContent.GUIDE_EXPLORED_PROGRESS]++;
                    }
                    break;
                case 7:
                    break;
                case 8:
                    {
                        GameObject gameO = m_BattleContent.transform.Find("BattleBaseUiPanel/Container/BattleUI/" +
                            "Explored/Container").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.UP, "罗格郊外的下一个场景就是[ff0000]鲜血荒地[-]");
                        m_Step[(int)NewbieGuideContent.GUIDE_EXPLORED_PROGRESS]++;
                    }
                    break;
                case 9:
                    break;
                case 10:
                    {
                        GameObject gameO = m_BattleContent.transform.Find("BattleBaseUiPanel/Container/BattleUI/" +
                            "Explored/Container").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.UP, "现在，杀小怪，等着探索度涨起来就好了");
                        m_Step[(int)NewbieGuideContent.GUIDE_EXPLORED_PROGRESS]++;
                    }
                    break;
                case 11:
                    break;
                default:
                    m_Mask.Off();
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    NextNewbie(NewbieGuideContent.GUIDE_EXPLORED_PROGRESS);
                    break;
            }
        }




        /// <summary>
        /// One-shot track-end handler for the Andariel cutscene.
        /// </summary>
        void m_TrackView_onTrackViewEndFindAndariel()
        {
            m_Step[(int)NewbieGuideContent.GUIDE_FIND_ANDARIEL]++;
            m_TrackView.onTrackViewEnd -= this.m_TrackView_onTrackViewEndFindAndariel;
        }

        private void GuideFindAndariel()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_FIND_ANDARIEL)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_FIND_ANDARIEL))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_FIND_ANDARIEL])
            {
                case 0:
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_FIND_ANDARIEL])
                    {
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_CurrentGuide = NewbieGuideContent.GUIDE_FIND_ANDARIEL;
                        // Already on the battle tab: 0 + 2 = 2 runs the cutscene on the next
                        // frame. Otherwise the battle-tab click moves 1 to 2.
                        if (Global.GetMainUi().GetTab() == "battle")
                        {
                            m_Step[(int)NewbieGuideContent.GUIDE_FIND_ANDARIEL] += 2;
                        }
                        else
                        {
                            FocusOnButton(m_BattleTabButton.gameObject, Mask.TipsPosition.UP, "点击[00ff00]战斗[-]分页，可以看到战斗情况。");
                            m_Step[(int)NewbieGuideContent.GUIDE_FIND_ANDARIEL]++;
                        }
                    }
                    break;
                case 1:
                    break;
                case 2:
                    // The cutscene setup mirrors GuideStartOnhook step 2 without sending a team or
                    // starting a fight: UI cleared, ControlBattle(0), overlay, movie mode, camera
                    // control and the "foundAndariel" track, whose end moves 3 to 4.
                    m_UiManager.CloseAllUi();
                    Game.player.ControlBattle(0);
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    m_BattleGround.m_battleUI.EnterMovieMode(true);
                    m_BattleGround.TakeCameraControl(true);
                    m_TrackView.PlayTrack("foundAndariel");
                    m_TrackView.onTrackViewEnd += this.m_TrackView_onTrackViewEndFindAndariel;
                    m_Step[(int)NewbieGuideContent.GUIDE_FIND_ANDARIEL]++;
                    break;
                case 3:
                    break;
                default:
                    // Default undoes the cutscene state before finishing.
                    m_BattleGround.m_battleUI.EnterMovieMode(false);
                    m_Mask.Off();
                    m_Mask.TransparentMask(false);
                    m_BattleGround.TakeCameraControl(false);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    NextNewbie(NewbieGuideContent.GUIDE_FIND_ANDARIEL);
                    break;
            }
        }

        private void GuideRMB()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_RMB)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_RMB))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_RMB])
            {
                case 0:
                    // The trigger jumps from 0 to 2. Step 2 takes the lock, and step 3 runs the
                    // town check.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_RMB])
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_RMB] += 2;
                    }
                    break;
                case 1:
                    break;
                case 2:
                    m_UiManager.CloseAllUi();
                    m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    m_CurrentGuide = NewbieGuideContent.GUIDE_RMB;
                    m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                    break;
                case 3:
                    if (Global.GetMainUi().GetTab() != "town")
                    {
                        FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                        m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                    }
                    else
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_RMB] += 2;
                    }
                    break;
                case 4:
                    break;
                case 5:
                    {
                        GameObject gameO = m_HomeContent.transform.Find("ButtonDraw").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.LEFT, "点击这里打开召唤界面");
                        m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                    }
                    break;
                case 6:
                    break;
                case 7:
                    {
                        // Three read-only highlights of the draw panel entries, Draw3, Draw2 and
                        // Draw1, come before the actual draw.
                        GameObject gameO = Global.GetUiManager().OpenPanel(UI_NAME.DRAW_PANEL);
                        GameObject gameO1 = gameO.transform.Find("Draw3").gameObject;
                        FocusOnArea(gameO1, Mask.TipsPosition.DOWN, "使用好友送给你的友情值，可以在这里进行召唤", false, true);
                        m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                    }
                    break;
                case 8:
                    break;
                case 9:
                    {
                        GameObject gameO = Global.GetUiManager().OpenPanel(UI_NAME.DRAW_PANEL);
                        GameObject gameO1 = gameO.transform.Find("Draw2").gameObject;
                        FocusOnArea(gameO1, Mask.TipsPosition.DOWN, "使用金币，可以在这里进行召唤", false, true);
                        m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                    }
                    break;
                case 10:
                    break;
                case 11:
                    {
                        GameObject gameO = Global.GetUiManager().OpenPanel(UI_NAME.DRAW_PANEL);
                        GameObject gameO1 = gameO.transform.Find("Draw1").gameObject;
                        FocusOnArea(gameO1, Mask.TipsPosition.DOWN, "使用珍贵的钻石，可以在这里进行召唤，召唤出来的东西是最好的", false, true);
                        m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                    }
                    break;
                case 12:
                    break;
                case 13:
                    {
                        // Points at the frame of Draw2 and then at the OK button of the common
                        // draw tips. After that click, step 17 removes the mask and blocks input.
                        GameObject gameO = Global.GetUiManager().OpenPanel(UI_NAME.DRAW_PANEL);
                        GameObject gameO1 = gameO.transform.Find("Draw2/Frame").gameObject;
                        FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "现在我们用金币尝试一下吧");
                        m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                    }
                    break;
                case 14:
                    break;
                case 15:
                    {
                        GameObject gameO = Global.GetUiManager().OpenPanel(UI_NAME.COMMON_DRAW_TIPS);
                        GameObject gameO1 = gameO.transform.Find("Background/ButtonOk").gameObject;
                        FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "点击确认开始召唤");
                        m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                    }
                    break;
                case 16:
                    break;
                case 17:
                    {
                        m_Mask.Off();
                        m_Mask.TransparentMask(true);
                        m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                    }
                    break;
                case 18:

                    // Waits until the player's scene trigger manager reports that it handled an
                    // item notify. Step 19 then waits until that notify is actually open before
                    // removing the overlay and highlighting it.
                    if (Game.player.m_SceneTriggerManager.HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM))
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                    }
                    break;
                case 19:
                    {
                        // Steps 19, 21 and 23 do nothing on a frame where the item notify is not
                        // open, so they just try again on the next frame.
                        GameObject gameO = Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.NOTIFY_PANEL_ITEM);
                        if (gameO != null)
                        {
                            m_Mask.TransparentMask(false);
                            GameObject gameO1 = gameO.transform.Find("Background").gameObject;
                            FocusOnArea(gameO1, Mask.TipsPosition.DOWN, "魔尘可以用来强化装备", false, true);
                            m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                        }
                    }
                    break;
                case 20:
                    break;
                case 21:
                    {
                        GameObject gameO = Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.NOTIFY_PANEL_ITEM);
                        if (gameO != null)
                        {
                            GameObject gameO1 = gameO.transform.Find("Background/ClickIcon").gameObject;
                            FocusOnArea(gameO1, Mask.TipsPosition.DOWN, "点击图标可以看到具体的说明", false, true);
                            m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                        }
                    }
                    break;
                case 22:
                    break;
                case 23:
                    {
                        GameObject gameO = Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.NOTIFY_PANEL_ITEM);
                        if (gameO != null)
                        {
                            GameObject gameO1 = gameO.transform.Find("Close").gameObject;
                            FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "关闭这个界面，我们试一下钻石召唤");
                            m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                        }
                    }
                    break;
                case 24:
                    break;
                case 25:
                    {
                        // Second round with Draw1 and the crystal draw tips, followed by the same
                        // notify wait and three highlights as steps 17 to 23.
                        GameObject gameO = Global.GetUiManager().OpenPanel(UI_NAME.DRAW_PANEL);
                        GameObject gameO1 = gameO.transform.Find("Draw1/Frame").gameObject;
                        FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "点击这里开始钻石召唤");
                        m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                    }
                    break;
                case 26:
                    break;
                case 27:
                    {
                        GameObject gameO = Global.GetUiManager().OpenPanel(UI_NAME.CRYSTAL_DRAW_TIPS);
                        GameObject gameO1 = gameO.transform.Find("Background/DrawL/Frame").gameObject;
                        FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "召唤一次");
                        m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                    }
                    break;
                case 28:
                    break;
                case 29:
                    {
                        m_Mask.Off();
                        m_Mask.TransparentMask(true);
                        m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                    }
                    break;
                case 30:
                    if (Game.player.m_SceneTriggerManager.HandleNotify(UI_NAME.NOTIFY_PANEL_ITEM))
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                    }
                    break;
                case 31:
                    {
                        GameObject gameO = Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.NOTIFY_PANEL_ITEM);
                        if (gameO != null)
                        {
                            m_Mask.TransparentMask(false);
                            GameObject gameO1 = gameO.transform.Find("Background").gameObject;
                            FocusOnArea(gameO1, Mask.TipsPosition.DOWN, "哇，一颗传奇宝石", false, true);
                            m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                        }
                    }
                    break;
                case 32:
                    break;
                case 33:
                    {
                        GameObject gameO = Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.NOTIFY_PANEL_ITEM);
                        if (gameO != null)
                        {
                            GameObject gameO1 = gameO.transform.Find("Background/Info").gameObject;
                            FocusOnArea(gameO1, Mask.TipsPosition.DOWN, "传奇宝石拥有非凡的魔力，可以极大的提高你的能力", false, true);
                            m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                        }
                    }
                    break;
                case 34:
                    break;
                case 35:
                    {
                        GameObject gameO = Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.NOTIFY_PANEL_ITEM);
                        if (gameO != null)
                        {
                            GameObject gameO1 = gameO.transform.Find("Close").gameObject;
                            FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "关闭这个界面，去试试传奇宝石的力量");
                            m_Step[(int)NewbieGuideContent.GUIDE_RMB]++;
                        }
                    }
                    break;
                case 36:
                    break;
                default:
                    // Default finishes the guide and then turns the overlay back on.
                    m_Mask.Off();
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    NextNewbie(NewbieGuideContent.GUIDE_RMB);
                    m_Mask.TransparentMask(true);
                    break;
            }
        }

        private void GuideEnhance()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_ENHANCE)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_ENHANCE))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE])
            {
                case 0:
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_ENHANCE])
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE]++;
                        m_CurrentGuide = NewbieGuideContent.GUIDE_ENHANCE;
                        m_UiManager.CloseAllUi();
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    }
                    break;
                case 1:
                    if (Global.GetMainUi().GetTab() != "town")
                    {
                        FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                        m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE]++;
                    }
                    else
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE] += 2;
                    }
                    break;
                case 2:
                    break;
                case 3:
                    m_Time = Time.time;
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    TBPan tb = m_HomeContent.GetComponent<TBPan>();
                    TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                    ts.EnableIt(false);
                    GameObject horadric = m_HomeContent.transform.Find("Container/Horadric").gameObject;
                    tb.FlyTo(horadric.transform.localPosition * -1f);
                    m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE]++;
                    break;
                case 4:
                    {
                        if (Time.time - m_Time > 0.5f)
                        {
                            m_Mask.TransparentMask(false);
                            m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE]++;
                        }
                    }
                    break;
                case 5:
                    m_Time = Time.time;
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    GameObject home = m_HomeContent.transform.Find("Container/Horadric").gameObject;
                    FocusOnButton(home, Mask.TipsPosition.DOWN, "在赫拉迪克方块里面进行装备的强化");
                    m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE]++;
                    break;
                case 6:
                    break;
                case 7:
                    {
                        m_Time = Time.time;
                        m_Mask.Off();
                        m_Mask.TransparentMask(true);
                        TownSlide ts1 = m_HomeContent.GetComponent<TownSlide>();
                        ts1.EnableIt(true);
                        m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE]++;
                    }
                    break;
                case 8:
                    if (Time.time - m_Time > 0.5f)
                    {
                        m_Mask.TransparentMask(false);
                        m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE]++;
                    }
                    break;
                case 9:
                    {
                        // Stores the Horadric panel in m_CurrentPanel for steps 11, 19, 21 and 23.
                        m_CurrentPanel = Global.GetUiManager().OpenPanel(UI_NAME.HORADRIC_PANEL);
                        GameObject gameO = m_CurrentPanel.transform.Find("FunctionList/Grid/I_eEquipEnhance").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.DOWN, "点击装备强化功能");
                        m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE]++;
                    }
                    break;
                case 10:
                    break;
                case 11:
                    {
                        GameObject gameO = m_CurrentPanel.transform.Find("EquipEnhance/SourceItem").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.DOWN, "点击这里选择需要强化的装备");
                        m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE]++;
                    }
                    break;
                case 12:
                    break;
                case 13:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE]++;
                    // Advances before doing the work, then opens the equipment selector and
                    // scrolls its function grid to the main-weapon button.
                    EquipmentSelectList esl5 = m_UiManager.OpenPanel(UI_NAME.EQUIPMENT_SELECTOR).GetComponent<EquipmentSelectList>();
                    GameObject go5 = esl5.transform.Find("FunctionList/Grid").gameObject;
                    UIGrid ug5 = go5.GetComponent<UIGrid>();
                    Transform fw15 = esl5.transform.Find("FunctionList/Grid/I_eMainWeapon");
                    List<Transform> children = ug5.GetChildList();
                    ug5.MoveToChild(children.IndexOf(fw15));
                    break;
                case 14:
                    {
                        if (Time.time - m_Time > 0.1f)
                        {
                            // After 0.1 s, points at the main-weapon function button. If it is
                            // absent, the guide logs, closes the selector and jumps to 99.
                            EquipmentSelectList esl1 = m_UiManager.OpenPanel(UI_NAME.EQUIPMENT_SELECTOR).GetComponent<EquipmentSelectList>();
                            Transform fw = esl1.transform.Find("FunctionList/Grid/I_eMainWeapon");
                            GameObject defaultButton = null;
                            if (fw != null)
                            {
                                defaultButton = fw.gameObject;
                            }
                            if (defaultButton != null)
                            {
                                FocusOnButton(defaultButton, Mask.TipsPosition.DOWN, "先强化主手武器效果会比较好");
                                m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE]++;
                                break;
                            }
                            Game.GameLogError("not find something");
                            m_UiManager.ClosePanel(UI_NAME.EQUIPMENT_SELECTOR);
                            m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE] = 99;
                        }
                    }
                    break;
                case 15:
                    break;
                case 16:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE]++;
                    break;
                case 17:
                    {
                        if (Time.time - m_Time > 0.1f)
                        {
                            GameObject selectList = m_UiManager.OpenPanel(UI_NAME.EQUIPMENT_SELECTOR).gameObject;
                            UIGrid ug = selectList.transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
                            int i;
                            GameObject gameO = null;
                            // Looks for the first list entry whose equipment is worn by an actor,
                            // skipping entries whose guid has no equipment. If none qualifies, i
                            // ends equal to the count and is reset to 0. Example: entries [not
                            // worn, no equipment, worn] stop at i = 2, while [not worn, not worn]
                            // fall back to 0. The grid is scrolled to i before pointing at that
                            // entry's OK button.
                            for (i = 0; i < ug.GetChildList().Count; i++)
                            {
                                gameO = ug.GetChild(i).gameObject;
                                EquipmentInSelectList isl = gameO.GetComponent<EquipmentInSelectList>();
                                Equipment e = Game.bag.GetEquipmentAllByGuid(isl.m_Item.m_Guid);
                                if (e == null) continue;
                                if (e.IsEquipedToActor()) break;
                            }
                            if (i >= ug.GetChildList().Count)
                            {
                                i = 0;
                                gameO = ug.GetChild(i).gameObject;
                            }
                            ug.MoveToChild(i);
                            if (gameO != null)
                            {
                                GameObject gameO1 = gameO.transform.FindChild("OK").gameObject;
                                if (gameO1 != null)
                                {
                                    FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "点击选中这个装备");
                                    m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE]++;
                                    break;
                                }
                            }
                            Game.GameLogError("not find something");
                            m_UiManager.ClosePanel(UI_NAME.EQUIPMENT_SELECTOR);
                            m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE] = 99;
                        }
                    }
                    break;
                case 18:
                    break;
                case 19:
                    {
                        // Read-only highlight of the enhance result, then two prompts on the OK
                        // button, each advanced by its click.
                        GameObject gameO = m_CurrentPanel.transform.Find("EquipEnhance/Contents/Attr1Result").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "强化的效果会显示在这里", false, true);
                        m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE]++;
                    }
                    break;
                case 20:
                    break;
                case 21:
                    {
                        GameObject gameO = m_CurrentPanel.transform.Find("ButtoOk").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.DOWN, "点击确定进行强化");
                        m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE]++;
                    }
                    break;
                case 22:
                    break;
                case 23:
                    {
                        GameObject gameO = m_CurrentPanel.transform.Find("ButtoOk").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.DOWN, "如果觉得强化的效果不错，不妨多强化几级吧");
                        m_Step[(int)NewbieGuideContent.GUIDE_ENHANCE]++;
                    }
                    break;
                case 24:
                    break;
                default:
                    m_Mask.Off();
                    NextNewbie(NewbieGuideContent.GUIDE_ENHANCE);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }
        }

        private void GuideFirstLegendGem()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM])
            {
                case 0:
                    // Only takes the lock. On the next frame, default finishes the guide, turns
                    // the overlay on and hands both the lock and the trigger to
                    // GUIDE_FIRST_LEGEND_GEM2.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM])
                    {
                        m_CurrentGuide = NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM;
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM]++;
                    }
                    break;
                default:
                    NextNewbie(NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM);
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    m_CurrentGuide = NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM2;
                    TriggerGuide(NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM2);
                    break;
            }
        }

        private void GuideFirstLegendGem2()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM2)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM2))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM2])
            {
                case 0:
                    // Turns the overlay off on start, then step 1 waits until no notify is open
                    // before finishing. Its guard accepts the lock handed over by
                    // GuideFirstLegendGem.
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM2])
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM2]++;
                        m_Mask.TransparentMask(false);
                    }
                    break;
                case 1:
                    if (Global.GetUiManager().HasAnyNotifyOpened())
                    {

                    }
                    else
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM2]++;
                    }
                    break;
                default:
                    m_Mask.TransparentMask(false);
                    NextNewbie(NewbieGuideContent.GUIDE_FIRST_LEGEND_GEM2);
                    break;
            }
        }

        private void GuideFirstLegendGemExchange()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE])
            {
                case 0:
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE])
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE]++;
                        m_CurrentGuide = NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE;
                        m_UiManager.CloseAllUi();
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    }
                    break;
                case 1:
                    if (Global.GetMainUi().GetTab() != "town")
                    {
                        FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE]++;
                    }
                    else
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE] += 2;
                    }
                    break;
                case 2:
                    break;
                case 3:
                    m_Time = Time.time;
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    TBPan tb = m_HomeContent.GetComponent<TBPan>();
                    GameObject horadric = m_HomeContent.transform.Find("Container/Horadric").gameObject;
                    tb.FlyTo(horadric.transform.localPosition * -1f);
                    TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                    ts.EnableIt(false);
                    m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE]++;
                    break;
                case 4:
                    {
                        if (Time.time - m_Time > 0.5f)
                        {
                            m_Mask.TransparentMask(false);
                            m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE]++;
                        }
                    }
                    break;
                case 5:
                    m_Time = Time.time;
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    GameObject gameO0 = m_HomeContent.transform.Find("Container/Horadric").gameObject;
                    FocusOnButton(gameO0, Mask.TipsPosition.DOWN, "在赫拉迪克方块里面可以改变装备上镶嵌的传奇宝石");
                    m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE]++;
                    break;
                case 6:
                    break;
                case 7:
                    {
                        TownSlide ts1 = m_HomeContent.GetComponent<TownSlide>();
                        ts1.EnableIt(true);
                        m_Time = Time.time;
                        m_Mask.Off();
                        m_Mask.TransparentMask(true);
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE]++;
                    }
                    break;
                case 8:
                    if (Time.time - m_Time > 0.5f)
                    {
                        m_Mask.TransparentMask(false);
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE]++;
                    }
                    break;
                case 9:
                    {
                        // Leads through the Horadric gem-embed function: function button, source
                        // slot, the first equipment in the selector after 0.1 s, and then the gem
                        // slot twice, once to take the current gem off and once to choose another.
                        GameObject gameO = Global.GetUiManager().OpenPanel(UI_NAME.HORADRIC_PANEL);
                        GameObject gameO1 = gameO.transform.Find("FunctionList/Grid/I_eGlyphGemEmbed").gameObject;
                        FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "点击传奇镶嵌功能");
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE]++;
                    }
                    break;
                case 10:
                    break;
                case 11:
                    {
                        GameObject gameO = Global.GetUiManager().OpenPanel(UI_NAME.HORADRIC_PANEL);
                        GameObject gameO1 = gameO.transform.Find("GlyphGemEmbed/SourceItem").gameObject;
                        FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "点击这里选择需要镶嵌宝石的装备");
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE]++;
                    }
                    break;
                case 12:
                    break;
                case 13:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE]++;
                    break;
                case 14:
                    {
                        if (Time.time - m_Time > 0.1f)
                        {
                            EquipmentSelectList esl = m_UiManager.OpenPanel(UI_NAME.EQUIPMENT_SELECTOR).GetComponent<EquipmentSelectList>();
                            UIGrid ug = esl.transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
                            GameObject gameO = ug.GetChild(0).gameObject;
                            if (gameO != null)
                            {
                                GameObject gameO1 = gameO.transform.FindChild("OK").gameObject;
                                if (gameO1 != null)
                                {
                                    FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "选择这个装备");
                                    m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE]++;
                                    break;
                                }
                            }
                            Game.GameLogError("not find something");
                            m_UiManager.ClosePanel(UI_NAME.EQUIPMENT_SELECTOR);
                            m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE] = 99;
                        }
                    }
                    break;
                case 15:
                    break;
                case 16:
                    {
                        GameObject gameO = Global.GetUiManager().OpenPanel(UI_NAME.HORADRIC_PANEL);
                        GameObject gameO1 = gameO.transform.Find("GlyphGemEmbed/Content/Glyph").gameObject;
                        FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "先点击这里卸下之前的传奇宝石");
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE]++;
                    }
                    break;
                case 17:
                    break;
                case 18:
                    {
                        GameObject gameO = Global.GetUiManager().OpenPanel(UI_NAME.HORADRIC_PANEL);
                        GameObject gameO1 = gameO.transform.Find("GlyphGemEmbed/Content/Glyph").gameObject;
                        FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "再点击这里选择其他的传奇宝石");
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE]++;
                    }
                    break;
                case 19:
                    break;
                case 20:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE]++;
                    break;
                case 21:
                    {
                        if (Time.time - m_Time > 0.1f)
                        {
                            GameObject selectList = m_UiManager.OpenPanel(UI_NAME.ITEM_SELECTOR);
                            UIGrid ug = selectList.transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
                            // Defaults to the first selector entry and prefers one whose config
                            // index equals m_toSelectConfigIndex. If no entry is picked at all,
                            // the guide logs and jumps to 99.
                            List<Transform> children = ug.GetChildList();
                            Transform child = ug.GetChild(0);
                            foreach (Transform child2 in children)
                            {
                                ItemInSelectList isl = child2.GetComponent<ItemInSelectList>();
                                if (isl.m_cfgIndex == m_toSelectConfigIndex)
                                {
                                    child = child2;
                                    break;
                                }
                            }
                            if (child == null)
                            {
                                Game.GameLogError("no legend gem");
                                m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE] = 99;
                                break;
                            }
                            GameObject gameO = child.gameObject;
                            if (gameO != null)
                            {
                                FocusOnButton(gameO, Mask.TipsPosition.DOWN, "接下来的战斗，这颗传奇宝石更加适合");
                                m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE]++;
                                break;
                            }
                            Game.GameLogError("not find something");
                            m_UiManager.ClosePanel(UI_NAME.ITEM_SELECTOR);
                            m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE] = 99;
                        }
                    }
                    break;
                case 22:
                    break;
                case 23:
                    {
                        GameObject gameO = Global.GetUiManager().OpenPanel(UI_NAME.HORADRIC_PANEL);
                        // Closes the Horadric panel through its cancel button; the battle tab
                        // click that follows ends the guide.
                        GameObject gameO1 = gameO.transform.Find("PanelFrame/ButtonCalcel").gameObject;
                        FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "点击这里关闭赫拉迪克方块");
                        m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE]++;
                    }
                    break;
                case 24:
                    break;
                case 25:
                    FocusOnButton(m_BattleTabButton.gameObject, Mask.TipsPosition.UP, "回到战场上去体验一下传奇宝石吧");
                    m_Step[(int)NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE]++;
                    break;
                case 26:
                    break;
                default:
                    m_Mask.Off();
                    NextNewbie(NewbieGuideContent.GUIDE_LEGEND_GEM_EXCHANGE);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }
        }

        private void GuideFirstSmelt()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_SMELT)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_SMELT))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_SMELT])
            {
                case 0:
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_SMELT])
                    {
                        FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                        m_CurrentGuide = NewbieGuideContent.GUIDE_SMELT;
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_Step[(int)NewbieGuideContent.GUIDE_SMELT]++;
                    }
                    break;
                case 1:
                    break;
                case 2:
                    {
                        m_Time = Time.time;
                        m_Mask.Off();
                        m_Mask.TransparentMask(true);
                        TBPan tb = m_HomeContent.GetComponent<TBPan>();
                        GameObject bank = m_HomeContent.transform.Find("Container/Bank").gameObject;
                        tb.FlyTo(bank.transform.localPosition * -1f);
                        TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                        ts.EnableIt(false);
                        m_Step[(int)NewbieGuideContent.GUIDE_SMELT]++;
                    }
                    break;
                case 3:
                    if (Time.time - m_Time > 0.3f)
                    {
                        m_Mask.TransparentMask(false);
                        GameObject gameO = m_HomeContent.transform.Find("Container/Bank").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.DOWN, "点击仓库");
                        m_Step[(int)NewbieGuideContent.GUIDE_SMELT]++;
                    }
                    break;
                case 4:
                    break;
                case 5:
                    {
                        TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                        ts.EnableIt(true);
                        GameObject gameO = null;
                        Bank bank = m_UiManager.OpenPanel(UI_NAME.BANK).GetComponent<Bank>();
                        gameO = bank.transform.Find("Tab/tabEquip").gameObject;
                        if (gameO != null)
                        {
                            FocusOnButton(gameO, Mask.TipsPosition.DOWN, "切换到装备页");
                            m_Step[(int)NewbieGuideContent.GUIDE_SMELT]++;
                        }
                        else
                        {
                            m_Step[(int)NewbieGuideContent.GUIDE_SMELT] = 99;
                        }
                    }
                    break;
                case 6:
                    break;
                case 7:
                    GameObject itemGameO = null;
                    Bank bank1;
                    ActorData mainActor = Game.actors.FindActor(Game.player[0]);
                    bank1 = m_UiManager.OpenPanel(UI_NAME.BANK).GetComponent<Bank>();
                    bank1.OnShow();
                    // Points at an equipment of magical quality in the bank. If none is found, the
                    // guide jumps to 99.
                    itemGameO = bank1.FocusOnEquipmentForQuality(Quality.QUALITY_MAGICAL);
                    if (itemGameO != null)
                    {
                        FocusOnButton(itemGameO, Mask.TipsPosition.DOWN, "蓝色及以上品质的装备才能分解出魔尘");
                        m_Step[(int)NewbieGuideContent.GUIDE_SMELT]++;
                    }
                    else
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_SMELT] = 99;
                    }
                    break;
                case 8:
                    break;
                case 9:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_SMELT]++;
                    break;
                case 10:
                    {
                        if (Time.time - m_Time > 0.1f)
                        {
                            // After 0.1 s, opens the equipment tips with the extra true argument
                            // and points at its smelt button. The click moves 11 to 12, which
                            // finishes.
                            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_TIPS, true);
                            GameObject buttonSmelt = go.transform.Find("OperateBackground/Smelt").gameObject;
                            FocusOnButton(buttonSmelt, Mask.TipsPosition.DOWN, "点击[ff0000]分解[-]按钮，把这件装备分解为魔尘");
                            m_Step[(int)NewbieGuideContent.GUIDE_SMELT]++;
                        }
                    }
                    break;
                case 11:
                    break;
                default:
                    NextNewbie(NewbieGuideContent.GUIDE_SMELT);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }
        }

        private void GuideGem()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_GEM)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_GEM))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_GEM])
            {
                case 0:
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_GEM])
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_GEM]++;
                        m_CurrentGuide = NewbieGuideContent.GUIDE_GEM;
                        m_UiManager.CloseAllUi();
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    }
                    break;
                case 1:
                    if (Global.GetMainUi().GetTab() != "town")
                    {
                        FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                        m_Step[(int)NewbieGuideContent.GUIDE_GEM]++;
                    }
                    else
                    {
                        m_Step[(int)NewbieGuideContent.GUIDE_GEM] += 2;
                    }
                    break;
                case 2:
                    break;
                case 3:
                    m_Time = Time.time;
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    TBPan tb = m_HomeContent.GetComponent<TBPan>();
                    GameObject horadric = m_HomeContent.transform.Find("Container/Horadric").gameObject;
                    tb.FlyTo(horadric.transform.localPosition * -1f);
                    TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                    ts.EnableIt(false);
                    m_Step[(int)NewbieGuideContent.GUIDE_GEM]++;
                    break;
                case 4:
                    {
                        if (Time.time - m_Time > 0.5f)
                        {
                            m_Mask.TransparentMask(false);
                            m_Step[(int)NewbieGuideContent.GUIDE_GEM]++;
                        }
                    }
                    break;
                case 5:
                    m_Time = Time.time;
                    m_Mask.Off();
                    m_Mask.TransparentMask(true);
                    GameObject gameO0 = m_HomeContent.transform.Find("Container/Horadric").gameObject;
                    FocusOnButton(gameO0, Mask.TipsPosition.DOWN, "在赫拉迪克方块里面进行宝石相关的操作");
                    m_Step[(int)NewbieGuideContent.GUIDE_GEM]++;
                    break;
                case 6:
                    break;
                case 7:
                    {
                        TownSlide ts1 = m_HomeContent.GetComponent<TownSlide>();
                        ts1.EnableIt(true);
                        m_Time = Time.time;
                        m_Mask.Off();
                        m_Mask.TransparentMask(true);
                        m_Step[(int)NewbieGuideContent.GUIDE_GEM]++;
                    }
                    break;
                case 8:
                    if (Time.time - m_Time > 0.5f)
                    {
                        m_Mask.TransparentMask(false);
                        m_Step[(int)NewbieGuideContent.GUIDE_GEM]++;
                    }
                    break;
                case 9:
                    {
                        // Same flow as GuideEnhance, but through the gem-embed function and the
                        // GemEmbed source slot. Steps 19 to 23 read the EquipEnhance result and
                        // ButtoOk paths of the same stored panel.
                        m_CurrentPanel = Global.GetUiManager().OpenPanel(UI_NAME.HORADRIC_PANEL);
                        GameObject gameO = m_CurrentPanel.transform.Find("FunctionList/Grid/I_eGemEmbed").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.DOWN, "点击宝石镶嵌功能");
                        m_Step[(int)NewbieGuideContent.GUIDE_GEM]++;
                    }
                    break;
                case 10:
                    break;
                case 11:
                    {
                        GameObject gameO = m_CurrentPanel.transform.Find("GemEmbed/SourceItem").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.DOWN, "点击这里选择需要镶嵌宝石的装备");
                        m_Step[(int)NewbieGuideContent.GUIDE_GEM]++;
                    }
                    break;
                case 12:
                    break;
                case 13:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_GEM]++;
                    break;
                case 14:
                    {
                        if (Time.time - m_Time > 0.1f)
                        {
                            EquipmentSelectList esl1 = m_UiManager.OpenPanel(UI_NAME.EQUIPMENT_SELECTOR).GetComponent<EquipmentSelectList>();
                            Transform fw = esl1.transform.Find("FunctionList/Grid/I_eMainWeapon");
                            GameObject defaultButton = null;
                            if (fw != null)
                            {
                                defaultButton = fw.gameObject;
                            }
                            if (defaultButton != null)
                            {
                                FocusOnButton(defaultButton, Mask.TipsPosition.DOWN, "先镶嵌主手武器效果会比较好");
                                m_Step[(int)NewbieGuideContent.GUIDE_GEM]++;
                                break;
                            }
                            Game.GameLogError("not find something");
                            m_UiManager.ClosePanel(UI_NAME.EQUIPMENT_SELECTOR);
                            m_Step[(int)NewbieGuideContent.GUIDE_GEM] = 99;
                        }
                    }
                    break;
                case 15:
                    break;
                case 16:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_GEM]++;
                    break;
                case 17:
                    {
                        if (Time.time - m_Time > 0.1f)
                        {
                            GameObject selectList = m_UiManager.OpenPanel(UI_NAME.EQUIPMENT_SELECTOR).gameObject;
                            UIGrid ug = selectList.transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
                            int i;
                            GameObject gameO = null;
                            // Same worn-equipment search, with the fallback to index 0, as
                            // GuideEnhance step 17.
                            for (i = 0; i < ug.GetChildList().Count; i++)
                            {
                                gameO = ug.GetChild(i).gameObject;
                                EquipmentInSelectList isl = gameO.GetComponent<EquipmentInSelectList>();
                                Equipment e = Game.bag.GetEquipmentAllByGuid(isl.m_Item.m_Guid);
                                if (e == null) continue;
                                if (e.IsEquipedToActor()) break;
                            }
                            if (i >= ug.GetChildList().Count)
                            {
                                i = 0;
                                gameO = ug.GetChild(i).gameObject;
                            }
                            ug.MoveToChild(i);
                            if (gameO != null)
                            {
                                GameObject gameO1 = gameO.transform.FindChild("OK").gameObject;
                                if (gameO1 != null)
                                {
                                    FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "点击选中这个装备");
                                    m_Step[(int)NewbieGuideContent.GUIDE_GEM]++;
                                    break;
                                }
                            }
                            Game.GameLogError("not find something");
                            m_UiManager.ClosePanel(UI_NAME.EQUIPMENT_SELECTOR);
                            m_Step[(int)NewbieGuideContent.GUIDE_GEM] = 99;
                        }
                    }
                    break;
                case 18:
                    break;
                case 19:
                    {
                        GameObject gameO = m_CurrentPanel.transform.Find("EquipEnhance/Contents/Attr1Result").gameObject;
                        FocusOnArea(gameO, Mask.TipsPosition.DOWN, "强化的效果会显示在这里", false, true);
                        m_Step[(int)NewbieGuideContent.GUIDE_GEM]++;
                    }
                    break;
                case 20:
                    break;
                case 21:
                    {
                        GameObject gameO = m_CurrentPanel.transform.Find("ButtoOk").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.DOWN, "点击确定进行强化");
                        m_Step[(int)NewbieGuideContent.GUIDE_GEM]++;
                    }
                    break;
                case 22:
                    break;
                case 23:
                    {
                        GameObject gameO = m_CurrentPanel.transform.Find("ButtoOk").gameObject;
                        FocusOnButton(gameO, Mask.TipsPosition.DOWN, "如果觉得强化的效果不错，不妨多强化几级吧");
                        m_Step[(int)NewbieGuideContent.GUIDE_GEM]++;
                    }
                    break;
                case 24:
                    break;
                default:
                    m_Mask.Off();
                    NextNewbie(NewbieGuideContent.GUIDE_GEM);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }
        }

        private void GuideBuyLegendaryGem()
        {
            if (CheckFinished(NewbieGuideContent.GUIDE_BUY_LEGEND_GEM)
                || (m_CurrentGuide != NewbieGuideContent.GUIDE_MAX && m_CurrentGuide != NewbieGuideContent.GUIDE_BUY_LEGEND_GEM))
            {
                return;
            }
            switch (m_Step[(int)NewbieGuideContent.GUIDE_BUY_LEGEND_GEM])
            {
                case 0:
                    if (m_GuideContentTrigger[(int)NewbieGuideContent.GUIDE_BUY_LEGEND_GEM])
                    {
                        FocusOnButton(m_HomeTabButton.gameObject, Mask.TipsPosition.UP, "点击这里回到营地");
                        m_CurrentGuide = NewbieGuideContent.GUIDE_BUY_LEGEND_GEM;
                        m_UiManager.PauseNotify(true, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                        m_Step[(int)NewbieGuideContent.GUIDE_BUY_LEGEND_GEM]++;
                    }
                    break;
                case 1:
                    break;
                case 2:
                    {
                        m_Time = Time.time;
                        m_Mask.Off();
                        m_Mask.TransparentMask(true);
                        TBPan tb = m_HomeContent.GetComponent<TBPan>();
                        // Pans to the Arena, then points at its store tab, and after 0.1 s at the
                        // arena store's glyph tab.
                        GameObject arena = m_HomeContent.transform.Find("Container/Arena").gameObject;
                        tb.FlyTo(arena.transform.localPosition * -1f);
                        TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                        ts.EnableIt(false);
                        m_Step[(int)NewbieGuideContent.GUIDE_BUY_LEGEND_GEM]++;
                    }
                    break;
                case 3:
                    {
                        if (Time.time - m_Time > 0.3f)
                        {
                            m_Mask.TransparentMask(false);
                            GameObject gameO1 = m_HomeContent.transform.Find("Container/Arena").gameObject;
                            FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "点击竞技场");
                            m_Step[(int)NewbieGuideContent.GUIDE_BUY_LEGEND_GEM]++;
                        }
                    }
                    break;
                case 4:
                    break;
                case 5:
                    {
                        TownSlide ts = m_HomeContent.GetComponent<TownSlide>();
                        ts.EnableIt(true);
                        GameObject gameO = m_UiManager.OpenPanel(UI_NAME.ARENA);
                        GameObject gameO1 = gameO.transform.Find("Tab/Store").gameObject;
                        FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "用刚才奖励荣誉值，在竞技场商店购买一个传奇宝石吧");
                        m_Step[(int)NewbieGuideContent.GUIDE_BUY_LEGEND_GEM]++;
                    }
                    break;
                case 6:
                    break;
                case 7:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_BUY_LEGEND_GEM]++;
                    break;
                case 8:
                    {
                        if (Time.time - m_Time > 0.1f)
                        {
                            GameObject gameO = m_UiManager.OpenPanel(UI_NAME.ARENA_STORE);
                            GameObject gameO1 = gameO.transform.Find("Tab/tabGlyph").gameObject;
                            FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "点击这里切换到传奇宝石的分页");
                            m_Step[(int)NewbieGuideContent.GUIDE_BUY_LEGEND_GEM]++;
                        }
                    }
                    break;
                case 9:
                    break;
                case 10:
                    m_Time = Time.time;
                    m_Step[(int)NewbieGuideContent.GUIDE_BUY_LEGEND_GEM]++;
                    break;
                case 11:
                    {
                        if (retryTimes > 10)
                        {
                            Game.GameLogError("not find something for 10 times");
                            m_Step[(int)NewbieGuideContent.GUIDE_BUY_LEGEND_GEM] = 99;
                            retryTimes = 0;
                        }
                        else
                        {
                            if (Time.time - m_Time > 0.1f)
                            {
                                GameObject gameO = m_UiManager.OpenPanel(UI_NAME.ARENA_STORE);
                                UIGrid ug = gameO.transform.Find("StaticItemList/Grid").GetComponent<UIGrid>();
                                List<Transform> children = ug.GetChildList();
                                int expectID = -1;
                                // The wanted item's effect value depends on the first actor's
                                // class: one constant for Barbarian, another for Hunter or Monk,
                                // and a third for every other class.
                                ActorData ad = Game.actors.FindActor(0);
                                if (ad.profession == Class.Barbarian)
                                {
                                    expectID = 600000005;
                                }
                                else if (ad.profession == Class.Hunter || ad.profession == Class.Monk)
                                {
                                    expectID = 600000006;
                                }
                                else
                                {
                                    expectID = 600000007;
                                }
                                // Defaults to the first store entry and switches to the first
                                // entry whose effect value matches. When the grid has no first
                                // child, the attempt counts as a retry, and once retryTimes passes
                                // 10 the guide jumps to 99.
                                Transform child = ug.GetChild(0);
                                foreach (Transform item in children)
                                {
                                    MarketStaticItem msi = item.GetComponent<MarketStaticItem>();
                                    if (expectID == msi.m_itemData.m_EffectValue)
                                    {
                                        child = item;
                                        break;
                                    }
                                }
                                if (child != null)
                                {
                                    GameObject gameO1 = child.Find("Buy").gameObject;
                                    FocusOnButton(gameO1, Mask.TipsPosition.DOWN, "购买这颗极具潜力的传奇宝石");
                                    m_Step[(int)NewbieGuideContent.GUIDE_BUY_LEGEND_GEM]++;
                                    break;
                                }
                                Game.GameLogError("not find something");
                                m_Time = Time.time;
                                retryTimes++;
                            }
                        }
                    }
                    break;
                case 12:
                    break;
                default:
                    NextNewbie(NewbieGuideContent.GUIDE_BUY_LEGEND_GEM);
                    m_UiManager.PauseNotify(false, "newbieGuide", UI_NAME.GUIDER_LVUP_TIPS);
                    break;
            }
        }
    }
}
