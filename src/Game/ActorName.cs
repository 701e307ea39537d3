/*
 * Shows an actor's name as a coloured TextMesh with an optional backing plate whose width is sized
 * from the text; the global m_ShowName setting, when off, hides both.
 */
using System;

using UnityEngine;

namespace Game
{
    public class ActorName : MonoBehaviour
    {
        public TextMesh m_ActorName;
        public GameObject m_NameBack;
        public GameObject m_NameSideLeft;
        public GameObject m_NameSideRight;
        public void SetName(string name, Color color)
        {
            m_ActorName.text = name;
            m_ActorName.color = color;
        }

        /// <summary>
        /// Hiding the name also hides the plate.
        /// </summary>
        public void ShowName(bool show)
        {
            bool finalShow = show && Game.configFile.m_ShowName == true;
            m_ActorName.gameObject.SetActive(finalShow);
            if (finalShow == false)
            {
                ShowBack(false);
            }
            
        }

        public void ShowBack(bool show)
        {
            if (!show || Game.configFile.m_ShowName == false)
            {
                m_NameBack.gameObject.SetActive(false);
                m_NameSideLeft.gameObject.SetActive(false);
                m_NameSideRight.gameObject.SetActive(false);
                return;
            }

            m_NameBack.gameObject.SetActive(true);
            m_NameSideLeft.gameObject.SetActive(true);
            m_NameSideRight.gameObject.SetActive(true);

            // The width counts the characters before the first "(" plus 2. "Bob(3)" gives 3 + 2 =
            // 5; with no "(", IndexOf returns -1, giving 1.
            int nIndex = m_ActorName.text.IndexOf("(");

            int n = nIndex + 2;

            Vector3 scale = m_NameBack.transform.localScale;
            scale.x = n;
            m_NameBack.transform.localScale = scale;

            Vector3 position;
            position.x = 0;
            position.y = m_ActorName.gameObject.transform.localPosition.y;
            position.z = 0.1f;

            m_NameBack.transform.localPosition = position;

            position = m_NameSideLeft.transform.localPosition;
            // The end caps sit just outside the plate at 0.18 per width unit plus 0.19, so width 5
            // places them at ±1.09.
            position.x = -0.18f * n - 0.19f;
            position.y = m_ActorName.gameObject.transform.localPosition.y;
            m_NameSideLeft.transform.localPosition = position;

            position = m_NameSideRight.transform.localPosition;
            position.x = 0.18f * n + 0.19f;
            position.y = m_ActorName.gameObject.transform.localPosition.y;
            m_NameSideRight.transform.localPosition = position;

        }
    }
}
