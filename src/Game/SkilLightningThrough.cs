/*
 * A skill that plays "skill" and then fires one bullet at the first target on the first hit point.
 * The bullet name and blast effect come from the skill table. Damage records reach the bullet
 * whether they arrive before or after launch.
 */
using UnityEngine;

namespace Game
{
    public class SkilLightningThrough : ISkillBase
    {
        public SkilLightningThrough()
        {
        }

		private Bullete m_Bullete;
		
		/// <summary>
		/// Once the bullet exists, each later record goes straight to it as well as into the list.
		/// </summary>
		public override void SetDamage(DamageInfo damage)
		{
			base.SetDamage(damage);
			
			if (m_Bullete)
			{
				m_Bullete.SetDamageParm(damage);
			}
		}
		
		public override void Start()
		{
			base.Start();
			
			m_Action.PlayAnimation(ActorAction.LAYER.SKILL, "skill", false);
		}
		
		public override void HitPointReach(bool isBreak)
		{
			if (m_Showed)
				return;

			Skill skill = Game.skillmgr.GetSkill(m_SkillId);

            string bulletName = "lightning_ball_blue";
            string blastEffect = null;

            // An empty value or the literal text "Null" keeps the default bullet and no blast
            // effect.
            if (!string.IsNullOrEmpty(skill.m_buttleID) && skill.m_buttleID != "Null")
                bulletName = skill.m_buttleID;
            if (!string.IsNullOrEmpty(skill.m_buttle_blast_effect) && skill.m_buttle_blast_effect != "Null")
                blastEffect = skill.m_buttle_blast_effect;

			m_Bullete = SpawnBullet(bulletName, 
			                        m_Target[0],
                                    skill.m_BulletSpeed,
			                        m_Source,
			                        Vector3.zero,
			                        0.0f,
			                        blastEffect, 
			                        false, 
			                        true);

			m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);

			// Records set before launch are attached here; later ones arrive through
			// SetDamage.
			for (int i = 0; i < m_DamageList.Count; ++i)
			{
				m_Bullete.SetDamageParm(m_DamageList[i]);
			}

			m_Showed = true;
		}
    }
}
