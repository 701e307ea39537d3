/*
 * Plays a cast animation. On the animation's hit_point event it fills the damage list and spawns
 * an effect ahead of and above the actor, and Update then applies the damage in six ticks. m_Show
 * marks that the hit point has come, m_showTimes counts ticks and m_StartTime holds the time of
 * the last tick. A hit_end event sets m_IsEnd to false and moves the skill to SkillState.DELAY.
 */
using UnityEngine;
using Spine;

namespace Game
{
	// 剑士_弗雪剑雨
	// 技能说明： 使用远程技能射出大量的短剑，待短剑落地后再爆裂开来，给予区域内所有的敌人造成伤害
	public class SkillHunShotRain : ISkillBase
	{
		#region Fields
		private int m_Phase = 1;
		private float m_StartTime;
		private int m_showTimes;
		private bool m_Show = false;
		
		#endregion Fields

		public SkillHunShotRain ()
		{
		}

		public override void Start ()
		{
			base.Start();
			m_Action.PlayAnimation(3, "skill2", false);
			m_Sound.playYell(1.0f);
			
			Vector3 pos;
			pos = new Vector3();
			pos.x = 0.5f;
			m_Action.SpawnEffect("hunter_fuchoujianyu_sf",pos, m_Move.m_eDirection == ActorMove.Direction.Right, true);
		}

		/// <summary>
		/// Every 0.25 seconds one hit is applied; after six ticks (counts 0 through 5) the list
		/// is cleared and true ends the skill.
		/// </summary>
		public override bool Update ()
		{
			if (m_showTimes < 6)
			{				
				if (!m_Show)
				{
					// No hit point yet: the skill gives up at its timeout.
					return Time.time >= m_EndTime;
				}
				// m_StartTime is 0 before the first tick. Once m_Show is set, the first tick
				// therefore comes on the next Update, as long as Time.time is past 0.25.
				if (Time.time - m_StartTime >= 0.25f)
				{
					HitPointReach(false);
				}
				return false;
			}
			else
			{							
				m_DamageList.Clear();
				return true;
			}
			
		}

		public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
		{
			if (e.Data.Name == "hit_point")
			{
				if (!m_Show)
				{
					// Runs once; later hit_point events are ignored.
					CastingAnimationOver();
				}
			}
			else if (e.Data.Name == "hit_end")
			{
				m_IsEnd = false;
				m_State = SkillState.DELAY;
			}
		}
		
		private void CastingAnimationOver()
		{
			// With no entries yet, one is built for each target through SetDamage.
			if (m_DamageList.Count == 0)
			{
				foreach (GameObject target in m_Target)
				{
					DamageInfo info = new DamageInfo(target, m_SkillId, 0, m_Sn);
					SetDamage(info);
				}
			}
			DamageInfo m_SourceDamageInfo = m_DamageList[0];
			if (m_SourceDamageInfo != null && m_SourceDamageInfo.m_Target !=null)
			{
				Vector3 effectpos = m_Action.gameObject.transform.position;
				if (m_Move.m_eDirection == ActorMove.Direction.Right)
				{
					// Places the effect two units ahead of the actor in world space, on whichever
					// side it faces, at a fixed height of 3.5.
					effectpos.x +=2;
				}else {
					effectpos.x -=2;
				}
				effectpos.y = 3.5f;
				GameObject effect = SpawnEffect("hunter_fuchoujianyu_mz", effectpos, m_Source);
			}
			m_Show = true;
		}

		public override void HitPointReach (bool isBreak)
		{			
			foreach (DamageInfo damage in m_DamageList)
			{
				if (damage.m_Target != null)
				{
					ActorAction action = damage.m_Target.GetComponent<ActorAction>();
					
					// Each tick deals a sixth of the damage with the full flag: 60 damage gives 10
					// per tick, 60 in all.
					action.OnHitPoint(damage.m_Damage / 6, damage.m_Flag, m_SkillId, m_Sn, m_Sound.weaponType);
				}
			}
			// Resetting the timer here spaces the ticks 0.25 seconds apart.
			m_StartTime = Time.time;
			m_showTimes++;
		}
		
		public override void CastingOver ()
		{
			base.CastingOver ();
		}
		
	}
}
