/*
 * Throws a "Hammer" bullet at the first target when the hit point is reached. SetDamage forwards
 * any later entry to that bullet once it exists.
 */
using UnityEngine;

namespace Game
{
		public class SkillDownHammer :ISkillBase
		{
			private Bullete m_Bullete;
				public SkillDownHammer ()
				{
						
				}
				public override void SetDamage (DamageInfo damage)
				{
						base.SetDamage (damage);
			if((bool)m_Bullete)
			{
				m_Bullete.SetDamageParm(damage);
			}
				}
				public override void Start ()
				{
						base.Start ();
						m_Action.PlayAnimation (3, "skill1", false);
				}
		public override void HitPointReach(bool isBreak)
		{
			if(m_Showed)
			{
				return;
			}
			m_Bullete = SpawnBullet("Hammer", m_Target[0], 3.5f, m_Source, Vector3.zero, 0, null, false, false, false);
			m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);
			// Only the first entry is bound at spawn, and only when it belongs to the first
			// target. Other entries already in the list are not passed to the bullet.
			if(m_DamageList.Count >0 && m_DamageList[0].m_Target == m_Target[0])
			{
				m_Bullete.SetDamageParm(m_DamageList[0]);
			}
			m_Showed = true;
		}
		}
}
