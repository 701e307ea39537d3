/*
 * One hourspvp opponent row, filled by Arena.RefreshHoursCompetition. A click applies the same
 * one-to-three member team check as Arena.OnChallengeClicked, preloads resources for an hourspvp
 * battle with this opponent, and sends the challenge request for m_PlayerGuid from the preload
 * callback.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
    public class PvPOpponentTeam : MonoBehaviour
    {
        public UILabel m_PlayerName;

        public UILabel m_FightValue;

        public UISprite[] m_ActorHead;

        public GameObject m_Chanllge;
        public UI2DSprite m_WinLabel;

        public ulong m_PlayerGuid;

        public void OnClick()
        {
            int curTeamCount = Game.formation.GetCurTeamMemberCount();

            if (curTeamCount <= 0)
            {
                Global.GetMainUi().SendNotifyMessage("至少要有一个队员，点击'阵容调整'进行队员的选择");
                return;
            }
            else if (curTeamCount > 3)
            {
                Global.GetMainUi().SendNotifyMessage("竞技场战队最多三人，点击'阵容调整'进行队员的选择");
                return;
            }

            Game.scenemgr.PreLoadSceneRelatedResources(BattleType.HOURS_PEOPLE_VS_PEOPLE, m_PlayerGuid, ResourcesFinishedGoHoursPvpRequest);
        }

        /// <summary>
        /// Unlike the ranked challenge, this neither closes the arena panel nor switches tabs.
        /// </summary>
        public void ResourcesFinishedGoHoursPvpRequest()
        {
            HoursPvpRequest request = new HoursPvpRequest();
            request.competition_guid = m_PlayerGuid;
            Game.network.Send(request);
        }
    }
}
