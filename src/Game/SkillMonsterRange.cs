/*
 * A ranged monster skill that fires one bolt per target at the hit point. Each damage entry is
 * routed to the bolt aimed at that entry's target. Spawned bolts are kept in m_Bulletes, so damage
 * that arrives after launch still reaches the matching bolt.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Game
{
	public class SkillMonsterRange : ISkillBase
	{
		List<Bullete> m_Bulletes = new List<Bullete>(); 
		public SkillMonsterRange()
		{
		}
		public override void SetDamage(DamageInfo damage)
		{
			base.SetDamage(damage);
			// Only the first bolt whose target matches gets the damage. Before any bolt exists,
			// the base call is the only effect.
			foreach(Bullete bull in m_Bulletes)
			{				
				if(damage.m_Target == bull.m_targetObject)
				{
					bull.SetDamageParm(damage);
					break;
				}
			}
		}
		public override void Start()
		{
			base.Start();
			m_Action.PlayAnimation(3,m_Action.m_SkillAction,false);
		}

		public override void HitPointReach(bool isBreak)
		{
			if(m_Showed)
				return;
			Skill skill = Game.skillmgr.GetSkill(m_SkillId);
			foreach(var target in m_Target)
			{
				Bullete bulleteObj = null;
				// The text "Null" marks no blast effect. That branch passes 0 and null, while the
				// other branch passes 0.2 and the effect name.
				if(skill.m_buttle_blast_effect != "Null")//如果有自己的特效则使用自己的特效
				{
					bulleteObj = (Bullete)SpawnBullet("DBL_bolt_blue",target,3.5f,m_Source,Vector3.zero,0.2f,skill.m_buttle_blast_effect,false,true);
				}else
				{
					bulleteObj = (Bullete)SpawnBullet("DBL_bolt_blue",target,3.5f,m_Source,Vector3.zero,0f,null,false,true);
				}
				// A target whose bolt failed to spawn gets no bolt and is skipped.
				if(bulleteObj == null)
					continue;
				m_Bulletes.Add(bulleteObj);
				m_Action.m_BattleGround.AddBullet(bulleteObj.gameObject);
				// Every queued entry for this target goes to its bolt, not only the first.
				foreach(DamageInfo damage in m_DamageList)
				{	
					if(damage.m_Target == target)
					{
						bulleteObj.SetDamageParm(damage);
					}
				}
				
			}
			m_Showed = true;
		}
	}
}
