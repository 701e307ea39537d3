/*
 * Throws a grenade. Start spawns the "hunter_liudan_sf" effect 1 unit below the hit position,
 * plays "skill2" and plays a sound. At the hit point a "hunter_liudan_baodan" bullet is spawned at
 * the first target, with the actor-to-target distance as its third argument. Damage stored earlier
 * is forwarded if it belongs to that target, and later damage goes straight to the bullet.
 */
namespace Game
{
	public class SkillHunGrenade : ISkillBase
	{
		private Bullete m_Bullete;
		
		public SkillHunGrenade()
		{
		}
		
		public override void Start()
		{
			base.Start();
			UnityEngine.Vector3 v3 = this.m_Action.m_HitPosition.transform.localPosition;
			v3.y -= 1;
			this.m_Action.SpawnEffect("hunter_liudan_sf", v3, this.m_Move.m_eDirection == ActorMove.Direction.Right, true);			
			this.m_Action.PlayAnimation(3, "skill2", false);
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Hun_Skill", 1f, null, 0f, "Hun_LiuDan", false);
		}
		
		public override void SetDamage(DamageInfo damage)
		{
			base.SetDamage(damage);
			if (this.m_Bullete)
			{
				this.m_Bullete.SetDamageParm(damage);
			}
		}
		
		public override void HitPointReach(bool isBreak)
		{
			if (this.m_Showed) {
				return;
			}
			// Returning before m_Showed is set means a later hit-point call can still throw once
			// targets exist.
			if (this.m_Target.Count == 0) {
				return;
			}
			// The distance uses world positions. For example, an actor at (0, 0, 0) and a target
			// at (3, 4, 0) give a magnitude of 5.
			UnityEngine.Vector3 vector = ((UnityEngine.Component)this.m_Action).gameObject.transform.position - this.m_Target[0].transform.position;
			float magnitude = vector.magnitude;
			this.m_Bullete = SpawnBullet("hunter_liudan_baodan", this.m_Target[0], magnitude, this.m_Source, UnityEngine.Vector3.zero, 0f, "hunter_liudan_mz", false, false, true);
			this.m_Action.m_BattleGround.AddBullet(this.m_Bullete.gameObject);	
			// Only the first stored entry is forwarded, and only when it is for m_Target[0].
			if (this.m_DamageList.Count > 0 && this.m_DamageList[0].m_Target == this.m_Target[0])
			{
				this.m_Bullete.SetDamageParm(this.m_DamageList[0]);
			}
			this.m_Showed = true;
		}
		
		public override void CastingOver()
		{
			base.CastingOver();
		}
		
	}
}
