/*
 * Plays "skill2", spawns "hunter_fuyingdan" at the actor and "hunter_fuyingdan_sf" at a fixed
 * offset, and plays the "Hun_FuYingDan" sound. At the hit point it applies the stored damage once.
 */
using UnityEngine;

namespace Game
{
	public class SkillHunBolaShot : ISkillBase
	{
		public SkillHunBolaShot()
		{
		}
		
		public override void Start()
		{
			base.Start();
			this.m_Action.PlayAnimation(3, "skill2", false);
			this.m_Action.SpawnEffect("hunter_fuyingdan", UnityEngine.Vector3.zero, this.m_Move.m_eDirection == ActorMove.Direction.Right, false);
			Vector3 _position;
			_position = new Vector3();
			// The second effect's offset (0.97, 0.55, 0) goes with the facing flag, so it follows
			// the actor's direction.
			_position.x = 0.97f;
			_position.y = 0.55f;
			_position.z = 0f;
			this.m_Action.SpawnEffect("hunter_fuyingdan_sf", _position, this.m_Move.m_eDirection == ActorMove.Direction.Right, false);
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Hun_Skill", 1f, null, 0f, "Hun_FuYingDan", false);
		}
		
		public override void HitPointReach(bool isBreak)
		{
			if (this.m_Showed) {
				return;
			}
			// Only damage stored before the hit point is applied. There is no zero-damage fallback
			// and the list is not cleared.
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
