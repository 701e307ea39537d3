/*
 * Casts a ground-slam skill. Start plays the "skill2" animation on track 3, spawns the
 * "barbarian_mengji" ground effect and plays the "Bar_MengJi" sound. At the hit point it applies
 * the stored damage to each target once. If no damage was set beforehand, each target gets a
 * zero-damage entry first, so hit reactions still play.
 */
using Game;
using UnityEngine;
using DarkTonic.MasterAudio;

namespace Game
{
	public class SkillBarMengJi : ISkillBase
	{
		public SkillBarMengJi()
		{
		}
		
		public override void Start()
		{
			base.Start();
			this.m_Action.PlayAnimation(3, "skill2", false);	
			
			// The effect sits 0.1 ahead in the facing direction and 0.25 up. For example, facing
			// right from (2, 0) gives (2.1, 0.25).
			Vector3 _position = this.m_Action.transform.localPosition;
			if(this.m_Move.m_eDirection == ActorMove.Direction.Right){
				_position.x += 0.1f;
			}else{
				_position.x -= 0.1f;
			}
			_position.y += 0.25f;
			this.m_Action.m_BattleGround.GroundSpawnEffect("barbarian_mengji", _position, this.m_Move.m_eDirection == ActorMove.Direction.Right, true); 
			MasterAudio.PlaySound("Bar_Skill", 1f, null, 0f, "Bar_MengJi", false);
		}
		
		public override void HitPointReach(bool isBreak)
		{
			// Once m_Showed is set, later hit-point calls return early, so damage is applied only
			// once.
			if (this.m_Showed) {
				return;
			}
			if (this.m_DamageList.Count == 0){
				foreach(GameObject _var in this.m_Target){
					DamageInfo damage = new DamageInfo(_var, this.m_SkillId, 0,this.m_Sn, 0);
					SetDamage(damage);
				}
			}
			foreach (DamageInfo _var in this.m_DamageList) {

				if(_var.m_Target!=null){
					ActorAction action = _var.m_Target.GetComponent<ActorAction>();
					action.OnHitPoint(_var.m_Damage, _var.m_Flag, this.m_SkillId, this.m_Sn, this.m_Sound.weaponType);
				}
			}
			this.m_DamageList.Clear();
			this.m_Showed = true;
		}
		
		public override void CastingOver ()
		{
			base.CastingOver ();
		}
	}
}
