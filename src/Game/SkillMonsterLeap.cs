/*
 * A monster leap skill. When damage arrives, it reads its own position and the target's, runs
 * toward the target and plays the leap animation. It also spawns a trail effect whose lifetime
 * follows the run. At the hit point it applies one damage entry directly to the target's
 * ActorAction. The target is taken from the first queued damage entry or, if none is queued, from
 * the first listed target.
 */
using UnityEngine;
namespace Game
{
	public class SkillMonsterLeap : ISkillBase
	{
		Vector3 m_MyPosion;
		Vector3 m_TargetPosion;
		float m_Speed = 1.4f;
		bool m_isback;
		GameObject m_BarRageEffect;
		float m_StartTime;
        
		public SkillMonsterLeap()
		{
		}
		public override void Start()
		{
			base.Start();
			m_StartTime = Time.time;
		}
		public override void SetDamage(DamageInfo damage)
		{
			base.SetDamage(damage);
			m_MyPosion = (m_Move.gameObject.transform.localPosition);
			GameObject target;
			if(m_DamageList.Count == 0)
				target = m_Target[0];
			else
			{
				DamageInfo info = m_DamageList[0];
				target = info.m_Target;
			}
			m_TargetPosion = (target.gameObject.transform.localPosition);
			// The run destination is moved half a unit along x from the target's position.
			m_TargetPosion.x +=0.5f;
			m_Move.SkillRunTo(m_TargetPosion,m_Speed);

			m_Action.PlayAnimation(3,"skill1",false);
			m_Sound.playYell(0.8f);
			m_BarRageEffect = m_Action.SpawnEffect("monk_fengbaobenxi",Vector3.zero,m_Move.m_eDirection == ActorMove.Direction.Right,true);


            float distance = m_TargetPosion.x - m_MyPosion.x;
			distance = Mathf.Abs(distance);

			DeleteSelfAfterTime signle = m_BarRageEffect.GetComponent<DeleteSelfAfterTime>();
            // The effect lasts for the distance times 1.1, divided by the speed. A 7-unit gap at
            // speed 1.4 gives 7*1.1/1.4 = 5.5 seconds.
            signle.m_Time = (distance*1.1f)/m_Speed;
		}
		

		

		public override void HitPointReach(bool isBreak)
		{
			if(m_Showed)
				return;
			GameObject target;
            int flag;
			int damage;
			// With nothing queued, the first target still receives a hit with zero damage and a
			// zero flag.
			if(m_DamageList.Count == 0)
			{
				target = m_Target[0];
                flag = 0;
                damage = 0;

			}
			else
			{
				DamageInfo info = m_DamageList[0];
				target = info.m_Target;
                flag = info.m_Flag;
                damage = info.m_Damage;
			}
			if(target != null)
			{
				ActorAction skillActor = target.GetComponent<ActorAction>();
                skillActor.OnHitPoint(damage,flag,m_SkillId, m_Sn,m_Sound.weaponType);
			}
			m_DamageList.Clear();
			m_Showed = true;
		}

		public override void NextBattle()
		{
		    m_isback = true;
		}
	}
}
