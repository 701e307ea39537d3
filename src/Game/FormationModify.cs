/*
 * Edits one lineup. OnShow stores the type and parent, then ShowTeam builds a working
 * FormationInfo: the stored arena formation, or a fresh one made from the current team members for
 * the idle type. ShowTeam hands that formation to the skill and equipment sub-panels, rebuilds
 * m_ActorGuids from non-empty slots and refreshes the actor picker. It then draws the heads,
 * selects the first one and recomputes the fight value. The picker replaces m_ActorGuids through
 * onTeamMemberSelected, and OnSave sends the list to the server according to the type. While
 * enabled, the component listens for formation updates so it can redraw and close the waiting
 * panel.
 */
using System.Collections.Generic;
using Beltefen;
using UnityEngine;

namespace Game
{
    public class FormationModify : MonoBehaviour
    {
        private FormationType m_FormationType;
        /// <summary>
        /// Index of the highlighted head slot, set only when the clicked actor is found.
        /// </summary>
        private int m_Selected;
        private ActorData m_Seclecr_Actor;
        private FormationList m_Parent;

        public UILabel m_FoemationTitle;
        public UILabel m_FightValue;
        public UISprite[] m_HeadIcon;
        public UISprite[] m_HeadSelect; 
        public GameObject m_ActorTab;
        public GameObject m_SkillTab;
        public GameObject m_EquipmentTab;
        public GameObject m_DragRoot;
        [HideInInspector]
        public List<ulong> m_ActorGuids = new List<ulong>();
        /// <summary>
        /// Working formation for the current type. It is null until ShowTeam assigns it, and
        /// onTeamMemberSelected ignores picks until then.
        /// </summary>
        private Beltefen.FormationInfo m_FormationInfo;

        public FormationModifyActor m_FormationActor;
        public FormationModifySkill m_FormationSkill;
        public FormationModifyEquipment m_FormationEquipment;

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


        }

