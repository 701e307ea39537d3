/*
 * Handles clicks and presses on hyperlinks in a chat text list. A click reads the link under the
 * last UI hit point and requests equipment, player or actor details from Game.hyper based on the
 * link's two-character prefix. A press shows a small notify box with the clicked word just above
 * the hit point, and releasing hides it.
 */
using System;
using UnityEngine;

namespace Game
{
    public class ChatEvent : MonoBehaviour
    {

        /// <summary>
        /// The box that shows the pressed word.
        /// </summary>
        public GameObject m_HyperLinkNotify;

        private MainSceneManager m_MainScene;

        void Awake()
        {
            // Read from the main camera at Awake.
            m_MainScene = Camera.main.GetComponent<MainSceneManager>();
        }

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        /// <summary>
        /// Fucntion name according to Unity3D. When a mouse click on the parrnet trigger this function!
        /// </summary>
        void OnClick()
        {
            UITextList m_List = GetComponent<UITextList>();

            if (m_List != null)
            {
                UILabel m_Label = m_List.textLabel;

                if (m_Label != null)
                {
                    // Uses the last UI hit point; null means the click was not on a link.
                    string url = m_Label.GetUrlAtPosition(UICamera.lastHit.point);

                    if (url != null)
                    {
                        // Drops the two-character prefix. For example, "e:12,34" leaves "12,34".
                        string tmpSs = url.Substring(2, url.Length - 2);

                        if (url.StartsWith("e:"))
                        {
                            // Equipment links carry two comma-separated ids, both parsed as
                            // unsigned 64-bit numbers.
                            string[] ovr = tmpSs.Split(new char[] { ',' });

                            Game.hyper.RequestEquipmentHyper(System.Convert.ToUInt64(ovr[0]), System.Convert.ToUInt64(ovr[1]));
                        }
                        else if (url.StartsWith("p:"))
                        {

                            // Player links carry a single id.
                            Game.hyper.RequestPlayerHyper(System.Convert.ToUInt64(tmpSs));

                        }
                        else if (url.StartsWith("a:"))
                        {
                            // Actor links carry two ids, like equipment links.
                            string[] ovr = tmpSs.Split(new char[] { ',' });

                            Game.hyper.RequestActorHyper(System.Convert.ToUInt64(ovr[0]), System.Convert.ToUInt64(ovr[1]));

                        }
                        else
                        {

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Function name refer to Unity3D.Show the hyperLink notify box!
        /// </summary>
        /// <param name="pressed"></param>
        void OnPress(bool pressed)
        {
            if (pressed)
            {
                UITextList m_List = GetComponent<UITextList>();

                if (m_List != null)
                {
                    UILabel m_Label = m_List.textLabel;

                    if (m_Label != null)
                    {
                        string url = m_Label.GetUrlAtPosition(UICamera.lastHit.point);

                        if (url != null)
                        {
                            string word = m_Label.GetWordAtPosition(UICamera.lastHit.point);

                            m_HyperLinkNotify.gameObject.SetActive(true);

                            Vector3 position = UICamera.lastHit.point;

                            // Raised by 0.2 world units so the box sits just above the press
                            // point.
                            position.y += 0.2f;

                            m_HyperLinkNotify.transform.position = position;

                            UILabel label = m_HyperLinkNotify.GetComponentInChildren<UILabel>();

                            if (label != null)
                            {
                                label.text = word;
                            }
                        }
                    }
                }
            }
            else
            {
                // Any release hides the box, whether or not it was shown.
                m_HyperLinkNotify.gameObject.SetActive(false);
            }
        }
    }
}
