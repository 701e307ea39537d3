/*
 * Fireball skill for monsters. It refuses to start while another skill is casting, plays "skill1",
 * and at the first hit point spawns one bullet toward the first target. Later damage entries are
 * forwarded to that bullet.
 */
using UnityEngine;

namespace Game
{
		public class SkillMonsterFireBoll :ISkillBase
		{
			private Bullete m_Bullete;
				public SkillMonsterFireBoll ()
				{
						
				}
				public override void SetDamage (DamageInfo damage)
				{
						base.SetDamage (damage);
			// Entries that arrive before the hit point stay in the base list until HitPointReach.
			if((bool)m_Bullete)
			{
				m_Bullete.SetDamageParm(damage);
			}
				}
				public override bool CanStart ()
				{
						if (m_Action.HasSkillCasting ()) {
								Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "!!SkillSorNormal cancel start for another skill is running");
								return false;
						}
						return true;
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
			m_Bullete = SpawnBullet("sorceress_duotoushe_03", m_Target[0], 3.5f, m_Source, Vector3.zero, 0, null, false, false, false);
			m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);
			// At spawn, only the first entry is handed over, and only when it belongs to the first
			// target.
			if(m_DamageList.Count >0 && m_DamageList[0].m_Target == m_Target[0])
			{
				m_Bullete.SetDamageParm(m_DamageList[0]);
			}
			m_Showed = true;
		}
		}
}
