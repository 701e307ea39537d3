/*
 * A poison projectile skill. Start plays the cast animation, a cast effect at height 0.7 and a
 * yell. The hit point fires one bullet at the first target and passes it the first damage entry
 * when that entry matches the target.
 */
using UnityEngine;
namespace Game
{
	public class SkillPoisoning : ISkillBase
	{
		Bullete m_Bullete;
		public SkillPoisoning()
		{
		}
		public override void SetDamage(DamageInfo damage)
		{
			base.SetDamage(damage);
			// Damage that arrives after the launch goes straight to the bullet.
			if(m_Bullete)
			{
				m_Bullete.SetDamageParm(damage);
			}
		}
		public override void Start()
		{
			base.Start();
			m_Action.PlayAnimation(3, "skill1",false);

			Vector3 pos = new Vector3();
			pos.y = 0.7f;
			m_Action.SpawnEffect("monster_du_danti_sf", pos,m_Move.m_eDirection == ActorMove.Direction.Right,true);
			m_Sound.playYell(0.5f);			
		}

		public override void HitPointReach(bool isBreak)
		{
			if(m_Showed)
				return;
			m_Bullete = (Bullete)SpawnBullet("monster_du_danti",m_Target[0],2.5f,m_Source);
			m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);
			if(m_DamageList.Count>0 && m_DamageList[0].m_Target == m_Target[0])
			{
				m_Bullete.SetDamageParm(m_DamageList[0]);
			}
			m_Showed = true;
		}
	}
}
