/*
 * Throws one "barbarian_feirenfu" bullet at each target at the hit point and keeps them in
 * m_Bulletes. Stored damage is matched to the bullet with the same target. Damage that arrives
 * later is routed by SetDamage to the first bullet whose target matches.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	public class SkillBarThrowBlade2 : ISkillBase
	{        
		private List<Bullete> m_Bulletes = new List<Bullete>();
		public SkillBarThrowBlade2()
		{
		}
		public override void SetDamage(DamageInfo damage)
		{
			base.SetDamage(damage);
			foreach (Bullete var in this.m_Bulletes)
			{
				// The loop breaks on the first match, so each damage goes to at most one bullet.
				if (damage.m_Target == var.m_targetObject)
				{
					var.SetDamageParm(damage);
					break;
				}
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
			
			foreach (GameObject var in this.m_Target)
			{
				Bullete _Bullete = null;
				_Bullete = SpawnBullet("barbarian_feirenfu", var, 3.5f, this.m_Source, Vector3.zero, 0f, null, false, false, false);		
				// A failed spawn leaves that target without a bullet, and its damage is dropped
				// when the list is cleared.
				if(_Bullete == null){
					
				}else{
					this.m_Bulletes.Add(_Bullete);
					this.m_Action.m_BattleGround.AddBullet(_Bullete.gameObject);
					foreach(DamageInfo info in this.m_DamageList)
					{
						// Every stored entry for this target is forwarded, so duplicates reach the
						// same bullet.
						if(var == info.m_Target)
						{
							_Bullete.SetDamageParm(info);
						}
					
					}
				}
			}
			this.m_DamageList.Clear();
			this.m_Showed = true;
		}
	}
}
