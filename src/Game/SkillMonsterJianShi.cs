/*
 * Fires one projectile at the first target when the hit point arrives. Damage reaches the
 * projectile whether it is set before or after the projectile is spawned.
 */
using UnityEngine;
namespace Game
{
	public class SkillMonsterJianShi : ISkillBase
	{
		/// <summary>
		/// This stays null until HitPointReach spawns it, so SetDamage only forwards damage that
		/// arrives after the shot.
		/// </summary>
		Bullete m_Bullete;
		public SkillMonsterJianShi()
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
		public override bool CanStart(){
			if(m_Action.HasSkillCasting())
			{
				Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN,"!!SkillSorNormal cancel start for another skill is running");
				return false;
			}
			return true;
		}
		public override void Start()
		{
			base.Start();
			m_Action.PlayAnimation(3,m_Action.m_SkillAction,false);
			m_Sound.playYell(0.2f);
		}
		public override void HitPointReach(bool isBreak)
		{
			if(m_Showed)
				return;
			m_Bullete= (Bullete)SpawnBullet("jianshi",m_Target[0],6.5f,m_Source);
			m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);
			// Queued damage is passed on only when its first entry aims at the same target as the
			// projectile.
			if(m_DamageList.Count>0 && m_DamageList[0].m_Target == m_Target[0])
			{
				m_Bullete.SetDamageParm(m_DamageList[0]);
			}
			m_Showed = true;
		}
	}
}
