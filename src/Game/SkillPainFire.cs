/*
 * A fire-breath skill that splits its damage into seven ticks. The hit_point animation event
 * queues zero-damage entries when nothing was queued, spawns the flame effect and sets m_Showed.
 * Update then calls HitPointReach every 0.2 seconds until seven ticks have landed. If the hit
 * point never comes, Update ends the skill two seconds after Start.
 */
using UnityEngine;
namespace Game
{
	public class SkillPainFire : ISkillBase
	{
		private float m_StartTime;
		/// <summary>
		/// Ticks are counted from 1. Update stops once the count exceeds m_AllTimes, so ticks 1
		/// through 7 are dealt.
		/// </summary>
		private int m_showTimes = 1;
		private int m_AllTimes = 7;
		public SkillPainFire()
		{
		}
		public override void Start()
		{
			base.Start();
			m_Action.PlayAnimation(3,"skill2",false);
			m_EndTime = Time.time + 2.0f;
		}
		//播放动作中
		public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
		{
			if(e.Data.Name == "hit_point")
			{
				if(!m_Showed)
					CastingAnimationOver();
			}else if(e.Data.Name == "hit_end")
			{
				m_IsEnd = false;
				m_State = SkillState.DELAY;
			}
		}
		private void CastingAnimationOver()
		{
			if(m_DamageList.Count == 0)
			{
				foreach(GameObject target in m_Target)
				{
					DamageInfo damageInfo = new DamageInfo(target,m_SkillId,0,m_Sn,0);
					base.SetDamage(damageInfo);
				}
			}

			m_Action.SpawnEffect("monster_penhuo", m_Action.m_HitPosition.transform.localPosition,m_Move.m_eDirection == ActorMove.Direction.Right,true);
			m_Sound.playYell(0.5f);
			m_Showed = true;
		}
		public override bool Update()
		{
			if(m_Showed)
			{
				// m_StartTime is still zero before the first tick, so the first tick normally
				// fires on the first Update after the hit point.
				if(m_showTimes > m_AllTimes)
				{
					m_DamageList.Clear();
					return true;
				}
				else if(Time.time - m_StartTime >= 0.2f)
				{
					HitPointReach(false);
				}
				return false;
			}
			else if(Time.time >= m_EndTime)
			{
				m_DamageList.Clear();
				return true;
			}
			return false;
		}

		public override void HitPointReach(bool isBreak)
		{
			if(isBreak)
				return;
			if(m_DamageList.Count==0)
			{
				foreach(GameObject target in m_Target)
				{
					DamageInfo damageInfo = new DamageInfo(target,m_SkillId,0,m_Sn,0);
					base.SetDamage(damageInfo);
				}
			}
			foreach(DamageInfo info in m_DamageList)
			{
				if(info.m_Target != null)
				{
					ActorAction skillActor = info.m_Target.GetComponent<ActorAction>();
                    int flag  = info.m_Flag;
					// This is integer division: 100 damage over 7 ticks gives 14 per tick, 98 in
					// total, and the remainder is dropped.
					int damage  = info.m_Damage/m_AllTimes;
					// The flag value 8 is cleared on every tick except the seventh, where it is
					// kept.
					if(m_showTimes != m_AllTimes)
					{
						flag = flag & ~8;
					}
					skillActor.OnHitPoint(damage,flag,m_SkillId, m_Sn,m_Sound.weaponType);
				}
			}
			m_showTimes ++;
			m_StartTime = Time.time;
		}
	}
}
