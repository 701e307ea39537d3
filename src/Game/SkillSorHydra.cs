/*
 * Summons a temporary monster that fires up to three missiles on its own animation events. Start
 * plays "skill1", shows an effect on the cast point and records the time. HitPointReach places the
 * monster beside the caster, plays its "skill1" clip and subscribes to its action events. Each
 * "hit_point" event from the monster calls MonsterHitPointReach, which fires one missile carrying
 * its share of the damage. Update destroys the monster and returns true 3.5 seconds after Start.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine;

using DarkTonic.MasterAudio;

/**
 * 多头蛇
 */

namespace Game
{
    public class SkillSorHydra : ISkillBase
    {
        public SkillSorHydra()
        {

        }

        private GameObject m_monster;
        private ActorAction m_MonsterAction;
        private SkeletonAnimation m_MonsterAnimator;
        List<Bullete> m_Bulletes = new List<Bullete>();
        /// <summary>
        /// Time Start ran; Update ends the skill 3.5 seconds later.
        /// </summary>
        private float m_StartTime;


        /// <summary>
        /// One-based number of the next missile. Firing stops once it passes 3.
        /// </summary>
        private int m_hittimes = 1;
        public override void Start()
        {
            base.Start();
            m_Action.PlayAnimation(3, "skill1", false);
            m_Action.SpawnEffectFollowCarrier("sorceress_duotoushe_01", m_Action.m_CastPiont[0], m_Move.m_eDirection == ActorMove.Direction.Right);
            m_StartTime = Time.time;
        }

        public override void HitPointReach(bool isBreak)
        {
            if (m_Showed) return;

            // Zero-damage entries for each target when none were recorded, so missiles still have
            // entries to match.
            if (m_DamageList.Count == 0)
            {
                foreach (GameObject target in m_Target)
                {
                    DamageInfo damage = new DamageInfo(target, m_SkillId, 0, m_Sn, 0);
                    SetDamage(damage);
                }
            }

            Vector3 postion = m_Action.gameObject.transform.localPosition;
            // The monster is placed 0.8 to the left of the caster when facing right, and 0.8 to
            // the right otherwise.
            if (m_Move.m_eDirection == ActorMove.Direction.Right)
            {
                postion.x -= 0.8f;
            }
            else
            {
                postion.x += 0.8f;
            }


            // Shifted 0.2 up when the first target is at or above that height, and 0.2 down when
            // it is below.
            if (m_Target[0].gameObject.transform.localPosition.y >= postion.y)
            {
                postion.y += 0.2f;
            }
            else
            {
                postion.y -= 0.2f;
            }

            m_monster = monsters.AddMonster("hydra_1", m_Action, postion, m_Move.m_eDirection == ActorMove.Direction.Right);
            // If the summon fails, no missiles can fire, but m_Showed is still set below.
            if (m_monster != null)
            {
                m_Action.m_BattleGround.AddDeleteObj(m_monster.gameObject);
                m_MonsterAction = m_monster.GetComponent<ActorAction>();
                m_MonsterAnimator = m_monster.GetComponent<ActorAction>().m_ObjectHierarcyRoot.GetComponent<SkeletonAnimation>();


                if (m_MonsterAnimator != null)
                {
                    m_MonsterAnimator.state.SetAnimation(3, "skill1", false, string.Empty);
                }

                if (m_MonsterAction != null)
                {
                    m_MonsterAction.SpawnEffect("sorceress_duotoushe_04", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, true);

                    // From here on, every animation event of the monster reaches
                    // MonsterOnAnimationEvent.
                    m_MonsterAction.OnHandleActionEvent += this.MonsterOnAnimationEvent;
                }
                MasterAudio.PlaySound("Battle_Summoned", 1.0f,null,0f,null,false, false);
            }

            m_Showed = true;
        }

        public override bool Update()
        {
            // m_Showed is not checked, so the monster is destroyed at 3.5 seconds however many
            // missiles have fired.
            if ((Time.time - m_StartTime) >= 3.5f)
            {
                GameObject.Destroy(m_monster);
                return true;
            }
            return false;
        }

        private void MonsterOnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
        {
            if (e.Data.Name == "hit_point")
            {
                this.MonsterHitPointReach();
                GameLog(DEBUG_LOG_MODULE.UNKNOWN, "hit point reached, skill id: " + m_SkillId + " sn: " + m_Sn);
            }
            else if (e.Data.Name == "hit_end")
            {
                GameLog(DEBUG_LOG_MODULE.UNKNOWN, "skill end for animation is end, skill id: " + m_SkillId + " sn: " + m_Sn);
            }
        }

        public void MonsterHitPointReach()
        {
            // A fourth or later hit_point event fires nothing.
            if (m_hittimes > 3) return;

            MasterAudio.PlaySound("Battle_FireCast", 1.0f, null, 0f, null, false, false);
            // When m_SkillId is 1391 each missile can aim at a different target. Otherwise every
            // missile aims at m_Target[0].
            if (m_SkillId == 1391)
            {
                int targetIndex = 0;
                // With three entries, missile 1 goes to m_Target[1] and missile 2 to m_Target[2].
                // Missile 3 would need more than three entries, so it falls back to m_Target[0].
                if (m_DamageList.Count > m_hittimes)
                {
                    targetIndex = m_hittimes;
                }

                Bullete bullete = SpawnBullet("Bullet_fire_missile", m_Target[targetIndex], 3.5f, m_monster, Vector3.zero, 0f, "Bullet_fire_impact", false, false, false);
                m_Bulletes.Add(bullete);

                m_Action.m_BattleGround.AddBullet(bullete.gameObject);
                foreach (DamageInfo damage in m_DamageList)
                {
                    // Every entry matching the chosen target is handed to this missile with its
                    // full damage.
                    if (damage.m_Target != null && m_Target[targetIndex] == damage.m_Target)
                    {
                        bullete.SetDamageParm(damage);
                    }
                }
            }
            else
            {
                Bullete bullete = SpawnBullet("Bullet_fire_missile", m_Target[0], 3.5f, m_monster, Vector3.zero, 0f, "Bullet_fire_impact", false, false, false);
                m_Bulletes.Add(bullete);
                m_Action.m_BattleGround.AddBullet(bullete.gameObject);

                // The missile carries damage only when the first entry belongs to m_Target[0].
                if (m_DamageList.Count > 0 && m_DamageList[0].m_Target == m_Target[0])
                {
                    // Copies the first entry's fields but passes m_Damage / 3, using integer
                    // division: 100 gives 33.
                    DamageInfo damage = new DamageInfo(m_DamageList[0].m_Target, m_DamageList[0].m_Damage / 3, m_DamageList[0].m_SkillId, m_DamageList[0].m_Sn, m_DamageList[0].m_Flag);
                    // Bit value 8 is cleared on missiles 1 and 2 and kept on the third.
                    if (m_hittimes < 3)
                    {
                        damage.m_Flag = damage.m_Flag & ~8;
                    }
                    bullete.SetDamageParm(damage);
                }
            }
            m_hittimes++;
        }
    }
}
