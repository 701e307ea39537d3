/*
 * One entry in the pet list. SetActor stores the monster id, head sprite and owning MonsterPetUI,
 * and a click forwards the id to that UI, which then shows the monster and highlights this entry.
 */
using UnityEngine;

namespace Game
{
    public class MonsterPetInList : MonoBehaviour
    {
        [HideInInspector]
        public int m_MonsterId;
        public UISprite m_Head;
        MonsterPetUI m_MonsterPetUI;
        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }


        public void SetActor(string name, int level, string state, string head, int monsterid, MonsterPetUI MonsterPetUI)
        {
            // A negative id leaves the entry unchanged.
            if (monsterid < 0)
            {
                return;
            }
            m_MonsterId = monsterid;
            m_Head.spriteName = head;
            m_MonsterPetUI = MonsterPetUI;
        }

        public void OnClick()
        {
            m_MonsterPetUI.OnMyMonsterPetClicked(m_MonsterId);
        }
    }
}
