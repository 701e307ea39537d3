/*
 * Deals a single hit. Start plays "skill2", spawns an effect at the caster and plays a yell.
 * HitPointReach applies every recorded damage entry in full, once.
 */
using UnityEngine;
using Spine;

using DarkTonic.MasterAudio;
/**
 * 云龙拜尾
 */
 
 namespace Game
 {
 	 public class SkillMonYLBW : ISkillBase
    {
        public SkillMonYLBW()
        {

        }
        public override void Start()
        {
            base.Start();

            m_Action.PlayAnimation(3, "skill2", false);

            Vector3 position = new Vector3();
            position.x = -0.38f;
            position.y = 1.44f;
            position.z = 0f;
            m_Action.SpawnEffect("monk_yunlongbaiwei", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, false);

            m_Sound.playYell(0.8f);
        }

        public override void HitPointReach(bool isBreak)
        {
            if (m_Showed) return;

            // When no damage was recorded, each target gets a zero-damage entry so the hit
            // reactions still play.
            if (m_DamageList.Count == 0)
            {
                foreach (GameObject target in m_Target)
                {
                    DamageInfo damage = new DamageInfo(target, m_SkillId, 0, m_Sn, 0);
                    SetDamage(damage);
                }
            }

            foreach (DamageInfo damage in m_DamageList)
            {
                // Entries whose target is gone are skipped.
                if (damage.m_Target != null)
                {
                    ActorAction Act = damage.m_Target.GetComponent<ActorAction>();
                    Act.OnHitPoint(damage.m_Damage, damage.m_Flag, m_SkillId, m_Sn, m_Sound.weaponType);
                }
            }

            // Emptying the list and setting m_Showed make any later call return at once.
            m_DamageList.Clear();

            m_Showed = true;
        }
    }
}
