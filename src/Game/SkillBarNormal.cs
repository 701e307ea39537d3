/*
 * Performs the basic two-hit attack and refuses to start while the actor is already casting a
 * skill. Each hit-point call reads the first stored damage entry, or the first target with zero
 * damage if none is stored. m_Phase decides whether this is the first or the second half. The
 * first half clears flag bit 8 and the second keeps the flag. Only the second half clears the
 * damage list and marks the skill shown.
 */
using UnityEngine;
using Game.UI;
using SoundSetting = Game.UI.BoardSound;

namespace Game
{
	public class SkillBarNormal : ISkillBase
	{
		/// <summary>
		/// Starts at 1 and is incremented at the first hit point, so the second hit point takes the
		/// else branch.
		/// </summary>
		private int m_Phase = 1;
		
		public SkillBarNormal()
		{
		}
		
		public override bool CanStart()
		{
			if (this.m_Action.HasSkillCasting()){
				return false;
			}
			return true;
		}

		public override void Start()
		{
			base.Start();
			this.m_Action.PlayAnimation(3, "skill1", false);	
			this.m_Action.PlayAnimation(3, "skill1", false);	
			this.m_Sound.playYell(0.2f);
		}
	
		public override void HitPointReach(bool isBreak)
		{
			if (this.m_Showed) {
				return;
			}
			GameObject _target;
			int _flag;
			int _damage;
			// With no stored damage this needs at least one entry in m_Target.
			if (this.m_DamageList.Count == 0){
				_target = this.m_Target[0];
				_flag = 0;
				_damage = 0;
			}else{
				DamageInfo damageInfo = this.m_DamageList[0];
				_target = damageInfo.m_Target;
				_flag = damageInfo.m_Flag;
				_damage = damageInfo.m_Damage;
			}			
			if (this.m_Phase == 1) {
				// Bit 8 is removed only for the first half. For example, flag 9 becomes 1 here,
				// while the second half still passes 9.
				_flag &= ~8;
				if(_target!=null){
					ActorAction act= _target.GetComponent<ActorAction>();
					// Both halves use _damage / 2 with integer division, so damage 7 deals 3 and
					// then 3.
					act.OnHitPoint(_damage / 2, _flag, this.m_SkillId, this.m_Sn, this.m_Sound.weaponType);
					
					Vector3 _positionEffect = act.m_HitPosition.transform.localPosition;	
					// The first hit's "Behit" effect is pushed 0.5 toward the facing side, and the
					// second hit's only 0.3.
					if(this.m_Move.m_eDirection == ActorMove.Direction.Right){
						_positionEffect.x += 0.5f;
					}else{
						_positionEffect.x += -0.5f;
					}
				  	act.SpawnEffect("Behit", _positionEffect, this.m_Move.m_eDirection == ActorMove.Direction.Right , true);
				}
				// Returning without setting m_Showed lets the next hit-point call run the second
				// half.
				this.m_Phase++;
				return;
			}
			else {
				if(_target!=null){
					ActorAction act= _target.GetComponent<ActorAction>();
					act.OnHitPoint(_damage / 2, _flag, this.m_SkillId, this.m_Sn, this.m_Sound.weaponType);
					Vector3 _positionEffect = act.m_HitPosition.transform.localPosition;	
					if(this.m_Move.m_eDirection == ActorMove.Direction.Right){
						_positionEffect.x += 0.3f;
					}else{
						_positionEffect.x += -0.3f;
					}
				  	act.SpawnEffect("Behit", _positionEffect, this.m_Move.m_eDirection == ActorMove.Direction.Right , true);		
				}
				
				this.m_DamageList.Clear();
				this.m_Showed = true;
				return;
			}
		}
		
		public override void Stop ()
		{
			base.Stop ();
			// Stopping also runs CastingOver, so an interrupted attack ends its cast too.
			this.CastingOver();
		}
		
		public override void CastingOver ()
		{
			base.CastingOver();
		}
	}
}
