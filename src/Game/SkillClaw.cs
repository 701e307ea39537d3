/*
 * A claw attack on all targets. On the first hit point it applies every damage record to its
 * target, making one record per target if none exist yet. The "hit_end" event sets DELAY and
 * leaves the end to the base time-out.
 */
using UnityEngine;

namespace Game
{
    public class SkillClaw : ISkillBase
    {
        public SkillClaw()
        {
        }

        public override void Start()
        {
            base.Start();

			m_Action.PlayAnimation(ActorAction.LAYER.SKILL, "skill1", false);
            Vector3 v = new Vector3();
            v.y = 0.7f;
            m_Action.SpawnEffect("monster_zhanji_qunti_01", v, m_Move.m_eDirection == ActorMove.Direction.Right, true);
            m_Sound.playYell(0.5f);
        }

        public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
        {
            if (e.Data.Name == "hit_point")
            {
                // This m_Showed check is what keeps repeated hit_point events from hitting again,
                // because HitPointReach itself has no such guard.
                if (!m_Showed)
                    HitPointReach(false);
            }
            else if (e.Data.Name == "hit_end")
            {
                m_IsEnd = false;
                m_State = SkillState.DELAY;
            }
        }

        public override void HitPointReach(bool isBreak)
        {
            // Stop's break call is ignored, so nothing is applied on stop.
            if (isBreak)
                return;

            if (m_DamageList.Count == 0)
            {
                foreach (GameObject goTarget in m_Target)
                {
                    DamageInfo damage = new DamageInfo(goTarget, m_SkillId, 0, m_Sn, 0);

                    SetDamage(damage);
                }
            }

            foreach (DamageInfo damage in m_DamageList)
            {
                if (damage.m_Target != null)
                {
                    ActorAction sba = damage.m_Target.GetComponent<ActorAction>();
                    sba.OnHitPoint(damage.m_Damage,
                                   damage.m_Flag,
                                   m_SkillId,
                                   m_Sn,
                                   m_Sound.weaponType);
                }
            }

            // The list is not cleared, so any further call with isBreak false would apply the same
            // records again.
            m_Showed = true;
        }
    }
}
