/*
 * A delayed strike. The hit_point event fills zero-damage entries when needed and spawns a falling
 * effect at the first target's position. Update applies every queued entry 1.4 seconds after Start
 * and ends the skill 5 seconds after Start. m_Showed guards the effect and m_isBehit guards the
 * damage, so each happens at most once.
 */
using UnityEngine;
namespace Game
{
	public class SkillShadowHit : ISkillBase
	{
		private float m_StartTime;
		/// <summary>
		/// This is set once the damage is dealt. It switches Update from waiting to hit to waiting
		/// to finish.
		/// </summary>
		private bool m_isBehit;
		public SkillShadowHit()
		{
		}
		public override void Start()
		{
			base.Start();
			m_Action.PlayAnimation(3,"skill1",false);
			m_Sound.playYell(0.5f);
			m_StartTime = Time.time;
		}
		public override bool Update()
		{
			if(!m_isBehit)
			{
				// The timer deals damage whether or not hit_point has come. If it has not, the
				// list may be empty and nobody is hit.
				if(Time.time - m_StartTime >= 1.4f)
				{
					HitPointReach(false);
				}
			}else                          
            {                              
                if (Time.time - m_StartTime >= 5.0f)
                {
                    return true;
                }
            }
            return false;
		}
		//播放动作中
		public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
		{
			if(e.Data.Name == "hit_point")
			{
				CastingAnimationOver();
			}else if(e.Data.Name == "hit_end")
			{
				m_IsEnd = false;
				m_State = SkillState.DELAY;
			}
		}
		private void CastingAnimationOver()
		{	
			if(m_Showed)
			return;
			if(m_DamageList.Count==0)
			{
				foreach(GameObject target in m_Target)
				{
					DamageInfo damageInfo = new DamageInfo(target,m_SkillId,0,m_Sn,0);
					base.SetDamage(damageInfo);
				}
			}
			// Index 0 exists here whenever m_Target is non-empty, because of the zero-damage fill
			// above.
			DamageInfo damage = m_DamageList[0];
			if(damage != null && damage.m_Target != null)
			{
				ActorAction skillActor = damage.m_Target.GetComponent<ActorAction>();
				Vector3 pos = skillActor.gameObject.transform.position;
				GameObject eff = SpawnEffect("monster_yunshishu_01",pos,m_Source);
			}
			m_Showed = true;
		}

		public override void HitPointReach(bool isBreak)
		{
			if(m_isBehit)
				return;
			foreach(DamageInfo info in m_DamageList)
			{
				if(info.m_Target != null)
				{
					ActorAction skillActor = info.m_Target.GetComponent<ActorAction>();
					skillActor.OnHitPoint(info.m_Damage,info.m_Flag,m_SkillId, m_Sn,m_Sound.weaponType);
					skillActor.SpawnEffect("DBL_yunshishu_02",skillActor.m_HitPosition.transform.localPosition,
					m_Move.m_eDirection == ActorMove.Direction.Right,true);
				}
			}
			m_DamageList.Clear();
			m_isBehit = true;
			
		}

	}
}
