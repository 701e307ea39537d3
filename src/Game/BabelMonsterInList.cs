/*
 * Component on each monster entry that stores the monster's config id and owning list; its click
 * handler does nothing.
 */
using UnityEngine;


namespace Game
{
    public class BabelMonsterInList : MonoBehaviour 
    {
        public int m_cfgid;
        public BabelMonsterList m_Parent;

        void Start()
        {

        }

        void Update()
        {

        }

        public void OnClicked()
        {

        }
    }
}
