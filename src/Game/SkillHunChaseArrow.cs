/*
 * Plays "skill1", the "Hun_FuChuiDan" sound and the "hunter_fuuchuidan" effect. At the hit point
 * it applies each stored damage once and spawns "hunter_fuuchuidan_mz" on each damaged target.
 */
namespace Game
{
	public class SkillHunChaseArrow : ISkillBase
	{
		public SkillHunChaseArrow()
		{
		}
	
		public override void Start()
		{
			base.Start();
			this.m_Action.PlayAnimation(3, "skill1", false);
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Hun_Skill", 1f, null, 0f, "Hun_FuChuiDan", false);
			this.m_Action.SpawnEffect("hunter_fuuchuidan", UnityEngine.Vector3.zero, this.m_Move.m_eDirection == ActorMove.Direction.Right, false);
		}
		
		public override void HitPointReach(bool isBreak)
		{
			if (this.m_Showed) {
				return;
			}
			foreach (DamageInfo _var in this.m_DamageList) {

				if(_var.m_Target!=null){
					ActorAction action = _var.m_Target.GetComponent<ActorAction>();
					action.OnHitPoint(_var.m_Damage, _var.m_Flag, this.m_SkillId, this.m_Sn, this.m_Sound.weaponType);
					// The effect is spawned on the target's component at its own hit position, but
					// it uses the caster's facing.
					action.SpawnEffect("hunter_fuuchuidan_mz", action.m_HitPosition.transform.localPosition, this.m_Move.m_eDirection == ActorMove.Direction.Right, false);
				}
			}
			this.m_Showed = true;
		}
	}
}
