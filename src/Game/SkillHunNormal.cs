using UnityEngine;
using Game.UI;
using SoundSetting = Game.UI.BoardSound;

namespace Game
{
	/// <summary>
	/// Performs the hunter's basic attack. It refuses to start while another skill is casting and,
	/// at the hit point, fires a "jianshi" bullet at the first target with 6.5f. Stored damage for
	/// that target goes to the bullet, later damage is forwarded by SetDamage, and the skill ends
	/// itself right after firing.
	/// </summary>
	public class SkillHunNormal : ISkillBase
	{
		
		private Bullete m_Bullete;
		public SkillHunNormal()
		{
		}
		
		public override void SetDamage(DamageInfo damage)
		{
			base.SetDamage(damage);
			if (this.m_Bullete)
			{
				this.m_Bullete.SetDamageParm(damage);
			}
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
			this.m_Sound.playYell(0.2f);	
		}
		
		public override void HitPointReach(bool isBreak)
		{
			if (this.m_Showed) {
				return;
			}
			// With no targets it logs and returns without setting m_Showed, so a later call can
			// still fire.
			if (this.m_Target.Count == 0){
				Game.GameLog(Game.DEBUG_LOG_MODULE.SKILL, "SkillHunNormal target null: ");
				return;
			}
			DamageInfo _damageInfo;
			// The fallback entry is built only for the comparison below. It is never forwarded,
			// because forwarding also requires a non-empty list.
			if(this.m_DamageList.Count == 0)
				_damageInfo = new DamageInfo(this.m_Target[0], 0, this.m_SkillId, this.m_Sn, 0);
			else
				_damageInfo = this.m_DamageList[0];
			
			this.m_Bullete = SpawnBullet("jianshi", this.m_Target[0], 6.5f, this.m_Source, Vector3.zero, 0f, null, false, false, false);
			this.m_Action.m_BattleGround.AddBullet(this.m_Bullete.gameObject);	
			// Only the first stored entry is forwarded, and only when its target is m_Target[0].
			if (this.m_DamageList.Count > 0 && _damageInfo.m_Target == this.m_Target[0])
			{
				this.m_Bullete.SetDamageParm(_damageInfo);
			}
			this.m_DamageList.Clear();
			this.m_Showed = true;
			// End is called straight after the throw, so the hit is delivered by the bullet rather
			// than by this skill.
			this.End();
		}
		
		public override void CastingOver ()
		{
			base.CastingOver();
		}
	}
}
