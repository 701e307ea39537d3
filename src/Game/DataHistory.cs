/*
 * Shows the player's gold or experience income history as a line graph, picking one of four
 * time-window ring buffers from the battle data. Awake caches the graph's first line series, and
 * SetData rebuilds that series and the x-axis time labels from the current type and window. Each
 * tab button, the odd-label toggle, Refresh and OnEnable sets state and then calls SetData, so the
 * graph is redrawn on every change. Swipes step through the type or window and push the result
 * back onto the tab toggles, so the tabs stay in step with what is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using Beltefen;
using System;

namespace Game
{
    public class DataHistory : MonoBehaviour
    {
        public WMG_Axis_Graph m_Graph;
        public UILabel m_Title;
        public UIToggle m_OddLabel;
        public enum STATISTICS_TIME
        {
            OneMinute,
            FiveMinutes,
            ThirtyMinutes,
            ThreeHundredMinutes,
        }
        public enum STATISTICS_TYPE
        {
            GOLD,
            EXP,
        }
        /// <summary>
        /// Cached in Awake and reused by every SetData call; its point list is cleared and refilled
        /// each time.
        /// </summary>
        WMG_Series m_SerialData;
        STATISTICS_TYPE m_CurrentType = STATISTICS_TYPE.GOLD;
        STATISTICS_TIME m_CurrentTime = STATISTICS_TIME.OneMinute;
        // Use this for initialization
        void Awake()
        {
            // Needs the graph to have at least one line series before this object wakes, otherwise
            // indexing fails here.
            m_SerialData = m_Graph.lineSeries[0].GetComponent<WMG_Series>();
        }

        void Start ()
        {
        }
        void Update ()
        {
        }

        void OnEnable()
        {
            SetData();
        }

        void SetData()
        {
            // Without battle data, nothing is changed: the previous points, labels and title stay
            // on screen.
            if (Game.player.m_BattleData == null)
            {
                return;
            }
            List<int> sourceList = null;
            int front_index = 0;
            int back_index = 0;
            // Minutes per sample in the chosen window; used below to space the x-axis labels and
            // to snap the newest label to a sample boundary.
            int view_interval = 1;
            if (m_CurrentType == STATISTICS_TYPE.GOLD) 
            {
                if (m_CurrentTime == STATISTICS_TIME.OneMinute)
                {
                    sourceList = Game.player.m_BattleData.gold_per_minute_history;
                    m_Title.text = "10分钟内金币获取效率";
                }
                else if (m_CurrentTime == STATISTICS_TIME.FiveMinutes)
                {
                    sourceList = Game.player.m_BattleData.gold_per_5minute_history;
                    m_Title.text = "50分钟内金币获取效率";
                }
                else if (m_CurrentTime == STATISTICS_TIME.ThirtyMinutes)
                {
                    sourceList = Game.player.m_BattleData.gold_per_30minute_history;
                    m_Title.text = "5小时内金币获取效率";
                }
                else
                { 
                    sourceList = Game.player.m_BattleData.gold_per_300minute_history;
                    m_Title.text = "50小时内金币获取效率";
                }
            }
            else 
            {
                if (m_CurrentTime == STATISTICS_TIME.OneMinute)
                {
                    sourceList = Game.player.m_BattleData.exp_per_minute_history;
                    m_Title.text = "10分钟内经验获取效率";
                }
                else if (m_CurrentTime == STATISTICS_TIME.FiveMinutes)
                {
                    sourceList = Game.player.m_BattleData.exp_per_5minute_history;
                    m_Title.text = "50分钟内经验获取效率";
                }
                else if (m_CurrentTime == STATISTICS_TIME.ThirtyMinutes)
                {
                    sourceList = Game.player.m_BattleData.exp_per_30minute_history;
                    m_Title.text = "5小时内经验获取效率";
                }
                else
                {
                    sourceList = Game.player.m_BattleData.exp_per_300minute_history;
                    m_Title.text = "50小时内经验获取效率";
                }
            }
            if (m_CurrentTime == STATISTICS_TIME.OneMinute)
            {
                // With front equal to back, the else branch below walks the whole list, starting
                // at last_index and wrapping round to just before it.
                front_index = Game.player.m_BattleData.last_index;
                back_index = Game.player.m_BattleData.last_index;
                view_interval = 1;
            }
            else if (m_CurrentTime == STATISTICS_TIME.FiveMinutes)
            {
                // Unlike the other windows, this one starts two slots after last_index5 and wraps
                // on a 12-slot cycle. For example, last_index5 = 11 gives front 1 and back 11, so
                // the first loop reads slots 1 to 10. Last_index5 = 3 gives front 5 and back 3, so
                // the wrap branch reads 5 to the end and then 0 to 2, which is 10 points if the
                // list holds 12.
                front_index = (Game.player.m_BattleData.last_index5 + 2) % 12;
                back_index = Game.player.m_BattleData.last_index5;
                view_interval = 5;
            }
            else if (m_CurrentTime == STATISTICS_TIME.ThirtyMinutes)
            {
                front_index = Game.player.m_BattleData.last_index30;
                back_index = Game.player.m_BattleData.last_index30;
                view_interval = 30;
            }
            else 
            {
                front_index = Game.player.m_BattleData.last_index300;
                back_index = Game.player.m_BattleData.last_index300;
                view_interval = 300;
            }
            // The flag is written, and the series marked changed, only when the toggle and the
            // series disagree, so an unchanged toggle forces no redraw.
            if (m_OddLabel.value && !m_SerialData.showOddNumberOnly)
            {
                m_SerialData.showOddNumberOnly = true;
                m_SerialData.setPointValuesChanged(true);
            }
            if (!m_OddLabel.value && m_SerialData.showOddNumberOnly)
            {
                m_SerialData.showOddNumberOnly = false;
                m_SerialData.setPointValuesChanged(true);
            }
            // Cleared before refilling, so points from a previous type or window never remain.
            m_SerialData.pointValues.Clear();
            // Reads the ring buffer oldest-first: one straight run when front is before back,
            // otherwise the tail from front to the end followed by the head up to back.
            if (front_index < back_index)
            {
                for (var i = front_index; i < back_index; i++)
                {
                    var newValue = new Vector2(0, sourceList[i]);
                    m_SerialData.pointValues.Add(newValue);
                }
            }
            else
            {
                for (var i = front_index; i < sourceList.Count; i++)
                {
                    var newValue = new Vector2(0, sourceList[i]);
                    m_SerialData.pointValues.Add(newValue);
                }
                for (var i = 0; i < back_index; i++)
                {
                    var newValue = new Vector2(0, sourceList[i]);
                    m_SerialData.pointValues.Add(newValue);
                }
            }
            // The elapsed seconds since the battle start, taken modulo the window length, move the
            // newest label back to the last whole sample boundary. For example, at 5 minutes per
            // sample and 790 s elapsed, 790 % 300 = 190, so the newest label is now minus 190 s.
            int elapseTime = (int)(Game.GetNowSeconds() - Game.player.m_BattleData.start_time);
            DateTime today = DateTime.Now.AddSeconds(-1 * (elapseTime % (view_interval * 60)));
            m_Graph.xAxisLabels.Clear();
            // Builds 11 labels, one per interval. Each is inserted at the front, so the list ends
            // up oldest-first: the first label is 10 intervals before the newest and the last is
            // the newest.
            for (var i = 0; i <= 10; i++)
            {
                DateTime newTime = today.AddMinutes(-1 * i * view_interval);
                var timestr = newTime.ToString("HH:mm");
                m_Graph.xAxisLabels.Insert(0, timestr);
            }
        }

        public void Refresh()
        {
            SetData();
        }

        void ShowNext()
        {
        }

        void ShowPrev()
        {
        }
        public void OnCloseClicked()
        {
            Global.GetUiManager().ClosePanel(UI_NAME.DATA_HISTORY);
        }

        public void OnCoinClicked()
        {
            m_CurrentType = STATISTICS_TYPE.GOLD;
            SetData();
        }

        public void OnExpClicked()
        {
            m_CurrentType = STATISTICS_TYPE.EXP;
            SetData();
        }

        public void On1MinutesClicked()
        {
            m_CurrentTime = STATISTICS_TIME.OneMinute;
            SetData();
        }

        public void On5MinutesClicked()
        {
            m_CurrentTime = STATISTICS_TIME.FiveMinutes;
            SetData();
        }

        public void On30MinutesClicked()
        {
            m_CurrentTime = STATISTICS_TIME.ThirtyMinutes;
            SetData();
        }

        public void On300MinutesClicked()
        {
            m_CurrentTime = STATISTICS_TIME.ThreeHundredMinutes;
            SetData();
        }

        /// <summary>
        /// Turns on the type tab toggle that matches m_CurrentType, so a state change made by a
        /// swipe is also shown on the tabs.
        /// </summary>
        void CodeSetTabType()
        {
            switch (m_CurrentType)
            { 
                case STATISTICS_TYPE.GOLD:
                    transform.Find("TabType/tabCoin").GetComponent<UIToggle>().value = true;
                    break;
                case STATISTICS_TYPE.EXP:
                    transform.Find("TabType/tabExp").GetComponent<UIToggle>().value = true;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Does the same as CodeSetTabType for the time-window tabs; the child paths must exist
        /// under this transform.
        /// </summary>
        void CodeSetTabTime()
        {
            switch (m_CurrentTime)
            { 
                case STATISTICS_TIME.OneMinute:
                    transform.Find("TabTime/tab1Minute").GetComponent<UIToggle>().value = true;
                    break;
                case STATISTICS_TIME.FiveMinutes:
                    transform.Find("TabTime/tab5Minutes").GetComponent<UIToggle>().value = true;
                    break;
                case STATISTICS_TIME.ThirtyMinutes:
                    transform.Find("TabTime/tab30Minutes").GetComponent<UIToggle>().value = true;
                    break;
                case STATISTICS_TIME.ThreeHundredMinutes:
                    transform.Find("TabTime/tab300Minutes").GetComponent<UIToggle>().value = true;
                    break;
                default:
                    break;
            }
        }
        public void OnOddLabelToogled()
        {
            SetData();
        }
        public void OnSwipeIt()
        {
            // Touches that moved less than 10 units in total are treated as taps, not swipes.
            if (UICamera.currentTouch.totalDelta.magnitude < 10.0f)
            {
                return;
            }
            // A mostly vertical swipe changes the data type and a mostly horizontal one changes
            // the time window.
            if (Mathf.Abs(UICamera.currentTouch.totalDelta.x) < Mathf.Abs(UICamera.currentTouch.totalDelta.y))
            {
                if (UICamera.currentTouch.totalDelta.y < 0)
                {
                    if (m_CurrentType == STATISTICS_TYPE.GOLD)
                    {
                    }
                    else
                    {
                        // Stepping with -- and ++ relies on the declaration order of the enum. The
                        // GOLD and EXP checks clamp the value at the ends, so it never leaves the
                        // enum.
                        m_CurrentType--;
                        SetData();
                    }
                }
                else
                {
                    if (m_CurrentType == STATISTICS_TYPE.EXP)
                    {
                    }
                    else
                    {
                        m_CurrentType++;
                        SetData();
                    }
                }
                // Runs even when the value was clamped and unchanged, which only sets the already
                // active tab again.
                CodeSetTabType();
            }
            else
            {
                // A rightward swipe (positive x) moves to a shorter window and a leftward swipe to
                // a longer one, clamped at OneMinute and ThreeHundredMinutes.
                if (UICamera.currentTouch.totalDelta.x > 0)
                {
                    if (m_CurrentTime == STATISTICS_TIME.OneMinute)
                    {
                    }
                    else
                    {
                        m_CurrentTime--;
                        SetData();
                    }
                }
                else
                {
                    if (m_CurrentTime == STATISTICS_TIME.ThreeHundredMinutes)
                    {
                    }
                    else
                    {
                        m_CurrentTime++;
                        SetData();
                    }
                }
                CodeSetTabTime();
            }
        }
    }
}
