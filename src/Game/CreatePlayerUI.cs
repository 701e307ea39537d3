/*
 * Drives the character-creation screen, where the player picks a gender and one of the head icons,
 * gets a random name and confirms. OnShow stores the Story engine and fills the form. The gender
 * and icon click handlers change m_gender or m_HeadIndex and then call UpdateUI, which redraws
 * highlights, head sprites and idle animations from those two fields. OnOkClicked sends a
 * CreatePlayer message, copies the same values into Game.player and hands control back to the
 * story through SceneShowEnd, so OnShow has to run before it.
 */
using System;
using UnityEngine;
using DarkTonic.MasterAudio;

namespace Game
{
    public class CreatePlayerUI : MonoBehaviour
    {
        public UIInput m_name;
        public UIButton m_RandomName;
        public UI2DSprite[] m_BoyChoose;
        public UI2DSprite[] m_GirlChoose;
        public GameObject[] m_HeadIcons;
        public GameObject m_BoyParticle;
        public GameObject m_GirlParticle;
        /// <summary>
        /// A value of 1 selects the boy branch in every check in this class; any other value takes
        /// the girl branch.
        /// </summary>
        private int m_gender = 1;
        //male = 1, female = 0
        private int m_HeadIndex = 0;
        private string m_DevicePlatform = "Android";
        private string m_CreateRoleIP = String.Empty;
        private string m_Channel = String.Empty;
        private string m_SubChannel = String.Empty;
        Story m_StoryEngine;
        /// <summary>
        /// Time the panel was last enabled; OnOkClicked compares against it to ignore confirms that
        /// come too early.
        /// </summary>
        private float m_Timer;
        public void OnShow(Story engine)
        {
            gameObject.SetActive(true);
            m_StoryEngine = engine;
            OnRandomName();
            UpdateUI();
        }
        void OnEnable()
        {
            m_Timer = Time.time;
            MasterAudio.PlaySound("UI_EnterTemple");
        }
        public void UpdateUI()
        {
            string icon_name;
            // Element 0 of both choose arrays is shown in both branches and only element 1 is
            // switched, so element 1 works as the selected-gender highlight; the matching particle
            // effect is shown with it.
            if (m_gender == 1)
            {
                icon_name = "boy_normal";

                m_BoyChoose[0].gameObject.SetActive(true);
                m_BoyChoose[1].gameObject.SetActive(true);
                m_GirlChoose[0].gameObject.SetActive(true);
                m_GirlChoose[1].gameObject.SetActive(false);

                m_BoyParticle.SetActive(true);
                m_GirlParticle.SetActive(false);
            }
            else
            {
                icon_name = "girl_normal";

                m_BoyChoose[0].gameObject.SetActive(true);
                m_BoyChoose[1].gameObject.SetActive(false);
                m_GirlChoose[0].gameObject.SetActive(true);
                m_GirlChoose[1].gameObject.SetActive(true);

                m_BoyParticle.SetActive(false);
                m_GirlParticle.SetActive(true);
            }

            // Each head icon needs a child named GameObject with a UISprite, and under that a
            // child named Selected. The sprite name is the gender prefix plus the 1-based
            // position, so girl with i = 0 gives girl_normal1.
            for (int i = 0; i < m_HeadIcons.Length; i++)
            {
                UISprite icon = m_HeadIcons[i].transform.Find("GameObject").GetComponent<UISprite>();
                GameObject foucsed = icon.transform.Find("Selected").gameObject;
                icon.spriteName = icon_name + (i + 1).ToString();

                // Rewind plus Sample snaps the idle animation to its first frame, and Stop halts
                // it there. The selected head then plays it again, while the other heads stay
                // frozen on that first frame.
                if (i == m_HeadIndex)
                {
                    foucsed.gameObject.SetActive(true);
                    m_HeadIcons[i].GetComponent<Animation>().Rewind("BuildCharaterHeadIdle");
                    m_HeadIcons[i].GetComponent<Animation>().Play("BuildCharaterHeadIdle");
                    m_HeadIcons[i].GetComponent<Animation>().Sample();
                    m_HeadIcons[i].GetComponent<Animation>().Stop("BuildCharaterHeadIdle");
                    m_HeadIcons[i].GetComponent<Animation>().Play("BuildCharaterHeadIdle");
                }
                else
                {
                    foucsed.gameObject.SetActive(false);
                    m_HeadIcons[i].GetComponent<Animation>().Rewind("BuildCharaterHeadIdle");
                    m_HeadIcons[i].GetComponent<Animation>().Play("BuildCharaterHeadIdle");
                    m_HeadIcons[i].GetComponent<Animation>().Sample();
                    m_HeadIcons[i].GetComponent<Animation>().Stop("BuildCharaterHeadIdle");
                }
            }
        }
        public void OnRandomName()
        {
            string name = String.Empty;
            if (m_gender == 1)
            {
                name = RandomNamemgr.GetRandomBoyName();
            }
            else
            {
                name = RandomNamemgr.GetRandomGirlName();
            }
            // The int overload of Range excludes its upper bound, so kind is 0 or 1. A value of 1
            // puts a random prefix before the name; 0 appends a middle dot and a random suffix.
            int kind = UnityEngine.Random.Range(0, 2);
            if (kind == 1)
            {
                string prefix = RandomNamemgr.GetRandomPrefix();
                m_name.value = prefix + name;
            }
            else if (kind == 0)
            {
                string subfix = RandomNamemgr.GetRandomSuffix();
                m_name.value = name + "·" + subfix;
            }
            else
            {
                Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "holy shit!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            }

        }
        /// <summary>
        /// Switching gender picks a new name from the other pool, which overwrites whatever was
        /// typed into m_name.
        /// </summary>
        public void OnBoyClick()
        {
            m_gender = 1;
            OnRandomName();
            UpdateUI();
        }
        public void OnGirlClick()
        {
            m_gender = 0;
            OnRandomName();
            UpdateUI();
        }
        public void OnAngel1IconClick()
        {
            m_HeadIndex = 0;
            UpdateUI();
        }
        public void OnAngel2IconClick()
        {
            m_HeadIndex = 1;
            UpdateUI();
        }
        public void OnAngel3IconClick()
        {
            m_HeadIndex = 2;
            UpdateUI();
        }
        public void OnOkClicked()
        {
            // Because m_Timer is set in OnEnable, a confirm less than two seconds after the panel
            // appears does nothing.
            if (Time.time - m_Timer < 2)
                return;

            Beltefen.CreatePlayer cp = new Beltefen.CreatePlayer();
            cp.name = m_name.value;
            cp.gender = m_gender;
            cp.icon_index = m_HeadIndex;
            // The request is sent without waiting for a reply, and the local player record is
            // filled from the same form values right after.
            Game.network.Send(cp);

            gameObject.SetActive(false);

            Game.player.Name = m_name.value;
            Game.player.HeadIndex = m_HeadIndex;
            Game.player.Gender = m_gender;

            // Hands control back to the Story that was passed in OnShow.
            m_StoryEngine.SceneShowEnd();
            MasterAudio.PlaySound("UI_entergame2");
        }

        void GetDevicePlatform()
        {
            
        }
        void GetCreateRoleIP()
        {
            
        }
        void GetChannel()
        {
           
        }
        void GetSubChannel()
        {
            
        }
		
		
    }
}
