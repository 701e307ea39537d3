/*
 * Timed three-wave skill. Start plays part of "skill1", spawns the casting effect and sets
 * m_Showed at once, so Update drives everything else. The first wave fires 2.1 s after start and
 * two more follow 0.8 s apart. Each wave spawns a whirlwind bullet toward the first target
 * carrying a third of each entry's damage. Update returns true once three waves have run.
 */
using Spine;
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
		public class SkillDeadStorm :ISkillBase
		{
			/// <summary>
			/// Time of start or of the last wave; both delays are measured from it.
			/// </summary>
			float m_StartTime;
			/// <summary>
			/// Waves fired so far. At 3, Update reports the skill done.
			/// </summary>
			int m_times = 0;
			List<Bullete> m_BulleteList;
				public SkillDeadStorm ()
				{
						
				}
				public override void Start ()
				{
						base.Start ();
						// The returned track entry gets start 0.53, stop 0.93 and time 0.
						TrackEntry e = m_Action.PlayAnimation (3, "skill1", false);
						e.StartTime = 0.53f;
						e.Time = 0f;
						e.StopTime = 0.93f;
						m_Action.SpawnEffect("sorceress_junenghongji_01", m_Action.m_HitPosition.transform.localPosition, (m_Move.m_eDirection == ActorMove.Direction.Right), true);
						m_StartTime = Time.time;
						m_Showed = true;
				}
				public override bool Update ()
				{
						if(m_Showed)
						{
							if(m_times ==0)
							{
								if(Time.time - m_StartTime >= 2.1f)
								{
									HitPointReach(false);
								}
							}
							else if(m_times < 3)
							{
								if(Time.time - m_StartTime >= 0.8f)
								{
									HitPointReach(false);
								}
							}
							else
							{
								return true;
							}
						}
						return false;
				}
		public override void HitPointReach(bool isBreak)
		{
			// A break call does nothing, and it does not count as a wave.
			if(isBreak)
			{
				return;
			}
			if(m_DamageList.Count == 0)
			{
				foreach(GameObject g in m_Target)
				{
					DamageInfo d = new DamageInfo(g, m_SkillId, 0, m_Sn, 0);
					base.SetDamage(d);
				}
			}
			Bullete b = SpawnBullet("sorceress_nengliangxuanfeng_01", m_Target[0], 2.5f, m_Source, Vector3.zero, 0, null, true, false, false);
			m_Action.m_BattleGround.AddBullet(b.gameObject);
			foreach(DamageInfo d in m_DamageList)
			{
				if(d.m_Target != null)
				{
					// Integer division, then the full value is restored so later waves divide the
					// same amount. 100 gives 33 per wave, 99 in total.
					int dmg = d.m_Damage;
					d.m_Damage = d.m_Damage/3;
					b.SetDamageParm(d);
					d.m_Damage = dmg;
				}
			}
			m_times++;
			m_StartTime = Time.time;
		}
		}
}
