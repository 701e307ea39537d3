/*
 * Fires one bullet at the first target when the hit point is reached, and hands the damage to that
 * bullet instead of applying it directly. Entries already in m_DamageList are passed on at spawn
 * time. Damage that arrives through SetDamage after the bullet exists is forwarded to it at once.
 */
using UnityEngine;
using Spine;

using DarkTonic.MasterAudio;


 namespace Game
 {
 	 public class SkillMonThunderKnuckleBullet : ISkillBase
    {
        public SkillMonThunderKnuckleBullet()
        {

        }

        private Bullete m_Bullete;

        public override void SetDamage(DamageInfo damage)
        {
            base.SetDamage(damage);
            // Before the hit point there is no bullet, so damage is only stored by the base.
            if (m_Bullete)
            {
                m_Bullete.SetDamageParm(damage);
            }
        }

        public override void Start()
        {
            base.Start();

            m_Action.PlayAnimation(3, "skill1", false);

            MasterAudio.PlaySound("Mon_Skill", 1.0f, null, 0f, "Mon_FnegBaoBenXi", false, false);
        }

        public override void HitPointReach(bool isBreak)
        {
            if (m_Showed) return;
            Skill skill = skillmgr.GetSkill(m_SkillId);
            
           // Speed 5.5 toward m_Target[0], launched from m_Source.
           m_Bullete = SpawnBullet("monk_benleiquan_bullet", m_Target[0], 5.5f, m_Source, Vector3.zero,0f, "monk_benleiquan", false, true, false);            

            m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);

            foreach (DamageInfo damage in m_DamageList)
            {
                if (damage.m_Target != null)
                {
                    // Each entry with a live target is passed to the same bullet in turn.
                    m_Bullete.SetDamageParm(damage);
                }
            }

            m_Showed = true;

        }
    }
}
