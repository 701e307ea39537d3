/*
 * A slashing skill with eight ticks, 0.1 seconds apart. The hit_point event prepares zero-damage
 * entries if needed and sets m_Showed. Update then drives HitPointReach, and each tick deals one
 * eighth of every entry and spawns a hit effect on its target. The skill finishes after the eighth
 * tick, or two seconds after Start if the hit point never fires.
 */
using UnityEngine;
namespace Game
{
	public class SkillRendingSlash : ISkillBase
	{
		private float m_StartTime;
		private int m_showTimes =1;
		public SkillRendingSlash()
		{
		}
		public override void Start()
		{
			base.Start();
			m_Action.PlayAnimation(3,"skill2",false);
			m_Sound.playYell(0.8f);
			m_EndTime = Time.time + 2.0f;
		}
		//播放动作中
		public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
		{
			if(e.Data.Name == "hit_point")
			{
				if(m_DamageList.Count==0)
				{
					foreach(GameObject target in m_Target)
					{
						DamageInfo damageInfo = new DamageInfo(target,m_SkillId,0,m_Sn,0);
						base.SetDamage(damageInfo);
					}
				}
				m_Showed = true;
			}else if(e.Data.Name == "hit_end")
			{
				m_IsEnd = false;
				m_State = SkillState.DELAY;
			}
		}
		public override bool Update()
		{
			if(m_Showed)
			{
				if(m_showTimes > 8)
				{
					m_DamageList.Clear();
					return true;
				}
				else if(Time.time - m_StartTime >= 0.1f)
				{
					HitPointReach(false);
					m_StartTime = Time.time;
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
			foreach(DamageInfo info in m_DamageList)
			{
				if(info.m_Target != null)
				{
                    int flag = info.m_Flag;
					ActorAction skillActor = info.m_Target.GetComponent<ActorAction>();
					
					// The flag value 8 is stripped from ticks 1 to 7 and passes through only on
					// tick 8.
					if(m_showTimes!=8)
					{
						flag = flag & ~8; 
					}
					// For example, 80 damage becomes 10 per tick. Any remainder after dividing by
					// 8 is lost.
					skillActor.OnHitPoint(info.m_Damage/8,flag, m_SkillId, m_Sn,m_Sound.weaponType);
					skillActor.SpawnEffect("monk_qixingshan_shouji", skillActor.m_HitPosition.transform.localPosition,
					m_Move.m_eDirection == ActorMove.Direction.Right, true);

				}
			}
			m_showTimes ++;
		}

	}
}
