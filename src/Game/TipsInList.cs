/*
 * Forwards a click on a tip entry to the component on m_Parent that handles it, passing along the
 * entry's m_choiceType.
 */
using Beltefen;
using UnityEngine;

namespace Game
{
    public class TipsInList : MonoBehaviour
    {
        public CommonDefine.ChoiceType m_choiceType;
        public UISprite m_Icon;
        public UILabel m_Info;
        public GameObject m_Parent;
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void OnClicked()
        {
            // With no parent, or a parent carrying none of the three handlers, the click does
            // nothing.
            if (m_Parent != null)
            {
                // Handlers are tried in the order TipsList, HelpInfoList, HelpTips. Only the first
                // one found is called, even if the parent has more than one.
                TipsList list = m_Parent.GetComponent<TipsList>();
                if (list != null)
                {
                    list.OnTipsClicked(m_choiceType);
                }
                else
                {
                    HelpInfoList helpList = m_Parent.GetComponent<HelpInfoList>();
                    if (helpList != null)
                    {
                        helpList.OnTipsClicked(m_choiceType);
                    }
                    else
                    {
                        HelpTips helpTips = m_Parent.GetComponent<HelpTips>();
                        if (helpTips != null)
                            helpTips.OnTipsClicked(m_choiceType);
                    }
                }

            }
        }
    }
}
