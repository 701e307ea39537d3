/*
 * Builds the pet list once from boss monsters that can drop a pet, highlights the entry for the
 * selected monster, and refreshes an entry when pet data for its id changes. MonsterPetUI drives
 * selection through OnMonsterPetClicked, and the pet manager's onPetHookUpdate event drives
 * refreshes.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Game
{
    public class MonsterPetList : MonoBehaviour
    {
        private bool m_Init;
        public UIGrid m_ListGridRoot;
        private GameObject m_Selected = null;
        public GameObject m_ListItemPrefab;
        public MonsterPetUI m_MonsterPetUI;


        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnDestroy()
        {
            Game.monsterpets.onPetHookUpdate -= OnPetHookDataUpdate;
        }
        void OnEnable()
        {
            // The list is built on the first enable only, so later enables reuse the existing
            // children.
            if (m_Init == false)
            {
                InitData();
                m_Init = true;
            }
            // Removing before adding keeps a single subscription across repeated enables.
            Game.monsterpets.onPetHookUpdate -= OnPetHookDataUpdate;
            Game.monsterpets.onPetHookUpdate += OnPetHookDataUpdate;
        }


        void InitData()
        {
            List<MonsterType> monsterlist = Game.MonsterTypemgr.GetBossList();
            foreach (MonsterType monster in monsterlist)
            {
                // Bosses with a zero drop rate get no entry.
                if (monster.pet_drop_rate == 0)
                {
                    continue;
                }
                GameObject newmonsterpet = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
                MonsterPetInList petInList = newmonsterpet.GetComponent<MonsterPetInList>();
                petInList.SetActor(monster.m_name, monster.m_ChanllengeLv, string.Empty, monster.m_icon, monster.m_Id, m_MonsterPetUI);
            }

            // Reposition lays the new children out in the grid.
            m_ListGridRoot.Reposition();
        }

        /// <summary>
        /// Clears the previous highlight first, and -1 leaves nothing selected. Otherwise it
        /// searches the children by monster id and highlights the first match. With no match
        /// nothing is highlighted, but m_Selected keeps the old object.
        /// </summary>
        public void OnMonsterPetClicked(int monsterpetid)
        {
            if (m_Selected != null)
            {
                SelectItem(false, m_Selected);
            }
            if (monsterpetid == -1)
            {
                m_Selected = null;
                return;
            }

            List<Transform> childs = m_ListGridRoot.GetChildList(false);

            foreach (Transform child in childs)
            {
                MonsterPetInList targetActor = child.gameObject.GetComponent<MonsterPetInList>();
                if (targetActor.m_MonsterId == monsterpetid)
                {
                    SelectItem(true, child.gameObject);
                    m_Selected = child.gameObject;
                    break;
                }               
            }
        }

        /// <summary>
        /// Needs a child named Selected under the item.
        /// </summary>
        void SelectItem(bool select, GameObject item)
        {
            item.transform.FindChild("Selected").gameObject.SetActive(select);
        }


        /// <summary>
        /// Refreshes only the entry whose id matches, using the caught pet's name and icon. If no
        /// pet data exists yet, the entry stays as it was built.
        /// </summary>
        public void OnPetHookDataUpdate(int PetId)
        {
            if (PetId == -1)
            {
                return;
            }
            List<Transform> childs = m_ListGridRoot.GetChildList(false);
            foreach (Transform child in childs)
            {
                MonsterPetInList targetActor = child.gameObject.GetComponent<MonsterPetInList>();
                if (targetActor.m_MonsterId == PetId)
                {
                    MonsterPetData MonsterPet = Game.monsterpets.FindMonsterPet(PetId);
                    if (MonsterPet != null)
                    {
                        targetActor.SetActor(MonsterPet.m_Name, 3, string.Empty, MonsterPet.m_HeadIcon, PetId, m_MonsterPetUI);
                    }
                    break;
                }
            }
        }
    }
}
