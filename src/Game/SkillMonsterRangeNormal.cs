/*
 * A single-target ranged monster skill whose bolt and blast effect come from the skill's table
 * entry, with defaults when those fields are missing. It will not start while another skill casts.
 * Damage reaches the bolt whether it arrives before or after the bolt is spawned.
 */
using System;
using UnityEngine;
namespace Game
{
	public class SkillMonsterRangeNormal : ISkillBase
	{
		Bullete m_Bullete;
		public SkillMonsterRangeNormal()
		{
		}
		public override void SetDamage(DamageInfo damage)
		{
			base.SetDamage(damage);
			if(m_Bullete)
			{
				m_Bullete.SetDamageParm(damage);
			}
		}
		
		public override bool CanStart(){
			if(m_Action.HasSkillCasting())
				return false;
			return true;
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
            string bulletID = "DBL_bolt_purple";
            string explosionID = null;
            // An empty value or the text "Null" keeps the purple bolt default. The blast effect
            // stays null under the same test.
            if (!String.IsNullOrEmpty(skill.m_buttleID) && skill.m_buttleID != "Null")
            {
                bulletID = skill.m_buttleID;
            }
            if (!String.IsNullOrEmpty(skill.m_buttle_blast_effect) && skill.m_buttle_blast_effect != "Null")
            {
                explosionID = skill.m_buttle_blast_effect;
            }
            // Unlike the bolt and blast names, the speed comes straight from the entry with no
            // fallback.
            m_Bullete = (Bullete)SpawnBullet(bulletID, m_Target[0], skill.m_BulletSpeed, m_Source, Vector3.zero,0f, explosionID, false,true);
			m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);
			// Pre-queued damage is forwarded only when its first entry targets the bolt's target.
			if(m_DamageList.Count>0 && m_DamageList[0].m_Target == m_Target[0])
			{
				m_Bullete.SetDamageParm(m_DamageList[0]);
			}
			m_Showed = true;
		}
	}
}
