/*
 * Shows a team's name, one portrait per head icon at most, and the summed fight value. The team is
 * either another player's, taken from the hyper-link data, or the local player's current
 * formation. SetTeamMode stores the mode and source, and refreshes only in the hyper case.
 * Clicking a portrait opens the hyper actor info panel for that actor, but only in the hyper case.
 */
using Beltefen;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class TeamInfo : MonoBehaviour
    {
        public UILabel m_TeamName;
        public UILabel m_TeamFightValue;
        public UISprite[] m_HeadIcon;
        private HyperActorInfo m_ActorInfo;
        /// <summary>
        /// After RefreshTeam, this holds only the guids that resolved to an actor and got a
        /// portrait, in portrait order, so head index i maps to m_ActorGuids[i].
        /// </summary>
        private List<ulong> m_ActorGuids;
        private bool m_IsHyper;
        private string m_Mode = "view";
        private ulong m_PlayerGuid = ulong.MaxValue;

        private void OnDisable()
        {
        }

        private void OnEnable()
        {
        }

        public void OnCloseClicked()
        {
            Global.GetUiManager().ClosePanel(UI_NAME.TEAM_INFO);
        }

        /// <summary>
        /// Indices beyond the shown actors are ignored. m_ActorGuids is set by RefreshTeam, so head
        /// clicks depend on an earlier refresh.
        /// </summary>
        private void OnHeadClicked(int i)
        {
            if (m_ActorGuids.Count > i)
            {
                if (m_IsHyper)
                {
                    m_ActorInfo = Global.GetUiManager().OpenPanel(UI_NAME.HYPER_ACTOR_INFO, false).GetComponent<HyperActorInfo>();
                    m_ActorInfo.SetHyperCurrentActor(m_ActorGuids[i], m_PlayerGuid, "equipment");
                }
            }
        }

        public void OnHead1Clicked()
        {
            this.OnHeadClicked(0);
        }

        public void OnHead2Clicked()
        {
            this.OnHeadClicked(1);
        }

        public void OnHead3Clicked()
        {
            this.OnHeadClicked(2);
        }

        public void OnHead4Clicked()
        {
            this.OnHeadClicked(3);
        }

        private void RefreshTeam()
        {
            string str = string.Empty;
            if (m_IsHyper)
            {
                HyperLinkManager.Player player = Game.hyper.GetPlayer(m_PlayerGuid);
                str = player.m_Name + "的战队";
            }
            else
            {
                str = Game.player.Name + "的战队";
            }
            m_TeamName.text = str;
            for (int i = 0; i < m_HeadIcon.Length; i++)
            {
                // All portraits are blanked first, so head icons past the team size show nothing.
                m_HeadIcon[i].spriteName = null;
            }
            if (m_IsHyper)
            {
                m_ActorGuids = Game.hyper.GetPlayerActors(m_PlayerGuid);
            }
            else
            {
                m_ActorGuids = Game.formation.GetCurTeamMember();
            }
            int num2 = 0;
            int num3 = 0;
            List<ulong> shownGuids = new List<ulong>();
            // Guids whose actor lookup fails are skipped without using a portrait. For example,
            // guids A, a missing B, and C fill heads 0 and 1 with A and C and sum only their fight
            // values. The loop stops once every head icon is filled.
            foreach (ulong num4 in m_ActorGuids)
            {
                ActorData data;
                if (m_IsHyper)
                {
                    data = Game.hyper.GetActor(num4);
                }
                else
                {
                    data = Game.actors.FindActor(num4);
                }
                if (data != null)
                {
                    m_HeadIcon[num2].spriteName = data.head;
                    shownGuids.Add(num4);
                    num2++;
                    num3 += data.fight_value;
                    if (num2 >= m_HeadIcon.Length)
                    {
                        break;
                    }
                }
            }
            m_ActorGuids = shownGuids;
            m_TeamFightValue.text = num3.ToString();
        }

        public void SetTeamMode(string mode, int scene, bool isHyper = false, ulong playerGuid = ulong.MaxValue, int value = 0)
        {
            m_Mode = mode;
            m_IsHyper = isHyper;
            m_PlayerGuid = playerGuid;
            // A non-hyper call replaces the guid with the local player's own guid and logs an
            // error without refreshing the team.
            if (!m_IsHyper)
            {
                m_PlayerGuid = Game.player.Guid;
                Game.GameLogError("Call SetTeamMode for no hyper");
            }
            else
            {
                this.RefreshTeam();
            }
        }

        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}
