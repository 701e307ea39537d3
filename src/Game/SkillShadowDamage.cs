/*
 * Fires one piercing fire bolt with a hit effect at the first target on the hit point. It gives
 * the bolt every queued damage entry that has a target, not only the entry for the first target.
 */
using UnityEngine;
namespace Game
{
	public class SkillShadowDamage : ISkillBase
	{
		Bullete m_Bullete;
		public SkillShadowDamage()
		{
		}
		
		public override void SetDamage(DamageInfo damage)
		{
			base.SetDamage(damage);
			// Damage that arrives after the launch is forwarded to the same bolt.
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
			m_Bullete = (Bullete)SpawnBullet("huoyanshanghai_guanchuan_zidian",m_Target[0],3.5f,m_Source,Vector3.zero,0f,"huoyanshanghai_guanchuan_mingzhong",false,false,true);
			m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);
			foreach(DamageInfo damage in m_DamageList)
			{	
				if(damage.m_Target != null)
				{
					m_Bullete.SetDamageParm(damage);
				}
			}
			m_Showed = true;
		}
	}
}
