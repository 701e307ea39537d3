/*
 * Shows the details of one boss monster as a possible pet: its model, name, skill levels, catch
 * state and description. m_CurrentMosterId is the shared selection. List entries set it through
 * OnMyMonsterPetClicked, and Show redraws the model, highlights the list entry and fills the
 * labels. A pet data update for the selected id triggers another Show.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Game
{
    public class MonsterPetUI : MonoBehaviour
    {
        public MonsterPetList m_MonsterPetList;
        public MonsterPetMode m_MonsterPetMode;
        public UILabel m_MonsterPetName;
        public UILabel m_MonsterPetGatherLevel;
        public UILabel m_MonsterPetSmithLevel;
        public UILabel m_MonsterPetPhymacyLevel;
        public UILabel m_MonsterPetQuestLevel;
        public UILabel m_CatchState;
        public UILabel m_Description;
        MainSceneManager m_MainsceneManager;
        UiManager m_UIManager;
        public int m_CurrentMosterId = -1;

        // Use this for initialization
        void Start()
        {
        }

        void Awake()
        {
            m_MainsceneManager = Camera.main.GetComponent<MainSceneManager>();
            m_UIManager = Global.GetUiManager();
        }

        // Update is called once per frame
        void Update()
        {
        }

        void OnEnable()
        {
            // Any exception during showing or subscribing is logged instead of leaving OnEnable.
            try
            {
                // With no selection yet, the first boss in the list is chosen; an empty list
                // leaves it at -1.
                if (m_CurrentMosterId == -1)
                {
                    List<MonsterType> monsterlist = Game.MonsterTypemgr.GetBossList();
                    if (monsterlist.Count != 0)
                    {
                        m_CurrentMosterId = monsterlist[0].m_Id;
                    }       
                }
                
                Show();
                // Removing before adding keeps one subscription across repeated enables.
                Game.monsterpets.onPetHookUpdate -= OnPetHookDataUpdate;
                Game.monsterpets.onPetHookUpdate += OnPetHookDataUpdate;
            }
            catch (Exception e)
            {
                Game.GameLogException(e);
            }
        }

        void OnDisable()
        {

        }

        void OnDestroy()
        {
            Game.monsterpets.onPetHookUpdate -= OnPetHookDataUpdate;
        }

        /// <summary>
        /// Model first, then data; both read m_CurrentMosterId.
        /// </summary>
        public void Show()
        {
            OnShowMonsterPetMode();
            OnShowMonsterPetData();
        }

        /// <summary>
        /// Closes through a fresh UiManager lookup rather than the cached m_UIManager.
        /// </summary>
        public void OnCloseClicked()
        {
            UiManager uiManager = Global.GetUiManager();
            uiManager.ClosePanel(UI_NAME.MONSTER_PET_INFO);
        }

        public void OnShowMonsterPetData()
        {
            MonsterType monsterData = Game.MonsterTypemgr.GetMonsterType(m_CurrentMosterId);
            if (monsterData == null)
            {
                return;
            }
            m_MonsterPetName.text = monsterData.m_name;
            m_MonsterPetGatherLevel.text = monsterData.m_GatherLevel.ToString();
            m_MonsterPetSmithLevel.text = monsterData.m_SmithLevel.ToString();
            m_MonsterPetPhymacyLevel.text = monsterData.m_PhymacyLevel.ToString();
            m_MonsterPetQuestLevel.text = monsterData.m_QuestLevel.ToString();
            // A missing pet record means the monster is not caught yet. That text includes
            // pet_drop_rate as a chance out of ten thousand, so a rate of 25 reads as 25 in 10000.
            MonsterPetData petdata = Game.monsterpets.FindMonsterPet(m_CurrentMosterId);
            if (petdata == null)
            {
                m_CatchState.text = "未捕获"+"(捕获几率万分之"+monsterData.pet_drop_rate+")";
            }
            else 
            {
                m_CatchState.text ="已捕获" ;
            }
            m_Description.text = monsterData.m_Description;

        }
        public void OnShowMonsterPetMode()
        {
            // The preview is activated even with no selection; with id -1 or an unknown type no
            // model is loaded.
            m_MonsterPetMode.gameObject.SetActive(true);
            if (m_CurrentMosterId == -1)
            {
                return;
            }
            MonsterType monsterData = Game.MonsterTypemgr.GetMonsterType(m_CurrentMosterId);
            if (monsterData == null)
            {
                return;
            }
            m_MonsterPetMode.SetCurrentMonsterPet(monsterData.m_ShowId);
            // Keeps the list highlight in step with the monster being shown.
            m_MonsterPetList.OnMonsterPetClicked(m_CurrentMosterId);
        }


        public void OnMyMonsterPetClicked(int Monsterid)
        {
            m_CurrentMosterId = Monsterid;
            Show();
        }

        /// <summary>
        /// Events for other pets are ignored.
        /// </summary>
        public void OnPetHookDataUpdate(int PetId)
        {
            if (PetId == m_CurrentMosterId)
            {
                Show();
            }
        }
    }
}
