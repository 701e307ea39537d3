/*
 * Pops up a notice for a finished achievement. Show activates it, restarts the animation from its
 * first frame, plays a sound and sets the name label, and Update asks the UI manager to close the
 * panel about three seconds later.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
    public class AchievementNotify : MonoBehaviour
    {
        public UILabel m_AchievementName;
        private float m_StartTime = 0f;

        void Awake()
        {

        }

        void Start()
        {
            
        }

        void Update()
        {
            if (Time.time - m_StartTime > 3.0f)
            {
                CloseSelf();
                m_StartTime = 0f;
            }
        }

        void OnEnable()
        {
            
        }

        void OnDisable()
        {

        }

        public void Show(string name, string discription)
        {
            gameObject.SetActive(true);
            // Rewind, Play, Sample and Stop put the clip at its first frame right away, before the
            // final Play starts it again.
            GetComponent<Animation>().Rewind("AchievementTake");
            GetComponent<Animation>().Play("AchievementTake");
            GetComponent<Animation>().Sample();
            GetComponent<Animation>().Stop("AchievementTake");
            GetComponent<Animation>().Play("AchievementTake");

			DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_AchievmentComplete");
            
            m_AchievementName.text = name;
            m_StartTime = Time.time;

        }

        void CloseSelf()
        {
            UiManager rMgr = Global.GetUiManager();
            rMgr.ClosePanel(UI_NAME.ACHIEVEMENT_NOTIFY);
        }
    }
}
