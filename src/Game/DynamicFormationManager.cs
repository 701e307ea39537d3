/*
 * Keeps the latest FormationInfo per FormationType, filled from FormationListUpdate packets, and
 * derives PVP team data from the PVP_FIGHT_FORMA entry. Each packet upserts by type, so types
 * absent from a packet keep their earlier value. The handler then raises onFormationUpdate and
 * OnDataLoaded, in that order. The team helpers return empty results, an empty list or 0, until a
 * PVP formation has arrived.
 */
using System.Collections.Generic;
using Beltefen;
using dorvaVik.Network;
namespace Game
{
    public class DynamicFormationManager : IManager
    {
        public delegate void DynamicFormationUpdateHandler();
        public delegate void DataLoadedHandler();

        public event DynamicFormationUpdateHandler onFormationUpdate;
        public event DataLoadedHandler OnDataLoaded;

        /// <summary>
        /// One entry per FormationType; Reset empties it.
        /// </summary>
        Dictionary<FormationType, Beltefen.FormationInfo> m_Formationlist;

        public DynamicFormationManager()
        {
            m_Formationlist = new Dictionary<FormationType, Beltefen.FormationInfo>();
        }


        public void PostInit()
        {
        }

        public void Reset()
        {
            onFormationUpdate = null;
            OnDataLoaded = null;
            m_Formationlist.Clear();
        }

        public void Init()
        {
            RegisterPacket(Game.realNetwork);
        }

        public void RegisterPacket(INetwork network)
        {
            network.Register<FormationListUpdate>(OnFormationData);
        }

        private void OnFormationData(Connection conn, FormationListUpdate formationList)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================FormationList");
            foreach (var value in formationList.formation_list)
            {
                // Upserts by formation_type, so a later entry of the same type in the same packet
                // overwrites an earlier one.
                if (!m_Formationlist.ContainsKey(value.formation_type))
                {
                    m_Formationlist.Add(value.formation_type, value);
                }
                else
                {
                    m_Formationlist[value.formation_type] = value;
                }              
            }
            if (onFormationUpdate != null)
            {
                onFormationUpdate();
            }
            if (OnDataLoaded != null)
            {
                OnDataLoaded();
            }
        }

        public Dictionary<FormationType, Beltefen.FormationInfo> GetFormationList()
        {
            return m_Formationlist;
        }

        /// <summary>
        /// Returns null for a type that has not been received yet.
        /// </summary>
        public Beltefen.FormationInfo GetFormationByType(FormationType type)
        {
            if (m_Formationlist.ContainsKey(type))
            {
                return m_Formationlist[type];
            }
            return null;
        }

        public void SaveFormation(int formation_id, string formation_name, string formation_icon)
        {

        }
      
        public void LoadFormation(int formation_id)
        {
        }

        public ActorData GetActor(ulong guid)
        {
            ActorData actor=new ActorData();
            return actor;
         
        }

        /// <summary>
        /// Returns the PVP formation members, or an empty list if no PVP formation has
        /// arrived yet.
        /// </summary>
        public List<ulong> GetCurTeamMember()
        {
            //暂时作为pvp队形
            List<ulong> memberlist = new List<ulong>();
            if (m_Formationlist.ContainsKey(FormationType.PVP_FIGHT_FORMA))
            {
                foreach (var value in m_Formationlist[FormationType.PVP_FIGHT_FORMA].actors)
                {
                    memberlist.Add(value.actor_guid);
                }              
            }
            return memberlist;
        }

        /// <summary>
        /// Counts the actors in the PVP formation directly, without resolving them through
        /// Game.actors, so this count can include members that GetCurFormationFightValue skips.
        /// </summary>
        public int GetCurTeamMemberCount()
        {
            if (m_Formationlist.ContainsKey(FormationType.PVP_FIGHT_FORMA))
            {
                return m_Formationlist[FormationType.PVP_FIGHT_FORMA].actors.Count;
            }
            return 0;
        }

        //暂时作用为pvp阵型战力
        public int GetCurFormationFightValue()
        {
            int fightValue=0;
            if (m_Formationlist.ContainsKey(FormationType.PVP_FIGHT_FORMA))
            {
                foreach (var val in m_Formationlist[FormationType.PVP_FIGHT_FORMA].actors)
                {
                    // Actors that Game.actors cannot find add nothing. For example, members worth
                    // 100 and 200 plus one missing member give 300.
                    ActorData data=Game.actors.FindActor(val.actor_guid);
                    if (data != null)
                    {
                        fightValue += data.fight_value;
                    }
                }
            }
            return fightValue;
        }
    }
}
