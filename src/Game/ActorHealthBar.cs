/*
 * Draws a two-layer health bar. The front bar jumps to the new fraction at once, while the middle
 * bar slides toward it in Update, showing recent loss or gain. Both layers are sized as a fraction
 * of the front bar's original x scale, cached in Awake.
 */
using UnityEngine;
using LibCore;

namespace Game
{
    public class ActorHealthBar : MonoBehaviour
    {
        public SpriteRenderer m_HealthBar;
        public SpriteRenderer m_HealthBarMiddle;
        public SpriteRenderer m_HealthBarBackGround;

        private float m_OriginScale = 1f;
        private float m_FillAmountTarget = 1f;
        private float m_FillAmountNow = 1f;
        /// <summary>
        /// Fill units per second, set so the middle bar closes the current gap in about one second.
        /// </summary>
        private float m_FillChaseSpeed = 1f;

        // Use this for initialization
        void Awake()
        {
            m_OriginScale = m_HealthBar.gameObject.transform.localScale.x;
        }

        // Update is called once per frame
        void Update()
        {
            if (m_FillAmountTarget != m_FillAmountNow)
            {
                if (m_FillAmountTarget > m_FillAmountNow)
                {
                    // Overshoot is clamped to the target so the chase stops exactly there.
                    m_FillAmountNow += m_FillChaseSpeed * Time.deltaTime;
                    if (m_FillAmountNow > m_FillAmountTarget)
                    {
                        m_FillAmountNow = m_FillAmountTarget;
                    }
                }
                else
                {
                    m_FillAmountNow -= m_FillChaseSpeed * Time.deltaTime;
                    if (m_FillAmountNow < m_FillAmountTarget)
                    {
                        m_FillAmountNow = m_FillAmountTarget;
                    }
                }

                Vector3 middleScale = m_HealthBarMiddle.transform.localScale;
                middleScale.x = m_OriginScale * m_FillAmountNow;
                m_HealthBarMiddle.transform.localScale = middleScale;
            }
        }

        public void SetHealthBar(float percent, bool instance)
        {
            // Percent is a fraction applied to the scale as given, with no clamping.
            m_FillAmountTarget = percent;
            Vector3 healthBarScale = m_HealthBar.transform.localScale;
            healthBarScale.x = m_OriginScale * percent;
            m_HealthBar.transform.localScale = healthBarScale;

            if (instance)
            {
                // Instant updates snap the middle bar as well and stop the chase.
                m_FillAmountNow = percent;
                m_HealthBarMiddle.transform.localScale = healthBarScale;
                m_FillChaseSpeed = 0f;
            }
            else
            {
                // For example, going from 1.0 to 0.4 gives a speed of 0.6 per second, reaching 0.4
                // after one second. A new call restarts that second from the middle bar's current
                // fill.
                m_FillChaseSpeed = Mathf.Abs(m_FillAmountTarget - m_FillAmountNow);
            }
        }

        public void ShowHealthBar(bool show)
        {
            m_HealthBar.gameObject.SetActive(show);
            m_HealthBarMiddle.gameObject.SetActive(show);
            m_HealthBarBackGround.gameObject.SetActive(show);
        }

    }

}
