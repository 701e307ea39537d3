/*
 * Launches a bullet at the first target at the hit point and hands it the damage entries, rather
 * than calling OnHitPoint itself. Entries set before the bullet exists are passed on at launch,
 * and SetDamage forwards any that arrive afterwards. The list is not cleared here.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 魔法师_疯爆奔袭子弹
    /// </summary>
	public class SkillMonFBBXBullet : ISkillBase
	{
		#region Fields

		private Bullete m_Bullete;
		#endregion Fields
		
		
		#region Functions
		
		#endregion Functions
		public SkillMonFBBXBullet ()
		{
		    	
		}
		
		public override void SetDamage(DamageInfo damage)
		{
			base.SetDamage(damage);
			// Null until HitPointReach runs.
			if (m_Bullete)
			{
				m_Bullete.SetDamageParm(damage);
			}
		}
		
		public override void Start ()
		{
			base.Start ();

            m_Action.PlayAnimation(3, "skill1", false);

            DarkTonic.MasterAudio.MasterAudio.PlaySound("Mon_Skill", 1f, null, 0f, "Mon_FnegBaoBenXi");
  	        
		}

		public override void HitPointReach (bool isBreak)
		{
			if (m_Showed == true)
			{
				return;
			}
			
			Skill skillconfig = Game.skillmgr.GetSkill(m_SkillId);
			
			m_Bullete = SpawnBullet("monk_fengbaobenxi_bullet", m_Target[0], 5.5f, m_Source, Vector3.zero, 0.0f, null, true,true,false);
			m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);
			foreach (DamageInfo damage in m_DamageList)
			{
				if (damage.m_Target != null)
				{
					m_Bullete.SetDamageParm(damage);
				}
			}
			m_Showed = true;
		}
	}
}