        void OnEnable()
        {
            // Added here and removed in OnDisable, so each enable/disable pair adds and removes
            // one handler.
            Game.formation.onFormationUpdate += formation_onFormationUpdate;
            // The loop ends only as each destroyed child stops counting under the drag root;
            // DetachChildren then unparents anything still attached.
            while (m_DragRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_DragRoot.transform.GetChild(0).gameObject);
            }
            m_DragRoot.transform.DetachChildren();
        }
        void formation_onFormationUpdate()
        {
            // Runs on a formation update: it redraws from the stored data and closes the waiting
            // panel that OnSave opens for the arena type.
            ShowTeam();
            Global.GetUiManager().ClosePanel(UI_NAME.WAITING_PANEL);
        }
        void OnDisable()
        {
            Game.formation.onFormationUpdate -= formation_onFormationUpdate;
        }
        /// <summary>
        /// Entry point from FormationList.SetMode. The parent is kept so OnCancel can route back to
        /// it.
        /// </summary>
        public void OnShow(FormationType type_,FormationList parent)
        {
            m_FormationType = type_;
            m_Parent= parent;
           
            ShowTeam();
        }

        public void ShowTeam()
        {
            switch (m_FormationType)
            {
                case FormationType.PVP_FIGHT_FORMA:
                    m_FoemationTitle.text = "竞技场阵容";
                    m_SkillTab.SetActive(true);
                    m_EquipmentTab.SetActive(true);
                    m_FormationInfo = Game.formation.GetFormationByType(m_FormationType);
                    break;
                case FormationType.COMMON_FORMA:
                    m_FoemationTitle.text = "挂机阵容";
                    m_SkillTab.SetActive(false);
                    m_EquipmentTab.SetActive(false);
                    // The idle lineup is rebuilt from the team members each time, with build 0 and
                    // no skills, so it carries no saved equipment or skill choice.
                    m_FormationInfo = new Beltefen.FormationInfo();
                    List<ulong> team_guids = Game.team.GetTeamMember();
                    foreach (ulong guid in team_guids)
                    {
                        FormationActor formation_actor = new FormationActor();
                        formation_actor.actor_guid = guid; 
                        formation_actor.equipbuild = 0;
                        m_FormationInfo.actors.Add(formation_actor);
                    }
                    break;
                default:
                    // An unknown type logs and returns before any sub-panel or head is touched.
                    Game.GameLogError("error formation type");
                    return;
            }
            m_FormationSkill.SetFormation(m_FormationInfo);
            m_FormationEquipment.SetFormation(m_FormationInfo);//实际上不用从这里设置

            // Empty slots (ulong.MaxValue) are dropped, so the list packs the actors together:
            // slots [A, empty, B] give [A, B].
            m_ActorGuids.Clear();
            int i = 0;
             foreach (FormationActor actor_guid in m_FormationInfo.actors)
             {
                   if (actor_guid.actor_guid != ulong.MaxValue)
                   {
                        m_ActorGuids.Add(actor_guid.actor_guid);
                   }
                    i++;
             }
            // The actor list checks its toggles against the guids just rebuilt.
            m_FormationActor.SetFormation();
            //guid要合法，buildid指定了指定guid对应的英雄第几套装备
            
            RefreshHead();
            

        }
        /// <summary>
        /// Clears all heads and highlights, then fills icons in list order and stops at the icon
        /// count. An unknown guid is logged and does not use up a slot. Afterwards it selects slot
        /// 0, or, with no actors, points both sub-panels at ulong.MaxValue; then it recomputes the
        /// fight value. m_HeadSelect must be at least as long as m_HeadIcon.
        /// </summary>
        public void RefreshHead()
        {  
            for (int i = 0; i < m_HeadIcon.Length; i++)
            {
                m_HeadIcon[i].spriteName = null;
                m_HeadSelect[i].gameObject.SetActive(false);
            }
            int j = 0;
            
            foreach (ulong guid in m_ActorGuids)
            {
                if (j < m_HeadIcon.Length)
                {
                    ActorData actor = Game.actors.FindActor(guid);
                    if (actor == null)
                    {
                        Game.GameLogError("can not find actor " + guid);
                    }
                    else
                    {
                        m_HeadIcon[j].spriteName = actor.head;
                        j++;
                    }
                }
            }
            if (m_ActorGuids.Count > 0)
            {
                OnHeadClicked(0, true);
            }
            else
            {
                m_FormationSkill.SetActor(false, ulong.MaxValue);
                m_FormationEquipment.SetActor(ulong.MaxValue,this);
            }
            RefreshFightValue();
        }

        /// <summary>
        /// Sums attack, defence and cure for each lineup actor, using the build id held by the
        /// equipment panel (-1 for a guid it has no entry for). Example: 100+60+40 for one actor
        /// and 90+90+0 for another shows 380.
        /// </summary>
        public void RefreshFightValue()
        {
            int fightvalue = 0;
            foreach (ulong guid in m_ActorGuids)
            {
                if (guid != ulong.MaxValue)
                {
                    ActorData data = Game.actors.FindActor(guid);
                    if (data != null)
                    {
                        int buildid = m_FormationEquipment.GetBuildId(guid);
                        fightvalue += data.CalculateAttack(buildid) + data.CalculateDefence(buildid) + data.CalculateCure(buildid);
                    }
                }
            }
            m_FightValue.text = fightvalue.ToString();
        }
        public void OnHead1Clicked()
        {
            OnHeadClicked(0,false);
        }
        public void OnHead2Clicked()
        {
            OnHeadClicked(1, false);
        }
        public void OnHead3Clicked()
        {
            OnHeadClicked(2, false);
        }
        public void OnHead4Clicked()
        {
            OnHeadClicked(3, false);
        } 
        /// <summary>
        /// Head buttons 1 to 4 map to indices 0 to 3, and indices past the end of the list are
        /// ignored. Both sub-panels switch to the actor before the highlight moves. If the actor is
        /// not found, the highlight and m_Selected stay as they were. init is passed only to the
        /// skill panel.
        /// </summary>
        void OnHeadClicked(int i,bool init)
        {
            ulong guid = ulong.MaxValue;
            if (i < m_ActorGuids.Count)
            {
                guid = m_ActorGuids[i];
            }
            else
            {
                return;
            }

            m_FormationSkill.SetActor(init, guid);
            m_FormationEquipment.SetActor(guid, this);
            if (guid == ulong.MaxValue)
            {
               
            }
            else
            {
                m_Seclecr_Actor = Game.actors.FindActor(guid);
                if (m_Seclecr_Actor == null)
                {
                    return;
                }

                for (int j = 0; j < m_HeadSelect.Length; j++)
                {
                    m_HeadSelect[j].gameObject.SetActive(false);
                }

                m_HeadSelect[i].gameObject.SetActive(true);
                m_Selected = i;

            }
        }

        public void OnCancel()
        {
            m_Parent.OnCancelClicked();
        }

        public void OnSave()
        {
            // Arena save builds a new formation from each actor's build id and skills and sends
            // it. It then requests the arena data and the formation list and opens a waiting
            // panel, which formation_onFormationUpdate closes.
            if (m_FormationType == FormationType.PVP_FIGHT_FORMA)
            {
                SaveOtherFormation req = new SaveOtherFormation();
                req.formationinfo = new Beltefen.FormationInfo();
                req.formationinfo.formation_type = m_FormationType;

                int i = 0;
                foreach (ulong actorguid in m_ActorGuids)
                {
                    FormationActor fa = new FormationActor();
                    fa.actor_guid = actorguid;
                    // The build id comes from the equipment panel's map, so checkbox choices made
                    // in this session go into the request.
                    fa.equipbuild = m_FormationEquipment.GetBuildId(actorguid);

                    List<int> skillids = m_FormationSkill.GetSkills(actorguid);
                    // A null skill list sends the actor with no skill ids.
                    if (skillids != null)
                    {
                        for (int j = 0; j < skillids.Count; j++)
                        {
                            fa.skillids.Add(skillids[j]);
                        }
                    }
                    req.formationinfo.actors.Add(fa);
                    i++;
                }

                Game.network.Send(req);
                RequestSelfArenaCompetition r = new RequestSelfArenaCompetition();
                Game.network.Send(r);
                FormationRequest req2 = new FormationRequest();
                Game.network.Send(req2);
                Global.GetUiManager().OpenPanel(UI_NAME.WAITING_PANEL, false);
            }
            else if (m_FormationType == FormationType.COMMON_FORMA)
            {
                // Idle save sends only the guids and requests the formations again. It closes the
                // selector at once and posts a notice that the change takes effect at the next
                // wave of minor enemies.
                SaveCommonFormation req = new SaveCommonFormation();
                for (int i = 0; i < m_ActorGuids.Count; i++)
                {
                    req.commonactors.Add(m_ActorGuids[i]);
                }
                Game.network.Send(req);
                FormationRequest req2 = new FormationRequest();
                Game.network.Send(req2);
                Global.GetUiManager().ClosePanel(UI_NAME.FORMATION_SELECTOR);
                Global.GetMainUi().SendNotifyMessage("阵容改变将在遇到下一波小怪的时候生效");
            }
        }

        /// <summary>
        /// Called by FormationModifyActor with the checked guids. The list becomes m_ActorGuids as
        /// it is, so the head order follows the picker's entry order, not the previous lineup.
        /// </summary>
        public void onTeamMemberSelected(List<ulong> list)
        {
            if (m_FormationInfo == null)
            {
                return;
            }
            m_ActorGuids = list;
            RefreshHead();
        }
    }
}
