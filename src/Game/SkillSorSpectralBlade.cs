/*
 * A spectral blade that strikes one target. On the first hit point it applies the first record, or
 * hits the first target with damage zero if there is no record, and puts the "Electronic" effect
 * on that target. It overrides CastingOver so the skeleton position is not reset.
 */
using UnityEngine;

namespace Game
{
    public class SkillSorSpectralBlade : ISkillBase
    {
        public SkillSorSpectralBlade()
        {
        }

        public override void Start()
        {
            base.Start();

            // ==========================
            // ²¥¹¥»÷¶¯»­
            // ==========================
			m_Action.PlayAnimation(ActorAction.LAYER.SKILL, "skill3", false);

            // ==========================
            // ²¥º°Éù³É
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

			// With no records the blade still hits m_Target[0], with damage and flag 0.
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
			
			if (target != null)
			{
				ActorAction actorAction = target.GetComponent<ActorAction>();
				actorAction.OnHitPoint(Damage,
				                       flag,
				                       m_SkillId,
				                       m_Sn,
				                       m_Sound.weaponType);
                actorAction.SpawnEffect("Electronic", actorAction.m_HitPosition.transform.localPosition, m_Move.m_eDirection == ActorMove.Direction.Right, true);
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
