/*
 * Shows an actor from Game.hyper data in a tabbed panel and can share a link to it in battle chat.
 * Awake finds the ChooseActor object under the TextureCamera-tagged camera, which is shown only
 * while this panel is enabled. Start finds the chat input under the BattleTab object by path.
 * SetHyperCurrentActor stores the actor guid, the player guid and the active tab, and each tab
 * button calls it again with the stored guids.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
    public class HyperActorInfo : MonoBehaviour
    {
        public ActorEquipmentInfo       m_EquipmentInfo;
        public UILabel                  m_ActorOfPlayerName;
        private GameObject              m_ChooseActorScene;

        private ulong                   m_CurrentActorGuid;
        private ulong                   m_PlayerGuid;


        private UIInput                 m_ChatInput;


        /// <summary>
        /// Kept between calls, so an empty tabName reopens the last tab.
        /// </summary>
        private string                  m_CurrentTab = "equipment";
        void Awake()
        {
            GameObject cameraobj = GameObject.FindGameObjectWithTag("TextureCamera");
            m_ChooseActorScene = cameraobj.transform.Find("ChooseActor").gameObject;
        }

	    void Start () 
        {
            GameObject battleTab         = GameObject.FindWithTag("BattleTab");
            m_ChatInput                  = battleTab.transform.Find("Battle/DownSidePanel/Container/Chat Window/Chat Input").gameObject.GetComponent<UIInput>();

        }
	
	    void Update () 
        {
	    }

        void OnEnable()
        {
            m_ChooseActorScene.gameObject.SetActive(true);
        }

        void OnDisable()
        {
            m_ChooseActorScene.gameObject.SetActive(false);
        }

        public void OnCloseClicked()
        {
            UiManager ui = Global.GetUiManager();
            ui.ClosePanel(UI_NAME.HYPER_ACTOR_INFO);
        }

        private static Dictionary<string, int> hc;
        public void SetHyperCurrentActor(ulong guid, ulong player_guid = System.UInt64.MaxValue, string tabName = "equipment")
        {
            // A guid of UInt64.MaxValue means no actor, and the method returns before any state
            // changes. For player_guid the same value is the default, and when no player matches,
            // only the actor name is shown.
            if (guid == System.UInt64.MaxValue)
            {
                return;
            }

            m_CurrentActorGuid = guid;
            m_PlayerGuid       = player_guid;

            HyperLinkManager.Player player = Game.hyper.GetPlayer(player_guid);
            ActorData               actor = Game.hyper.GetActor(guid);
            if (actor != null)
            {
                if (player != null)
                {
                    m_ActorOfPlayerName.text = player.m_Name + "的" + actor.name;
                }
                else
                {
                    m_ActorOfPlayerName.text = actor.name;
                }
            }
            
            if(tabName != string.Empty)
            {
                m_CurrentTab = tabName;
            }

                // Only the equipment tab loads data into a child view; medic, soul and skill
                // change nothing, and an unknown name is logged as an error.
                switch (m_CurrentTab)
                {
                    case "medic":
                        break;
                    case "soul":
                        break;
                    case "equipment":
                        m_EquipmentInfo.SetCurrentActor(guid, true);
                        break;
                    case "skill":
                        break;
                    default:
                        Game.GameLogError("unknown actor info tab " + m_CurrentTab);
                        break;
                }
          }

        public void OnSoulTabClicked()
        {
            m_CurrentTab = "soul";
            SetHyperCurrentActor(m_CurrentActorGuid, m_PlayerGuid, m_CurrentTab);

        }
        public void OnMedicTabClicked()
        {
            m_CurrentTab = "medic";
            SetHyperCurrentActor(m_CurrentActorGuid, m_PlayerGuid, m_CurrentTab);
        }
        public void OnEquipmentTabClicked()
        {
            m_CurrentTab = "equipment";
            SetHyperCurrentActor(m_CurrentActorGuid, m_PlayerGuid, m_CurrentTab);
        }
        public void OnSkillTabClicked()
        {
            m_CurrentTab = "skill";
            SetHyperCurrentActor(m_CurrentActorGuid, m_PlayerGuid, m_CurrentTab);
        }

        public void OnSharedClicked()
        {
            // Closes the panel first, then focuses the chat input. When the actor is found, it
            // inserts a link tag carrying the player guid and actor guid, with the actor name as
            // its text.
            OnCloseClicked();
            m_ChatInput.isSelected = true;

            ActorData actor = Game.hyper.GetActor(m_CurrentActorGuid);
            if (actor != null)
            {
                string content = "[url=a:" + m_PlayerGuid + "," + m_CurrentActorGuid.ToString() + "][" + actor.name + "][/url]";
                m_ChatInput.Insert(content);
            }

            // Switches the main UI to the battle tab before looking up the chat tab toggle by path
            // and turning it on.
            Global.GetMainUi().SetTab("battle");
            GameObject battleTab = GameObject.FindGameObjectWithTag("BattleTab");
            UIToggle t = battleTab.transform.Find("Battle/DownSidePanel/Container/Tabs/tabChat").GetComponent<UIToggle>();
            t.value = true;
        }
    }
}
