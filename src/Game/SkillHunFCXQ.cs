/*
 * Plays "skill1" with a yell. Every SetDamage call spawns the "hunter_fuchouxinqie" effect on the
 * actor and forwards the damage to m_Bullete when one exists. At the hit point the stored damage
 * is applied once and cleared.
 */
namespace Game
{
	public class SkillHunFCXQ : ISkillBase
	{
		
		private Bullete m_Bullete;
		
		public SkillHunFCXQ()
		{
		}
		
		public override void SetDamage(DamageInfo damage)
		{
			base.SetDamage(damage);
			if (this.m_Bullete)
			{
				this.m_Bullete.SetDamageParm(damage);
			}
			// This runs for each damage entry, so three entries spawn three effects.
			this.m_Action.SpawnEffect("hunter_fuchouxinqie", UnityEngine.Vector3.zero, this.m_Move.m_eDirection == ActorMove.Direction.Right, false);
	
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
			// No bullet is spawned here, so m_Bullete stays null and SetDamage's forwarding is
			// skipped.
			foreach (DamageInfo _var in this.m_DamageList) {

				if(_var.m_Target!=null){
					ActorAction action = _var.m_Target.GetComponent<ActorAction>();
					action.OnHitPoint(_var.m_Damage, _var.m_Flag, this.m_SkillId, this.m_Sn, this.m_Sound.weaponType);
				}
			}
			this.m_DamageList.Clear();
			this.m_Showed = true;
		}
	}

}
