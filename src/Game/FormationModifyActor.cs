/*
 * Lists the player's actors as toggles for picking lineup members. RefreshActors runs on Start, on
 * enable and from FormationModify.ShowTeam. It shows one entry per actor up to the entry count and
 * fills each entry's head, name, guid and summed fight power. It then checks every entry whose
 * guid appears in the editor's m_ActorGuids. OnActorClicked gathers all checked guids and hands
 * them to the editor, or refuses the click when four or more are checked.
 */
using System.Collections.Generic;
using Beltefen;
using UnityEngine;

namespace Game
{
    public class FormationModifyActor : MonoBehaviour
    {
        public FormationActorToSelect[] m_ToSelectActor;
        public FormationModify m_Modify;

        
        /// <summary>
        /// Number of visible entries; -1 until the first refresh.
        /// </summary>
        int m_Count = -1;
    	// Use this for initialization
	    void Start () {
            RefreshActors();
	    }

        void RefreshActors()
        {
            // Example: 6 entries and 4 actors show 4 entries and hide 2.
            m_Count = Mathf.Min(m_ToSelectActor.Length, Game.player.ActorCount);
            for (int i = 0; i < m_ToSelectActor.Length; i++)
            {
                m_ToSelectActor[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < m_Count; i++)
            {
                m_ToSelectActor[i].gameObject.SetActive(true);
                // FindActor is passed the loop index i here, not a guid.
                ActorData data = Game.actors.FindActor(i);
                m_ToSelectActor[i].m_Head.spriteName = data.head;
                m_ToSelectActor[i].m_NameOfIt.text = data.name;
                m_ToSelectActor[i].m_Check.value = false;
                m_ToSelectActor[i].m_Guid = data.guid;
                m_ToSelectActor[i].m_FightPower.text = (data.AttackFightValue + data.DefenceFightValue + data.CureFightValue).ToString();
            }
            if (m_Modify.m_ActorGuids != null)
            {
                foreach (ulong g in m_Modify.m_ActorGuids)
                {
                    for (int i = 0; i < m_Count; i++)
                    {
                        if (m_ToSelectActor[i].m_Guid == g)
                        {
                            m_ToSelectActor[i].m_Check.value = true;
                        }
                    }
                }
            }
        }
        // Update is called once per frame
        void Update()
        {

        }
        void OnEnable()
        {
            RefreshActors();
        }
        void OnDisable()
        {

        }
        public void OnActorClicked(ulong guid)
        {
            List<ulong> list = new List<ulong>();
            
            FormationActorToSelect actor =null;
            for (int i = 0; i < m_ToSelectActor.Length; i++)
            {
                if (m_ToSelectActor[i].m_Check.value == true)
                {
                    if (m_ToSelectActor[i].m_Guid == guid)
                    {
                        actor = m_ToSelectActor[i];
                    }
                    list.Add(m_ToSelectActor[i].m_Guid);
                }
            }
           
            // When four or more toggles are checked, the clicked toggle is unchecked, a notice is
            // shown and the editor's list stays as it was. If the clicked entry is not among the
            // checked ones, actor stays null and nothing happens.
            if (list.Count >= 4)
            {
                if (actor != null)
                {
                    actor.m_Check.value = false;
                    Global.GetMainUi().SendNotifyMessage("只能上阵3个英雄");
                }
            }
            else
            {
                // With fewer than four checked, the editor receives the checked guids in entry
                // order.
                m_Modify.onTeamMemberSelected(list);
            }
          
        }
        public void SetFormation()
        {
            RefreshActors();
        }
    }
}
