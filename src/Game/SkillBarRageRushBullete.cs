/*
 * Casts a ranged version of the rush. At the hit point it spawns the
 * "barbarian_kuangbaocongfeng_bullet" bullet at the first target with 5.5f and registers it with
 * the battleground. Damage stored before then is forwarded to the bullet, and damage arriving
 * later goes straight to it through SetDamage.
 */
using UnityEngine;

namespace Game
{
	public class SkillBarRageRushBullete : ISkillBase
	{
		private Bullete m_Bullete;
		
		public SkillBarRageRushBullete()
		{
		}
		public override void SetDamage(DamageInfo damage)
		{
			base.SetDamage(damage);
			// Before the bullet exists, damage is only stored, and HitPointReach hands it over.
			if (this.m_Bullete)
			{
				this.m_Bullete.SetDamageParm(damage);
			}
		}
		
		public override void Start()
		{
			base.Start();
			this.m_Action.PlayAnimation(3, "skill1", false);	
			this.m_Sound.playYell(0.2f);
		}
		
		public override void HitPointReach(bool isBreak)
		{
			if (this.m_Showed) {
				return;
			}
			Skill skill = Game.skillmgr.GetSkill(this.m_SkillId);
			this.m_Bullete = SpawnBullet("barbarian_kuangbaocongfeng_bullet", this.m_Target[0], 5.5f, this.m_Source, Vector3.zero, 0f, null, true, true, false);
			this.m_Action.m_BattleGround.AddBullet(this.m_Bullete.gameObject);	
			// Only entries with a target are forwarded, and the list is not cleared here.
			foreach (DamageInfo _var in this.m_DamageList) {

				if(_var.m_Target!=null){
					this.m_Bullete.SetDamageParm(_var);
				}
			}
			
			this.m_Showed = true;
		}
	}
}
