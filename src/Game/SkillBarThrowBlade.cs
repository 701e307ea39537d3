/*
 * Throws a single "barbarian_feirenfu" bullet at the first target when the hit point is reached,
 * passing 2f. Damage stored earlier is forwarded only if it belongs to that target. Damage
 * arriving after the throw goes straight to the bullet through SetDamage.
 */
using UnityEngine;
using Game.UI;

namespace Game
{
	public class SkillBarThrowBlade: ISkillBase
	{
		
		private Bullete m_Bullete;
		public SkillBarThrowBlade()
		{
		}
		public override void SetDamage(DamageInfo damage)
		{
			base.SetDamage(damage);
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
			this.m_Bullete = SpawnBullet("barbarian_feirenfu", this.m_Target[0], 2f, this.m_Source, Vector3.zero, 0f, null, false, false, false);
			this.m_Action.m_BattleGround.AddBullet(this.m_Bullete.gameObject);			
			// Only the first stored entry is checked. It is forwarded only when its target is
			// m_Target[0]. For example, an entry for a second target is not passed on here.
			if (this.m_DamageList.Count > 0 && this.m_DamageList[0].m_Target == this.m_Target[0])
			{
				this.m_Bullete.SetDamageParm(this.m_DamageList[0]);
			}
			this.m_Showed = true;
		}
	}
}
