/*
 * Plays "skill1" with a yell and the "hunter_duochongxhe" effect at the actor's hit position. At
 * the hit point it applies the stored damage once.
 */
namespace Game
{
	public class SkillHunMultiShot : ISkillBase
	{
		public SkillHunMultiShot()
		{
		}
	
		public override void Start()
		{
			base.Start();
			this.m_Action.PlayAnimation(3, "skill1", false);
			this.m_Sound.playYell(0.2f);
			this.m_Action.SpawnEffect("hunter_duochongxhe", this.m_Action.m_HitPosition.transform.localPosition, this.m_Move.m_eDirection == ActorMove.Direction.Right, false);
		}
	
		public override void HitPointReach(bool isBreak)
		{
			if (this.m_Showed) {
				return;
			}
			// There is no zero-damage fallback and the list is kept, so only damage stored earlier
			// is applied.
			foreach (DamageInfo _var in this.m_DamageList) {

				if(_var.m_Target!=null){
					ActorAction action = _var.m_Target.GetComponent<ActorAction>();
					action.OnHitPoint(_var.m_Damage, _var.m_Flag, this.m_SkillId, this.m_Sn, this.m_Sound.weaponType);
				}
			}
			this.m_Showed = true;
		}
	}
}
