/*
 * A strike that applies damage to every record's target but shows the "Electronic" effect on just
 * one. That one is the first record's target, or the first target when there are no records. It
 * runs once, guarded by m_Showed, and overrides CastingOver so the skeleton position is not reset.
 */
using UnityEngine;

namespace Game
{
    public class SkillSorYFZ : ISkillBase
    {
        public SkillSorYFZ()
        {
        }

        public override void Start()
        {
            base.Start();

            // ==========================
            // 播攻击动画
            // ==========================
			m_Action.PlayAnimation(ActorAction.LAYER.SKILL, "skill3", false);

            // ==========================
            // 播喊声音
            // ==========================
            m_Sound.playYell(0.5f);
        }

        public override void HitPointReach(bool isBreak)
		{
			if (m_Showed)
				return;

			GameObject target;
			int flag;
			int Damage;

			if (m_DamageList.Count == 0)
			{
				target = m_Target[0];
				flag = 0;
				Damage = 0;
			}
			else
			{
				DamageInfo damage = m_DamageList[0];

				target = damage.m_Target;
				flag = damage.m_Flag;
				Damage = damage.m_Damage;
			}
			
			// Only this one target gets the effect; with an empty list the effect still appears on
			// m_Target[0], but the loop below applies no damage.
			if (target != null)
			{
				ActorAction actorAction = target.GetComponent<ActorAction>();
                actorAction.SpawnEffect("Electronic", actorAction.m_HitPosition.transform.localPosition, m_Move.m_eDirection == ActorMove.Direction.Right, true);
			}

            // Every record is applied here, including the first, so the first record's target gets
            // both the effect and its damage.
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

			m_DamageList.Clear();

			m_Showed = true;
		}

        /// <summary>
        /// Leaving this empty skips the base ResetSkeletonPos call.
        /// </summary>
        public override void CastingOver()
        {
        }
    }
}
