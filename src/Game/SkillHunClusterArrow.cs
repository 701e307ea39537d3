/*
 * Fires a "Hammer" bullet at the first target when the hit point is reached, passing 3.5f and
 * "Liudan". It hands every stored damage entry to that bullet. Damage set after the throw is
 * forwarded directly by SetDamage.
 */
using System.Linq;
using UnityEngine;

namespace Game
{
	public class SkillHunClusterArrow : ISkillBase
	{
		private Bullete m_Bullete;
		public SkillHunClusterArrow()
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
			// FirstOrDefault yields null when m_Target is empty, so the bullet is spawned without
			// a target object.
			this.m_Bullete = SpawnBullet("Hammer", this.m_Target.FirstOrDefault(), 3.5f, this.m_Source, Vector3.zero, 0f, "Liudan", false, true, false);
			this.m_Action.m_BattleGround.AddBullet(this.m_Bullete.gameObject);
			
			// Every entry is forwarded regardless of its target, and the list is kept.
			foreach (DamageInfo _var in this.m_DamageList) {

					this.m_Bullete.SetDamageParm(_var);
				
			}
			this.m_Showed = true;
		}
	}
}
