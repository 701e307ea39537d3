/*
 * One card component fills three kinds of arena rows: the player's own card, an opponent card and
 * a top-list row. SetCommonContent fills the shared name, rank and guid. SetContent then adds
 * either local formation data or the server's opponent data, while SetTopContent adds only the
 * fight value. Clicking a card passes its stored rank and guid to Arena.OnChallengeClicked.
 */
using UnityEngine;
using System;
using Beltefen;

namespace Game
{
    public class ArenaFighter : MonoBehaviour
    {
        public UILabel m_FighterName;

        public UILabel m_Rank;

        public UILabel m_NextRank;

        public UILabel m_FightValue;

        public UISprite[] m_ActorHead;

        public UISprite m_PlayerHead;

        public UILabel[] m_ActorLevel;

        public UILabel m_Reward;

        public ulong m_Guid;

        public int m_RankNumber;

        public Arena m_Arena = null;

        public UISprite[] m_LevelStar;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// The rank number and guid are kept for OnClick; the rank text is built from rank and
        /// segment together.
        /// </summary>
        public void SetCommonContent(ArenaPlayer player)
        {
            m_FighterName.text = player.name;
            m_RankNumber = player.rank;
            m_Rank.text = Game.arena.GetRank(player.rank,player.segment);
            m_Guid = player.player_guid;
        }

        /// <summary>
        /// For the player's own card, heads and fight value come from the local PVP formation; for
        /// an opponent they come from the server record.
        /// </summary>
        public void SetContent(ArenaPlayer player,Arena arena,bool ismyself = false)
        {
            int fightValue = 0;
            SetCommonContent(player);
            if (m_PlayerHead != null)
            {
                m_PlayerHead.spriteName = PlayerManager.GetHeadIcon(player.headIndex, false);
            }
            if(ismyself)
            {
                for (int i = 0; i < m_ActorHead.Length; i++)
                {
                    Beltefen.FormationInfo formation = Game.formation.GetFormationByType(FormationType.PVP_FIGHT_FORMA);
                    if (i < formation.actors.Count)
                    {
                        ActorData actor = Game.actors.FindActor(formation.actors[i].actor_guid);
                        if (actor != null)
                        {
                            m_ActorHead[i].spriteName = Game.actors.GetHeadByProfession(actor.profession);
                            m_ActorHead[i].gameObject.SetActive(true);
                            // The fight value is the sum of attack, defence and cure over every
                            // formation actor that is found. Example: one actor with 100, 50 and
                            // 20 gives 170.
                            fightValue += actor.CalculateAttack(formation.actors[i].equipbuild);
                            fightValue += actor.CalculateDefence(formation.actors[i].equipbuild);
                            fightValue += actor.CalculateCure(formation.actors[i].equipbuild);
                        }
                    }
                    else
                    {
                        m_ActorHead[i].gameObject.SetActive(false);
                    }
                }
                m_FightValue.text = fightValue.ToString();
                //当前玩家等级星星
                for (int j = 0; j < m_LevelStar.Length; j++)
                {
                    // The first starlevel stars are shown; with 5 stars and starlevel 2, stars 0
                    // and 1 show.
                    if (j < player.starlevel)
                        m_LevelStar[j].gameObject.SetActive(true);
                    else
                        m_LevelStar[j].gameObject.SetActive(false);
                }
                // Shows the rank label for the segment below, segment minus one; at segment 0 the
                // label stays empty.
                m_NextRank.text = String.Empty;
                if (player.segment > 0)
                {
                    m_NextRank.text = Game.arena.GetRank(player.rank,player.segment - 1);
                }
            }
            else
            {
                m_FightValue.text = player.fight_value.ToString();
                m_Reward.text = Game.arena.GetWinReward(player.segment);
                for (int i = 0; i < m_ActorHead.Length; i++)
                {
                    // Slots past the opponent's actor count get an empty sprite name but stay
                    // active.
                    if (i < player.actors.actor.Count)
                    {
                        m_ActorHead[i].spriteName = Game.actors.GetHeadByProfession(player.actors.actor[i].profession);
                    }
                    else
                    {
                        m_ActorHead[i].spriteName = String.Empty;
                    }
                }
            }
        }

        public void SetTopContent(ArenaPlayer player,Arena arena)
        {
            SetCommonContent(player);
            m_FightValue.text = player.fight_value.ToString();
        }

        public void UpdateMyselfContent()
        {

        }

        /// <summary>
        /// Uses the rank and guid from the last SetCommonContent call, and does nothing while
        /// m_Arena is null.
        /// </summary>
        public void OnClick()
        {
            if (m_Arena != null)
            {
                m_Arena.OnChallengeClicked(m_RankNumber, m_Guid);
            }
        }

    }
}
