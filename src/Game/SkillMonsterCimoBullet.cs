/*
 * Monster bullet skill. CanStart refuses while the actor is casting another skill, and Start plays
 * the actor's m_SkillAction animation. The first hit point spawns the bullet named by the skill's
 * m_buttleID toward the first target. Entries set after that go straight to the bullet.
 */
using UnityEngine;


namespace Game
{
		public class SkillMonsterCimoBullet : ISkillBase
		{
			private Bullete m_Bullete;
				public SkillMonsterCimoBullet ()
				{
						
				}
				public override void SetDamage (DamageInfo damage)
				{
						base.SetDamage (damage);
			// Before the bullet exists, the entry only enters the base list.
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
						m_Action.PlayAnimation (3, m_Action.m_SkillAction, false);
						m_Sound.playYell (0.2f);
				}
		public override void HitPointReach(bool isBreak)
		{
			if(m_Showed)
			{
				return;
			}
			Skill s = Game.skillmgr.GetSkill(m_SkillId);
			// An unknown skill id leaves m_Showed false, so each later hit point retries the
			// lookup.
			if(s == null)
			{
				return;
			}
			m_Bullete = SpawnBullet(s.m_buttleID, m_Target[0], 6.5f, m_Source, Vector3.zero, 0, null, false, false, false);
			m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);
			// Only the first entry is bound at spawn, and only when it targets the first target.
			if(m_DamageList.Count >0 && m_DamageList[0].m_Target == m_Target[0])
			{
				m_Bullete.SetDamageParm(m_DamageList[0]);
			}
			m_Showed = true;
		}
		}
}
