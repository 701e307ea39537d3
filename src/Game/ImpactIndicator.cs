/*
 * Shows a timed effect as a sprite whose fill drains from remaining/total time to zero.
 * SetImpactId stores the id, text and times and activates the object. It hides the object and
 * keeps id -1 when the id is -1 or when either time is not positive. OnEnable sets the starting
 * fill, and Update subtracts frame time and hides the object once the fill reaches zero. OnDisable
 * resets the id, so GetImpactId returns -1 for a hidden indicator.
 */
using UnityEngine;

namespace Game
{
    public class ImpactIndicator:MonoBehaviour
    {
        private float m_Duration;
        private float m_ToTalTime;
        private int m_impactid=-1;

        public UISprite m_Impact;

        public UILabel m_AttrText;

        public void SetImpactId(int id,string attrtext,float DurationTime,float TotalTime)
        {
            if (id == -1)
            {
                m_impactid = id;
                gameObject.SetActive(false);
            }else
            if(DurationTime>0 && TotalTime>0)
            {
                m_impactid = id;
                m_AttrText.text = attrtext;
                m_Duration = DurationTime;
                m_ToTalTime = TotalTime;
                gameObject.SetActive(true);
            }else
            {
                m_impactid = -1;
                gameObject.SetActive(false);
            }


        }

        public int GetImpactId()
        {
            return m_impactid;
        }



        // Use this for initialization
        void Start()
        {


        }

        void OnEnable()
        {
            // SetImpactId stores the times before activating, so this uses the new values.
            // Example: 3 s remaining of 5 s total starts the fill at 0.6.
            m_Impact.fillAmount = m_Duration / m_ToTalTime;

        }

        // Update is called once per frame
        void Update()
        {

            if (m_Duration == 0 || m_Impact.fillAmount <= 0 || m_ToTalTime == 0)
            {
                gameObject.SetActive(false);
            }
            m_Duration -= Time.deltaTime;

            m_Impact.fillAmount = m_Duration / m_ToTalTime;
        }

        void OnDisable()
        {
            m_impactid = -1;
        }

    }

}
