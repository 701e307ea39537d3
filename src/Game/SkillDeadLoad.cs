/*
 * Spawns one bullet toward the first target at the hit point and hands it every damage entry whose
 * target is in the target list. Entries that arrive through SetDamage after the bullet exists are
 * forwarded to it as well.
 */
using UnityEngine;

namespace Game
{
		public class SkillDeadLoad :ISkillBase
		{
			private Bullete m_Bullete;
				public SkillDeadLoad ()
				{
						
				}
				public override void SetDamage (DamageInfo damage)
				{
						base.SetDamage (damage);
			// Before the hit point there is no bullet, so the entry waits in the base list until
			// HitPointReach binds it.
			if((bool)m_Bullete)
			{
				m_Bullete.SetDamageParm(damage);
			}
				}
				public override void Start ()
				{
						base.Start ();
						m_Action.PlayAnimation (3, "skill1", false);
						m_Sound.playYell (0.2f);
				}
		public override void HitPointReach(bool isBreak)
		{
			if(m_Showed)
			{
				return;
			}
			Skill s = Game.skillmgr.GetSkill(m_SkillId);
			m_Bullete = SpawnBullet("sorceress_mifaguangqiu_02", m_Target[0], 3.5f, m_Source, Vector3.zero, 0, "sorceress_mifaguangqiu_03", false, true, false);
			m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);
			// Every entry matching a listed target is bound. A target listed twice binds its
			// entries twice.
			foreach(GameObject g in m_Target)
			{
				foreach(DamageInfo d in m_DamageList)
				{
					if(d.m_Target == g)
					{
						m_Bullete.SetDamageParm(d);
					}
				}
			}
			m_Showed = true;
		}
		}
}
