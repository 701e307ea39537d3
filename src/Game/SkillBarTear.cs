/*
 * Plays "skill1" with a yell and, at the hit point, applies each stored damage entry once. If none
 * were stored, it first fills zero-damage entries for every target.
 */
using UnityEngine;
using Game.UI;

namespace Game
{
	public class SkillBarTear : ISkillBase
	{
		public SkillBarTear()
		{
		}
		public override void Start()
		{
			base.Start();
			this.m_Action.PlayAnimation(3, "skill1", false);	
			this.m_Sound.playYell(0.8f);
		}
		public override void HitPointReach(bool isBreak)
		{
			if (this.m_Showed) {
				return;
			}
			// Zero-damage entries make every target react even if no damage was set in time.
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
