/*
 * Launches one fire bolt with a blast effect at the first target on the hit point. It passes the
 * bolt the first queued damage entry when that entry matches, and forwards any later damage
 * straight to it.
 */
using UnityEngine;
namespace Game
{
	public class SkillSinkFire : ISkillBase
	{
		Bullete m_Bullete;
		public SkillSinkFire()
		{
		}
		public override void SetDamage(DamageInfo damage)
		{
			base.SetDamage(damage);
			if(m_Bullete)
			{
				m_Bullete.SetDamageParm(damage);
			}
		}
		public override void Start()
		{
			base.Start();
			m_Action.PlayAnimation(3, "skill1",false);
		}
		
		public override void HitPointReach(bool isBreak)
		{
			if(m_Showed)
				return;
			m_Bullete = (Bullete)SpawnBullet("sorceress_duotoushe_03",m_Target[0],3.5f,m_Source,Vector3.zero,0f,"sorceress_duotoushe_02");
			m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);
			if(m_DamageList.Count>0 && m_DamageList[0].m_Target == m_Target[0])
			{
				m_Bullete.SetDamageParm(m_DamageList[0]);
			}
			m_Showed = true;
		}
	}
}
