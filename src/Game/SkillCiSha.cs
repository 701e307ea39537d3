/*
 * A melee skill that applies a single hit. On the first hit point it applies the first damage
 * record to that record's target. With no record, it hits the first target with damage and flag
 * zero.
 */
using UnityEngine;

namespace Game
{
    public class SkillCiSha : ISkillBase
    {
        public SkillCiSha()
        {
        }

        public override void Start()
        {
            base.Start();

            m_Action.PlayAnimation(ActorAction.LAYER.SKILL, "skill1", false);
            Vector3 v = new Vector3();
            v.y = 0.7f;
            m_Action.SpawnEffect("monster_zhanji_danti_01", v, m_Move.m_eDirection == ActorMove.Direction.Right, true);
        }

        public override void HitPointReach(bool isBreak)
        {
            // A guard here makes Stop after the hit a no-op.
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

			if (target != null)
			{
				ActorAction actorAction = target.GetComponent<ActorAction>();
				actorAction.OnHitPoint(Damage,
				                       flag,
				                       m_SkillId,
				                       m_Sn,
				                       m_Sound.weaponType);
			}

			// Records after the first are dropped here along with it.
			m_DamageList.Clear();

			m_Showed = true;
        }
    }
}
