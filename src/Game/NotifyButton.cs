/*
 * A red-dot badge on a button. The dot is hidden on Start and every time the object is enabled,
 * and other code shows or hides it with ActiveSprite and DisActiveSprite. Each of these does
 * nothing when no dot is assigned.
 */
using Beltefen;
using UnityEngine;

namespace Game
{
    public class NotifyButton : MonoBehaviour
    {
        public UISprite m_RedDot;

        // Use this for initialization
        void Start()
        {
            if (m_RedDot != null)
            {
                m_RedDot.gameObject.SetActive(false);
            }
        }

        void OnEnable()
        {
            if (m_RedDot != null)
            {
                m_RedDot.gameObject.SetActive(false);
            }
        }

        void OnDisable()
        {

        }

        public void ActiveSprite()
        {
            if (m_RedDot != null)
            {
                m_RedDot.gameObject.SetActive(true);
            }
        }

        public void DisActiveSprite()
        {
            if (m_RedDot != null)
            {
                m_RedDot.gameObject.SetActive(false);
            }
        }
    }
}
