/*
 * Casts a single-target bolt. Start plays the animation, cast effect and yell. The first hit point
 * fires one bullet at the first target and passes it the first damage record, but only if that
 * record is meant for that target.
 */
using UnityEngine;

namespace Game
{
    public class SkillBingShuangDanTi : ISkillBase
    {
        public SkillBingShuangDanTi()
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
            m_Action.SpawnEffect("monster_bingshuang_danti_sf", v, m_Move.m_eDirection == ActorMove.Direction.Right, true);
            m_Sound.playYell(0.2f);
        }
		
        public override void HitPointReach(bool isBreak)
		{
			if (m_Showed)
				return;

			m_Bullete = SpawnBullet("monster_bingshuang_danti", 
			                            m_Target[0],
			                            2.50f,
			                            m_Source,
			                            Vector3.zero,
			                            0.0f,
			                            null, 
			                            false, 
			                            false);

			m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);

			// Any other record stays in the list and is never given to this bullet, except for
			// ones that arrive later through SetDamage.
			if (m_DamageList.Count > 0 && m_DamageList[0].m_Target == m_Target[0])
			{
				m_Bullete.SetDamageParm(m_DamageList[0]);
			}

			m_Showed = true;
		}
    }
}
