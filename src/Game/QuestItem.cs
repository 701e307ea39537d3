/*
 * Shows one quest in a list row: SetItem copies the quest's icon name, title and description into
 * the bound sprite and labels.
 */
using UnityEngine;
namespace Game
{
    public class QuestItem : MonoBehaviour
    {
        public UISprite m_Icon;
        public UILabel m_PharmacyName;
        public UILabel m_Info;
        void Start()
        {
        }

        void Update()
        {

        }

        public void SetItem(Quest Data)
        {
            m_Icon.spriteName = Data.m_Icon;
            m_PharmacyName.text = Data.m_QuestName;
            m_Info.text = Data.m_Description;
        }



    }
}
