/*
 * Start plays "skill1" and a yell. HitPointReach spawns one bullet at m_Target[0] at speed 2.5
 * from m_Source, registers it with the battleground and passes it every recorded entry. Later
 * SetDamage calls forward the new damage to that bullet.
 */
using UnityEngine;
using Spine;


 
 namespace Game
 {
 	 public class SkillSorET : ISkillBase
    {
        public SkillSorET()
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

            m_Sound.playYell(0.2f);
        }

        public override void HitPointReach(bool isBreak)
        {
            if (m_Showed) return;
            Skill skill = skillmgr.GetSkill(m_SkillId);

            m_Bullete = SpawnBullet("sorceress_nengliangxuanfeng_01", m_Target[0], 2.5f, m_Source, Vector3.zero,0f, null, true, false, false);

            m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);

            // Only entries with a live target reach the bullet.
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
