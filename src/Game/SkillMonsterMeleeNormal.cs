/*
 * A basic melee monster skill. It refuses to start while another skill is casting and plays the
 * actor's configured skill animation, or skill1 when none is set. At the hit point it applies the
 * first queued damage entry.
 */
using System;
using UnityEngine;
namespace Game
{
	public class SkillMonsterMeleeNormal : ISkillBase
	{
		public SkillMonsterMeleeNormal()
		{
		}
		public override bool CanStart(){
			if(m_Action.HasSkillCasting())
				return false;
			return true;
		}
		public override void Start()
		{
			base.Start();
			// The animation plays only when the skill manager finds this skill id. Otherwise Start
			// does nothing beyond the base step.
			Skill ssk = Game.skillmgr.GetSkill(m_SkillId);
			if (ssk != null)
			{
				if(!String.IsNullOrEmpty(m_Action.m_SkillAction)){
					m_Action.PlayAnimation(3,m_Action.m_SkillAction,false);
				}else{
					m_Action.PlayAnimation(3,"skill1",false);
				}
			}
		}
		public override void HitPointReach(bool isBreak)
		{
			// Only the first entry is applied. The list is cleared after delivery, so a repeated
			// hit point with no new damage does nothing.
			if(m_DamageList.Count == 0)
				return;
			DamageInfo info = m_DamageList[0];
			if(info.m_Target != null){
				ActorAction skillActor = info.m_Target.GetComponent<ActorAction>();
				skillActor.OnHitPoint(info.m_Damage,info.m_Flag,m_SkillId,m_Sn,m_Sound.weaponType);
				m_DamageList.Clear();
			}
		}
		//结束动作
		public override void CastingOver()
		{
			base.CastingOver();
		}
	}
}
