/*
 * A single-target blood bolt. Start plays the animation, cast effect and yell. The first hit point
 * fires one bullet at the first target and passes on the first record only when its target
 * matches.
 */
using UnityEngine;

namespace Game
{
    public class SkillCorruptedBlood : ISkillBase
    {
        public SkillCorruptedBlood()
        {
        }

        private Bullete m_Bullete;

        public override void SetDamage(DamageInfo damage)
        {
            base.SetDamage(damage);

            if (m_Bullete)
            {
                m_Bullete.SetDamageParm(damage);
            }
        }

        public override void Start()
        {
            base.Start();

            m_Action.PlayAnimation(ActorAction.LAYER.SKILL, "skill1", false);
            Vector3 v = new Vector3();
            v.y = 0.7f;
            m_Action.SpawnEffect("monster_xue_danti_sf", v, m_Move.m_eDirection == ActorMove.Direction.Right, true);
            m_Sound.playYell(0.5f);
        }

        public override void HitPointReach(bool isBreak)
		{
			if (m_Showed)
				return;

			// Speed 2.50 is fixed, and false for lookattarget keeps the bolt from turning toward
			// its target.
			m_Bullete = SpawnBullet("monster_xue_danti", m_Target[0], 2.50f, m_Source, Vector3.zero, 0.0f, null, false, false);
			m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);

			if (m_DamageList.Count > 0 && m_DamageList[0].m_Target == m_Target[0])
			{
				m_Bullete.SetDamageParm(m_DamageList[0]);
			}

			m_Showed = true;
		}
    }
}
