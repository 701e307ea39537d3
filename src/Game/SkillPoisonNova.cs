/*
 * A poison nova driven only by time in Update after a taunt animation. At 0.2 seconds after Start
 * it queues zero-damage entries if none exist and spawns the poison effect 2.5 units ahead in the
 * facing direction. At 0.4 seconds it spawns the effect again at the same spot, applies every
 * queued entry and ends.
 */
using UnityEngine;

namespace Game
{
	public class SkillPoisonNova : ISkillBase
	{
		float m_StartTime;
		/// <summary>
		/// This starts at the origin and is shifted once in CastingAnimationOver: +2.5 facing
		/// right, -2.5 otherwise. The second effect reuses the shifted value.
		/// </summary>
		Vector3 m_MonsterPos = new Vector3();
		public SkillPoisonNova()
		{
		}
		public override void Start()
		{
			base.Start();
			m_Action.PlayAnimation(3,"tiaoxin",false);
			m_StartTime = Time.time;;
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
			if(m_Move.m_eDirection == ActorMove.Direction.Right)
			{
				m_MonsterPos.x +=2.5f;
			}else{
				m_MonsterPos.x -=2.5f;
			}
			m_Action.SpawnEffect("monster_du_qunti", m_MonsterPos,m_Move.m_eDirection == ActorMove.Direction.Right,true);
			m_Showed = true;
		}

		public override bool Update()
		{
			if(!m_Showed)
			{
				if(Time.time - m_StartTime  >=0.2f){
					CastingAnimationOver();
				}
			}else
			{
				// Both thresholds count from Start, so damage lands about 0.2 seconds after the
				// first effect.
				if(Time.time - m_StartTime  >=0.4f){
					HitPointReach(false);
					m_DamageList.Clear();
					return true;
				}
			}
			return false;
		}

		public override void HitPointReach(bool isBreak)
		{
			if(isBreak)
				return;

			if(m_DamageList.Count == 0)
			{
				foreach(GameObject target in m_Target)
				{
					DamageInfo damageInfo = new DamageInfo(target,m_SkillId,0,m_Sn,0);
					base.SetDamage(damageInfo);
				}
			}
			m_Action.SpawnEffect("monster_du_qunti", m_MonsterPos,m_Move.m_eDirection == ActorMove.Direction.Right,true);
			foreach(DamageInfo info in m_DamageList)
			{
				if(info.m_Target != null)
				{
					ActorAction skillActor = info.m_Target.GetComponent<ActorAction>();
					skillActor.OnHitPoint(info.m_Damage,info.m_Flag,m_SkillId, m_Sn,m_Sound.weaponType);
				}
			}

		}
		
	}
}
