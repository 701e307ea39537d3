/*
 * Strikes a single target once at the hit point and then spawns a hit effect. It uses the first
 * damage entry's target, value and flag, or m_Target[0] with zero damage when nothing was
 * recorded. Any further entries are discarded when the list is cleared, and CastingOver is
 * overridden as empty.
 */
using UnityEngine;
using Spine;

 
 namespace Game
 {
 	 public class SkillSorElectrocute : ISkillBase
    {
        public SkillSorElectrocute()
        {

        }

        public override void Start()
        {
            base.Start();
            m_Action.PlayAnimation(3, "skill3", false);
            m_Sound.playYell(0.5f);
        }

        public override void HitPointReach(bool isBreak)
        {
            if (m_Showed) return;
            GameObject target;
            int flag;
            int damageV;
            if (m_DamageList.Count == 0)
            {
                target = m_Target[0];
                flag = 0;
                damageV = 0;
            }
            else
            {
                DamageInfo damage = m_DamageList[0];
                target = damage.m_Target;
                flag = damage.m_Flag;
                damageV = damage.m_Damage;
            }

            // A missing target skips the hit, but the skill is still marked shown.
            if (target != null)
            {
                ActorAction Act = target.GetComponent<ActorAction>();
                Act.OnHitPoint(damageV, flag, m_SkillId, m_Sn, m_Sound.weaponType);

                Act.SpawnEffect("Electronic", Act.m_HitPosition.transform.localPosition, m_Move.m_eDirection == ActorMove.Direction.Right, true);
            }
            m_DamageList.Clear();
            m_Showed = true;
        }

        public override void CastingOver()
        {
            
        }

    }
}
