/*
 * Shows a caption and a fill-sprite progress bar that eases toward a target value.
 */
using UnityEngine;

namespace Game
{
    public class LoadingUi : MonoBehaviour
    {
        public UILabel m_Notifyer;
        public UISprite m_ProgressBar;
        float m_PercentTarget = 0;
        // Use this for initialization
        void Start()
        {

        }

        /// <summary>
        /// The bar moves 37% of the remaining gap each frame and only moves upward. For example, a
        /// fill of 0.2 with a target of 0.6 becomes 0.348, and a lower target leaves the bar where
        /// it is.
        /// </summary>
        void Update()
        {
            if (m_PercentTarget > m_ProgressBar.fillAmount)
            {
                m_ProgressBar.fillAmount = Mathf.Lerp(m_ProgressBar.fillAmount, m_PercentTarget, 0.37f);
            }
            else
            {
                return;
            }
        }
        /// <summary>
        /// With immediet set, the bar jumps straight to percent, which is also the only way to
        /// lower it.
        /// </summary>
        public void SetProgress(float percent, bool immediet)
        {
            if (immediet == true)
            {
                m_ProgressBar.fillAmount = percent;
                m_PercentTarget = percent;
            }
            else
            {
                m_PercentTarget = percent;
            }
        }
        public void SetNotify(string no)
        {
            m_Notifyer.text = no;
        }
        public float GetProgress()
        {
            return m_ProgressBar.fillAmount;
        }
    } 
}
