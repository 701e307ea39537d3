/*
 * Casts a slam that spawns the "barbarian_pidimengji" ground effect at the actor's position and
 * registers it with the battleground for deletion. At the hit point it applies each stored damage
 * entry once. If none were set, it first fills zero-damage entries for every target.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

namespace Game
{
	public class SkillBarMonarchToSlam : ISkillBase
	{
		public SkillBarMonarchToSlam()
		{
		}
		
		public override void Start()
		{
			base.Start();
			this.m_Action.PlayAnimation(3, "skill2", false);	
			GameObject effect = this.m_Action.m_BattleGround.GroundSpawnEffect("barbarian_pidimengji", this.m_Action.transform.localPosition, this.m_Move.m_eDirection == ActorMove.Direction.Right, true);
			// Only a spawned effect is registered, so a null spawn result is skipped.
			if (effect != null){
				this.m_Action.m_BattleGround.AddDeleteObj(effect);
			}
			
			this.m_Sound.playYell(0.8f);
		}
		
		public override void HitPointReach(bool isBreak)
		{
			if (this.m_Showed) {
				return;
			}
			// Zero-damage entries let targets react even when no damage arrived before the hit
			// point.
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
	}
}
