/*
 * Queues hint messages and shows them one at a time in a scrolling bubble, driven by a small state
 * machine. Public calls, panel open/close notifications and Update all append EventSt records to
 * m_EventList, and Update feeds them to StateMachine in order, which dispatches on m_State. Normal
 * messages scroll once and close after a 3-second timer; important ones take priority, repeat
 * every 20 s and close only by a click. Hiding the bubble queues DRAW_OVER, which returns WITHDRAW
 * to NULL, where the next UPDATE shows the front of the important queue, or otherwise the normal
 * queue. A red dot flags important messages that are waiting unseen.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
    public class CainSuggestion:MonoBehaviour
    {
        public GameObject m_RedDot;
        public UIPanel m_Bubble;
        public UILabel m_BubbleWord;

        /// <summary>
        /// Action attached to an important message; it runs when the player presses the go button
        /// while that message is shown.
        /// </summary>
        public delegate void CainCallBack();

        /// <summary>
        /// A queued bubble; type acts as a key for duplicate checks and removal, and important
        /// selects the colour and the important queue.
        /// </summary>
        private class BubbleMessage
        {
            public string type;
            public string message;
            public bool important;
            public CainCallBack m_CallBack = null;
        }

        /// <summary>
        /// Set by Bubble from the displayed message and cleared after OnGoClicked invokes it once.
        /// </summary>
        private CainCallBack m_CurrentCallBack = null;
        private List<UI_NAME> m_UiName = new List<UI_NAME>();
        private List<BubbleMessage> m_BubbleMessages = new List<BubbleMessage>();
        /// <summary>
        /// Front entries of both queues are the ones on screen or shown next; important entries
        /// always win when NULL picks the next one.
        /// </summary>
        private List<BubbleMessage> m_ImportantBubbleMessages = new List<BubbleMessage>();
        /// <summary>
        /// Time.time after which Update may queue the next UPDATE event.
        /// </summary>
        private float m_UpdateTimer = 0;
        /// <summary>
        /// Time.time at which a TIMER event is due; -1 means no timer is running.
        /// </summary>
        private float m_Timer = -1;
        /// <summary>
        /// Count of open UI panels; the bubble is muted while it is above zero.
        /// </summary>
        private int m_PanelOpened = 0; 
    
        public enum EventEnum
        {
            MUTE = 0,
            TIMER,
            UPDATE,
            IMPORTANT_MESSAGE,
            MESSAGE,
            DRAW_OVER,
            NMUTE,
            CLICKED,
        };

        private class EventSt
        {
            public EventEnum eventt;
            public BubbleMessage message;
        }

        public enum State
        {
            NULL = 0,
            BUBBLE,
			IMPORTANT_BUBBLE,
            MUTE,
            WITHDRAW,
        }

        private State m_State = State.NULL;

        /// <summary>
        /// Events run strictly in arrival order; handlers may append more, which wait for a later
        /// frame.
        /// </summary>
        private List<EventSt> m_EventList = new List<EventSt>();

        /// <summary>
        /// Removes only the first message with a matching type, and looks only in the normal queue.
        /// </summary>
        public void	ClearImportantMessage(string type)
        {
            BubbleMessage  bm = null;
            foreach (BubbleMessage b in m_BubbleMessages)
            {
                if (b.type == type)
                {
                    bm = b;
                    break;
                }
            }
            if (bm != null)
            {
                m_BubbleMessages.Remove(bm);
            }
        }

        /// <summary>
        /// The duplicate check only sees messages already in m_BubbleMessages; messages still
        /// pending in m_EventList are not compared. With duplicate false, a message is dropped if
        /// one of the same type is queued.
        /// </summary>
        public void PushMessage(string message, string type, bool duplicate)
        {
            List<BubbleMessage> b = m_BubbleMessages;
            if (duplicate == false)
            {
                foreach (BubbleMessage bm in b)
                {
                    if (bm.type == type)
                        return;
                }
            }

            BubbleMessage bs = new BubbleMessage();
            bs.type = type;
            bs.message = message;

            EventSt et = new EventSt();
            et.message = bs;
            et.eventt = EventEnum.MESSAGE;
            m_EventList.Add(et);
        }

        /// <summary>
        /// The message is marked important and carries a callback; it is added to the important
        /// queue only when the state handler receives the event.
        /// </summary>
        public void PushMessageCallback(string message, string type, CainCallBack cb)
        {
            List<BubbleMessage> b = m_ImportantBubbleMessages;

            BubbleMessage bs = new BubbleMessage();
            bs.type = type;
            bs.message = message;
            bs.important = true;
            bs.m_CallBack = cb;

            EventSt et = new EventSt();
            et.message = bs;
            et.eventt = EventEnum.IMPORTANT_MESSAGE;
            m_EventList.Add(et);
        }

        void Awake()
        {

        }

        void Start()
        {
            UiManager uiManager = Global.GetUiManager();
            uiManager.onPanelOpenClose += new UiManager.PanelOpenCloseNotify(uiManager_onPanelOpenClose);
            MainUi mainScene = Global.GetMainUi();
            mainScene.onTabSwitch +=new MainUi.TabSwitchNotify(mainScene_onTabSwitch);
        }

        void mainScene_onTabSwitch(string oldTab, string newTab)
        {
        }

        /// <summary>
        /// Hides the bubble when the first panel opens and restores it when the last closes; the
        /// counter is clamped at zero so extra close notifications cannot drive it negative.
        /// </summary>
        void uiManager_onPanelOpenClose(bool isOpen, UI_NAME panelName)
        {
            int panelOpenedLast = m_PanelOpened;

            if (isOpen)
            {
                m_UiName.Add(panelName);
                ++m_PanelOpened;
            }
            else
            {
                m_UiName.Remove(panelName);
                --m_PanelOpened;
            }

            if (m_PanelOpened <= 0)
            {
                if (panelOpenedLast > 0)
                    ShowIt(true);
                m_PanelOpened = 0;
            }
            else
            {
                if (panelOpenedLast == 0)
                    ShowIt(false);
            }
        }

        /// <summary>
        /// Hides the bubble and queues DRAW_OVER, which moves WITHDRAW back to NULL on a later pass.
        /// </summary>
        private void Mute()
        {
            m_Bubble.gameObject.SetActive(false);

            EventSt et = new EventSt();
            et.message = null;
            et.eventt = EventEnum.DRAW_OVER;
            m_EventList.Add(et);
        }

        /// <summary>
        /// Removes the displayed message after it is dismissed; the important queue is checked
        /// first because important messages are always shown before normal ones.
        /// </summary>
        private void ClearFrontMessage()
        {
            if (m_ImportantBubbleMessages.Count > 0)
            {
                m_ImportantBubbleMessages.RemoveAt(0);
            }
            else
            {
                if (m_BubbleMessages.Count > 0)
                {
                    m_BubbleMessages.RemoveAt(0);
                }
            }
        }

        private void StateMachine(EventSt e)
        {
            switch (m_State)
            {
                case State.NULL:
                    HandleNullState(e);
                    break;
                case State.BUBBLE:
                    HandleBubbleState(e);
                    break;
				case State.IMPORTANT_BUBBLE:
					HandleImportantBubbleState(e);
                    break;
                case State.MUTE:
                    HandleMuteState(e);
                    break;
                case State.WITHDRAW:
                    HandleWithdrawState(e);
                    break;
            }
        }

        /// <summary>
        /// Moves the label back to its starting horizontal offset so the next message scrolls from
        /// the beginning.
        /// </summary>
        private void ResetBubblePosition()
        {
            Vector3 v = m_BubbleWord.transform.localPosition;
            v.x = 0;
            m_BubbleWord.transform.localPosition = v;
        }

        /// <summary>
        /// Idle state: a new message is shown immediately, and UPDATE shows the next queued
        /// message, which is how the queue advances after each dismissal.
        /// </summary>
        private void HandleNullState(EventSt e)
        {
            switch(e.eventt)
            {
                case EventEnum.MESSAGE:
                    Bubble(e.message);
                    m_BubbleMessages.Add(e.message);
                    m_State = State.BUBBLE;
                    ResetBubblePosition();
                    m_Timer = -1;
                    break;
				case EventEnum.IMPORTANT_MESSAGE:
					Bubble(e.message);
					m_ImportantBubbleMessages.Add(e.message);
					m_State = State.IMPORTANT_BUBBLE;
					ResetBubblePosition();
					m_Timer = -1;
					break;
                case EventEnum.UPDATE:
                    if(m_ImportantBubbleMessages.Count > 0)
                    {
                        Bubble(m_ImportantBubbleMessages[0]);
						m_State = State.IMPORTANT_BUBBLE;
                    }
                    else if (m_BubbleMessages.Count > 0)
                    {
                        Bubble(m_BubbleMessages[0]);
                        m_State = State.BUBBLE;
                        ResetBubblePosition();
                        m_Timer = -1;
                    }
                    break;
                case EventEnum.MUTE:
                    m_State = State.MUTE;
                    break;
                case EventEnum.TIMER:
                    break;
                case EventEnum.DRAW_OVER:
                    break;
            }
        }

        /// <summary>
        /// A normal message is visible; further normal messages queue behind it, while an important
        /// one pre-empts it and drops the current normal message when no important message is
        /// queued.
        /// </summary>
        private void HandleBubbleState(EventSt e)
        {
            switch (e.eventt)
            {
                case EventEnum.MESSAGE:
                    m_BubbleMessages.Add(e.message);
                    break;
                case EventEnum.IMPORTANT_MESSAGE:
                    Mute();
                    ClearFrontMessage();
                    m_ImportantBubbleMessages.Add(e.message);
                    m_Timer = -1;
                    m_State = State.WITHDRAW;
                    break;
                // Scrolls the label left at 100 units per second until it passes the label width,
                // floored at 340, then starts a 3-second timer. Example: a 340-wide label starting
                // at x 0 passes -340 after 3.4 s and closes about 3 s later through TIMER.
                case EventEnum.UPDATE:
                    int width = m_BubbleWord.width;
                    if (width < 340)
                        width = 340;

                    Vector3 v = m_BubbleWord.transform.localPosition;
                    if (v.x >= -width)
                    {
                        v.x -= 100f * Time.deltaTime;
                        m_BubbleWord.transform.localPosition = v;

                        if (v.x <= -width && m_Timer == -1)
                        {
                            m_Timer = Time.time + 3;
                        }
                    }
                    else
                    {
                        // Covers a label that is already past the limit without a running timer:
                        // it starts the timer and rewinds the text.
                        if (m_Timer == -1)
                        {
                            m_Timer = Time.time + 3;
                            ResetBubblePosition();
                        }
                    }
                    break;
                case EventEnum.MUTE:
                    Mute();
                    ClearFrontMessage();
                    m_State = State.MUTE;
                    break;
                case EventEnum.TIMER:
                    Mute();
                    ClearFrontMessage();
                    m_State = State.WITHDRAW;
                    break;
                case EventEnum.DRAW_OVER:
                    break;
                case EventEnum.CLICKED:
                    Mute();
                    ClearFrontMessage();
                    m_State = State.WITHDRAW;
                    break;
            }
        }

        /// <summary>
        /// An important message is visible; TIMER is ignored here, so it stays until clicked or
        /// muted.
        /// </summary>
        private void HandleImportantBubbleState(EventSt e)
        {
			switch (e.eventt)
			{
				case EventEnum.MESSAGE:
					m_BubbleMessages.Add(e.message);
					break;
				case EventEnum.IMPORTANT_MESSAGE:
                    m_ImportantBubbleMessages.Add(e.message);
					break;
				// Same scrolling as the normal bubble, but with a 20-second timer; after it fires,
				// Update clears m_Timer, and the next UPDATE rewinds the text and restarts the
				// timer, so the message scrolls again every 20 s.
				case EventEnum.UPDATE:
					int width = m_BubbleWord.width;
					if (width < 340)
						width = 340;

					Vector3 v = m_BubbleWord.transform.localPosition;
                    if (v.x >= -width)
                    {
                        v.x -= 100f * Time.deltaTime;
                        m_BubbleWord.transform.localPosition = v;

                        if (v.x <= -width && m_Timer == -1)
                        {
                            m_Timer = Time.time + 20;
                        }
                    }
                    else
                    {
                        if (m_Timer == -1)
                        {
                            ResetBubblePosition();
                            m_Timer = Time.time + 20;
                        }
                    }
					break;
				case EventEnum.MUTE:
					// The message stays at the front of the important queue, so it is shown again
					// once the bubble is unmuted.
					Mute();
					m_State = State.MUTE;
					break;
				case EventEnum.TIMER:
					break;
				case EventEnum.DRAW_OVER:
					break;
                case EventEnum.CLICKED:
                    Mute();
                    ClearFrontMessage();
                    m_State = State.WITHDRAW;
                    break;
			}
        }

        /// <summary>
        /// Waits for the DRAW_OVER that Mute queued; messages arriving in this state are discarded,
        /// not queued.
        /// </summary>
        private void HandleWithdrawState(EventSt e)
        {
            switch (e.eventt)
            {
                case EventEnum.MESSAGE:
                    break;
				case EventEnum.IMPORTANT_MESSAGE:
					break;
                case EventEnum.UPDATE:
                    break;
                case EventEnum.MUTE:
                    m_State = State.MUTE;
                    break;
                case EventEnum.TIMER:
                    break;
                case EventEnum.DRAW_OVER:
                    // Front message was already removed by the dismissing handler, so NULL state's
                    // UPDATE picks up the next one.
                    m_State = State.NULL;
                    break;
            }
        }

        /// <summary>
        /// Panels are open and the bubble is hidden; normal messages are discarded, important ones
        /// are queued, and NMUTE returns to NULL so the next UPDATE shows a queued message.
        /// </summary>
        private void HandleMuteState(EventSt e)
        {
            switch (e.eventt)
            {
                case EventEnum.MESSAGE:
                    break;
				case EventEnum.IMPORTANT_MESSAGE:
                    m_ImportantBubbleMessages.Add(e.message);
					break;
                case EventEnum.UPDATE:
                    break;
                case EventEnum.MUTE:
                    break;
                case EventEnum.TIMER:
                    break;
                case EventEnum.DRAW_OVER:
                    break;
                case EventEnum.NMUTE:
                    m_State = State.NULL;
                    break;
                case EventEnum.CLICKED:
                    ClearFrontMessage();
                    break;
            }
        }

        /// <summary>
        /// Each frame adds a due TIMER and an UPDATE event, then handles only the events present at
        /// the start of the loop. Example: a click in BUBBLE calls Mute, which appends DRAW_OVER
        /// mid-loop; it runs next frame ahead of that frame's UPDATE, so WITHDRAW becomes NULL and
        /// the same frame's UPDATE shows the next message.
        /// </summary>
        void Update()
        {
            if (m_Timer != -1 && Time.time > m_Timer)
            {
                EventSt et = new EventSt();
                et.message = null;
                et.eventt = EventEnum.TIMER;
                m_EventList.Add(et);

                m_Timer = -1;
            }

            // At most one UPDATE per frame, and one every frame whenever frames take longer than
            // 0.01 s.
            if (Time.time > m_UpdateTimer)
            {
                EventSt et = new EventSt();
                et.message = null;
                et.eventt = EventEnum.UPDATE;
                m_EventList.Add(et);

                m_UpdateTimer = Time.time + 0.01f;
            }

            int e_count = m_EventList.Count;
            for (int i = 0; i < e_count; i++)
            {
                try
                {
                    StateMachine(m_EventList[0]);
                    m_EventList.RemoveAt(0);
                }
                catch (System.Exception)
                {
                    Game.GameLogError("exception " + i);
                }
            }

            // The dot is lit when several important messages are queued, or when one is queued but
            // not on screen because the state is MUTE or NULL.
            if (m_ImportantBubbleMessages.Count > 1)
            {
                m_RedDot.SetActive(true);
            }
            else
            {
                if ((m_ImportantBubbleMessages.Count == 1) && ((m_State == State.MUTE) || (m_State == State.NULL)))
                {
                    m_RedDot.SetActive(true);
                }
                else
                {
                    m_RedDot.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Called by the panel handler: true queues NMUTE, false queues MUTE.
        /// </summary>
        public void ShowIt(bool show)
        {
            if (show)
            {
                EventSt et = new EventSt();
                et.message = null;
                et.eventt = EventEnum.NMUTE;
                m_EventList.Add(et);
            }
            else
            {
                EventSt et = new EventSt();
                et.message = null;
                et.eventt = EventEnum.MUTE;
                m_EventList.Add(et);
            }
        }

        /// <summary>
        /// Clicking the head dismisses the bubble when it is visible; otherwise it asks the Cain
        /// component on the same object for a random line.
        /// </summary>
        public void OnHeadClicked()
        {
            if (m_Bubble.gameObject.activeInHierarchy)
            {
                EventSt et = new EventSt();
                et.message = null;
                et.eventt = EventEnum.CLICKED;
                m_EventList.Add(et);
            }
            else
            {
                Cain cain = gameObject.GetComponent<Cain>();
                cain.ShowBubble();
            }
        }

        /// <summary>
        /// Runs the displayed message's callback once, then dismisses the bubble like a close
        /// click.
        /// </summary>
        public void OnGoClicked()
        {
            if (m_CurrentCallBack != null)
            {
                m_CurrentCallBack();
                m_CurrentCallBack = null;
            }

            EventSt et = new EventSt();
            et.message = null;
            et.eventt = EventEnum.CLICKED;
            m_EventList.Add(et);
        }

        public void OnCloseClicked()
        {
            EventSt et = new EventSt();
            et.message = null;
            et.eventt = EventEnum.CLICKED;
            m_EventList.Add(et);
        }

        /// <summary>
        /// Makes the bubble visible and sets its text in label colour markup, where [-] ends the
        /// colour: orange for important messages, green otherwise.
        /// </summary>
        private void Bubble(BubbleMessage b)
        {
            m_Bubble.gameObject.SetActive(true);
 
            string s;
            if(b.important == true)
			{
                s="[ff6400]" + b.message + "[-]";
            }
			else
			{
                s="[00ff00]" + b.message + "[-]";
			}

            m_BubbleWord.text = s;
            // Messages with a callback get an extra yellow prompt, and their callback becomes the
            // one OnGoClicked runs.
            if (b.m_CallBack != null)
            {
                m_BubbleWord.text += "[ffff00]（点击这里继续）[-]"; 
                m_CurrentCallBack = b.m_CallBack;
            }
        }
    }
}
