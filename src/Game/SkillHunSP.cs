/*
 * Fires a single bullet at the first target, either at once when the actor already has a skill
 * casting or at the animation's hit point. The bullet gets the first damage entry only if that
 * entry is aimed at the same target. SetDamage forwards any damage set after the bullet exists.
 * The skill then clears its list and ends itself.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    ///     剑士_普通攻击
    /// </summary>
	public class SkillHunSP : ISkillBase
	{
		#region Fields

		Bullete m_Bullete; 

		#endregion Fields

		public SkillHunSP ()
		{
		    	
		}

		public override void SetDamage(DamageInfo damage)
		{
			base.SetDamage(damage);
			// m_Bullete stays null until HitPointReach spawns it, so damage set earlier is kept
			// only in m_DamageList.
			if (m_Bullete)
			{
				m_Bullete.SetDamageParm(damage);
			}
		}
		
		public override void Start ()
		{
			base.Start ();
			
			Vector3 badedPos;
			badedPos = new Vector3();
			badedPos.x = 0.13f;
			badedPos.y = 0.75f;
            badedPos.z = 0.1f;
            m_Action.SpawnEffect("hunter_anyingzhili", badedPos, m_Move.m_eDirection == ActorMove.Direction.Right, false);
			
			if (m_Action.HasSkillCasting())
			{
				// Skips the animation and fires straight away.
				HitPointReach(true);
			}
			else
			{
				m_Action.PlayAnimation(3, "skill1", false);
			}
		}

		public override void HitPointReach (bool isBreak)
		{
			if (m_Showed == true)
			{
				return;
			}
			if (m_Target.Count == 0)
			{
				Game.GameLog(DEBUG_LOG_MODULE.SKILL, "SkillHunNormal target null: ");
				return;
			}
			DamageInfo m_SourceDamageInfo;
			if (m_DamageList.Count == 0)
			{
				m_SourceDamageInfo = new DamageInfo(m_Target[0], 0, m_SkillId, m_Sn);
			}
			else
			{
				m_SourceDamageInfo = m_DamageList[0];
			}

			m_Bullete = SpawnBullet("jianshi", m_Target[0], 6.5f, m_Source, Vector3.zero, 0.0f);
			m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);
			
			// Only a real entry aimed at m_Target[0] is handed over. An entry for another target
			// is dropped by the Clear below.
			if (m_DamageList.Count > 0 && m_SourceDamageInfo.m_Target == m_Target[0])
			{
				m_Bullete.SetDamageParm(m_SourceDamageInfo);
			}
			
			m_DamageList.Clear();
			m_Showed = true;
			// End is called here, so the skill finishes as soon as the bullet is out.
			End();
		}

		public override void Stop ()
		{
			base.Stop ();
		}
	}
}
