/*
 * Pans the town by drag and moves three objects along x for a parallax effect. Drags from the
 * DragRecognizer on the object tagged "Gesture" go to TBPan unless EnableIt turned dragging off or
 * a UI panel is open. The UI manager's open/close event keeps a count of open panels and stops the
 * pan while any is open.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class TownSlide : MonoBehaviour
    {
        TBPan m_Pan;
        GameObject m_Guesture;
        DragRecognizer drag;

        /// <summary>
        /// Net count of panel opens since the last enable, clamped at 0.
        /// </summary>
        int m_PanelOpened;

        List<UI_NAME> m_UiName = new List<UI_NAME>();

        UiManager m_UiManager;

        Vector3 m_OriginalPosition;

        private GameObject m_TownMiddle;
        private GameObject m_TownFar;

        public GameObject m_Palace;

        bool m_Dragable = true;

        float m_MiddleMin = -1.9f;
        float m_MiddleMax = 1.2f;
        float m_FarMin = -3.72f;
        float m_FarMax = 3.72f;
        float m_PalaceMax = 400f;
        float m_PalaceMin = 140f;


        /// <summary>
        /// Needs objects tagged "Gesture" and "TownScene", the latter with children town_middle and
        /// town_far; if any is missing, these lookups end in a null reference.
        /// </summary>
        void Awake()
        {
            m_Pan = GetComponent<TBPan>();
            m_Guesture = GameObject.FindGameObjectWithTag("Gesture");
            drag = m_Guesture.GetComponent<DragRecognizer>();

            m_UiManager = Global.GetUiManager();

            //添加平移的事件监听
            m_Pan.OnPan += new TBPan.PanEventHandler(m_Pan_OnPan);

            GameObject scene = GameObject.FindGameObjectWithTag("TownScene");
            m_TownMiddle = scene.transform.Find("town_middle").gameObject;
            m_TownFar = scene.transform.Find("town_far").gameObject;
        }

        void m_Pan_OnPan(TBPan source, Vector3 pos)
        {
            // v is the distance from the start x over twice the pan limit, and Lerp clamps it to
            // 0–1. For example, start 0, max.x 10 and pan x 5 give v = 0.25, putting the middle
            // layer at -1.125, the far layer at -1.86 and the palace at 205. Because of Abs,
            // panning left or right by the same distance gives the same positions.
            float v = Mathf.Abs((pos.x - m_OriginalPosition.x) / (m_Pan.max.x * 2));
            Vector3 pp = m_TownMiddle.transform.localPosition;
            pp.x = Mathf.Lerp(m_MiddleMin, m_MiddleMax, v);
            m_TownMiddle.transform.localPosition = pp;
            pp = m_TownFar.transform.localPosition;
            pp.x = Mathf.Lerp(m_FarMin, m_FarMax, v);
            m_TownFar.transform.localPosition = pp;
            pp= m_Palace.transform.localPosition;
            pp.x = Mathf.Lerp(m_PalaceMin, m_PalaceMax, v);
            m_Palace.transform.localPosition = pp;
        }

        void OnEnable()
        {
            drag.OnGesture += OnDrag_;
            m_UiManager.onPanelOpenClose += TownManager_onPanelOpenClose;
            // Any count left over from before the last disable is dropped here, so drags are not
            // blocked at start.
            m_PanelOpened = 0;
            m_UiName.Clear();
        }

        void OnDisable()
        {           
            drag.OnGesture -= OnDrag_;

            if (m_UiManager != null)
            {
                m_UiManager.onPanelOpenClose -= TownManager_onPanelOpenClose;
            }
        }

        void OnDestroy()
        {
            // Removing a handler that is already detached does nothing, so running both OnDisable
            // and OnDestroy has no extra effect.
            drag.OnGesture -= OnDrag_;

            if (m_UiManager != null)
            {
                m_UiManager.onPanelOpenClose -= TownManager_onPanelOpenClose;
            }
        }

        void Start()
        {
            // Set in Start, after Awake, as the reference x for the parallax fraction.
            m_OriginalPosition = m_Pan.idealPos;
        }

        void Update()
        {

        }

        public void EnableIt(bool e)
        {
            m_Dragable = e;
        }

        private void OnDrag_(DragGesture gesture)
        {
            if (m_PanelOpened > 0 || !m_Dragable)
            {
                return;
            }

            m_Pan.OnDoPan(gesture);
        }

        void TownManager_onPanelOpenClose(bool isOpen, UI_NAME panelName)
        {
            if (isOpen)
            {
                m_UiName.Add(panelName);
                m_PanelOpened++;
            }
            else
            {
                m_UiName.Remove(panelName);
                m_PanelOpened--;
            }

            // A close without a matching open would make the count negative, so it is clamped back
            // to 0. While the count is above 0, every event stops the current pan.
            if (m_PanelOpened <= 0)
            {
                m_PanelOpened = 0;
            }
            else
            {
                m_Pan.StopPan();
            }
        }
    }
}
