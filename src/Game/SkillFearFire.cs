/*
 * Three-tick ground fire. Start picks "skill" plus the action id and sets a 3 s deadline. The
 * first "hit_point" spawns the fire effect 4.5 units ahead of the caster and sets m_Showed. From
 * then on, Update calls HitPointReach every 0.2 s until three ticks have run, each dealing a third
 * of each entry's damage, and then clears the list and finishes. Without the event, the deadline
 * finishes the skill with no damage dealt.
 */
using Spine;
using UnityEngine;

namespace Game
{
		public class SkillFearFire :ISkillBase
		{
			/// <summary>
			/// Time of the last tick. It is 0 until the first tick, so that tick fires on the first
			/// Update after the effect shows.
			/// </summary>
			float m_StartTime;
			/// <summary>
			/// Counts from 1. Ticks run while it is at most m_AllTimes, so there are exactly three
			/// ticks, numbered 1, 2 and 3.
			/// </summary>
			int m_showTimes = 1;
			int m_AllTimes = 3;
				public SkillFearFire ()
				{
						
				}
				public override void Start ()
				{
						base.Start ();
						string ani = "skill";
						Skill skill = Game.skillmgr.GetSkill(m_SkillId);
						if(skill != null)
						{
								ani += skill.m_actionID;
						}
						else
						{
								ani += "1";
						}
						m_Action.PlayAnimation (3, ani, false);
						m_EndTime = Time.time + 3.0f;
				}
		public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
		{
			if(e.Data.Name == "hit_point")
			{
				if(!m_Showed)
				{
					CastingAnimationOver();
				}
			}
			else if(e.Data.Name == "hit_end")
			{
				m_IsEnd = false;
				m_State = SkillState.DELAY;
			}

		}
		
		void CastingAnimationOver()
		{
			if(m_DamageList.Count == 0)
			{
				foreach(GameObject g in m_Target)
				{
					DamageInfo d = new DamageInfo(g, m_SkillId, 0, m_Sn, 0);
					base.SetDamage(d);
				}
			}
			Vector3 pos = m_Action.transform.localPosition;
			// The effect is placed 4.5 ahead along the facing. Its mirror flag is the inverse of
			// the facing test.
			if(m_Move.m_eDirection == ActorMove.Direction.Right)
			{
				pos.x += 4.5f;
			}
			else
			{
				pos.x -= 4.5f;
			}
			m_Action.m_BattleGround.GroundSpawnEffect("monster_daboluodihuo", pos, (m_Move.m_eDirection != ActorMove.Direction.Right), true);
			m_Sound.playYell(0.5f);
			m_Showed = true;
		}
		public override bool Update ()
		{
				if(m_Showed)
				{
					if(m_showTimes <= m_AllTimes)
					{
						if(Time.time - m_StartTime >= 0.2f)
						{
							HitPointReach(false);
						}
						return false;
					}
					else
					{
						// After the third tick the entries are dropped and the skill finishes.
						m_DamageList.Clear();
						return true;
					}
				}
				if(Time.time >= m_EndTime)
				{
						m_DamageList.Clear();
						return true;
				}
				return false;
		}
		public override void HitPointReach(bool isBreak)
		{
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
			foreach(DamageInfo d in m_DamageList)
			{
				if(d.m_Target != null)
				{
					ActorAction acter = d.m_Target.GetComponent<ActorAction>();
					int flag = d.m_Flag;
					// Integer division: 100 damage gives 33 per tick.
					int dmg = d.m_Damage/m_AllTimes;
					if(m_showTimes != m_AllTimes)
					{
						// Bit 3 is cleared on ticks 1 and 2, so that flag reaches the target only
						// with the third tick.
						flag = flag &~(1 << 3);
					}
					acter.OnHitPoint(dmg, flag, m_SkillId, m_Sn, m_Sound.weaponType);
				}
			}
			m_showTimes++;
			m_StartTime = Time.time;
		}
		}
}
