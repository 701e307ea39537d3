/*
 * At the hit point, fires one bullet from the caster toward each target, cycling through cast
 * points and bullet animations. Damage is bound to bullets whichever side comes first.
 * HitPointReach binds entries already in the list that are not yet marked m_Set. SetDamage binds a
 * later entry to the first bullet that has no damage yet and aims at the same target.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
		public class SkillDarknessSpirit: ISkillBase
		{
				/// <summary>
				/// Bullets of this cast in target order. SetDamage searches it for a bullet that
				/// still lacks damage.
				/// </summary>
				List<Bullete> m_Bulletes = new List<Bullete>();
				public SkillDarknessSpirit ()
				{
						
				}
				
				public override void SetDamage (DamageInfo damage)
				{
						base.SetDamage (damage);
			// Bullets that already carry damage are skipped, so two entries for one target land on
			// two different bullets.
			foreach(Bullete b in m_Bulletes)
			{
				if(b.m_DamageList.Count >0)
				{
					Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "bullet has damage info, skip");
					continue;
				}
				if(damage.m_Target == b.m_targetObject)
				{
					Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "damage info set to "+b.ToString());
					b.SetDamageParm(damage);
					break;
				}
			}
				}
				
				public override void Start ()
				{
						base.Start ();
						m_Action.PlayAnimation (3, "skill2", false);
						m_Sound.playYell (0.2f);
				}
		public override void HitPointReach(bool isBreak)
		{
			if(m_Showed)
			{
				return;
			}
			// idx runs 1, 2, 3, 1 and so on. It picks cast point idx % 4 and animation
			// "A_xia_mifabenliu_0" plus idx, so cast point 0 is never used. Four targets get idx
			// 1, 2, 3, 1.
			int idx = 1;
			foreach(GameObject g in m_Target)
			{
				Vector3 v = m_Action.gameObject.transform.position - g.transform.position;
				float distance = v.magnitude;
				Bullete b = SpawnBullet("DBL_mifabenliu_01", g, distance, m_Source, m_Source.transform.parent.InverseTransformPoint(m_Action.m_CastPiont[idx%4].transform.position), 0, "DBL_mifabenliu_02", false, false, true);
				Animation ani = b.GetComponent<Animation>();
				if(ani != null)
				{
					string name = "A_xia_mifabenliu_0"+idx;
					ani.Play(name);
				}
				idx++;
				if(idx >=4)
				{
						idx = 1;
				}
				m_Bulletes.Add(b);
				m_Action.m_BattleGround.AddBullet(b.gameObject);
				foreach(DamageInfo d in m_DamageList)
				{
					// m_Set keeps one entry from being bound to two bullets when a target appears
					// twice in m_Target.
					if(d.m_Set)
					{
						continue;
					}
					if(d.m_Target == g)
					{
						Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "damage info set to "+b.ToString());
						b.SetDamageParm(d);
						d.m_Set = true;
						break;
					}
				}
			}
			m_Showed = true;
		}
		}
}
