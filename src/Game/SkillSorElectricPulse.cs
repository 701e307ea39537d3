/*
 * Applies each target's recorded damage at the hit point and spawns a hit effect per application.
 * Start plays "skill3" and a yell, and CastingOver is overridden to do nothing.
 */
using UnityEngine;
using Spine;


/**
 * 电击脉冲
 */
 
namespace Game
{
    public class SkillSorElectricPulse : ISkillBase
    {
        public SkillSorElectricPulse()
        {

        }

        public override void Start()
        {
            base.Start();
            m_Action.PlayAnimation(3, "skill3", false);
            m_Sound.playYell(0.2f);


        }

        public override void HitPointReach(bool isBreak)
        {
            if (m_Showed) return;
          
            Skill skill = skillmgr.GetSkill(m_SkillId);
            // Nested loop: a target with two entries is hit twice. A target with none is not hit
            // at all, since no zero-damage fallback is made here.
            foreach (GameObject target in m_Target)
            {
                foreach (DamageInfo damage in m_DamageList)
                {
                    if (damage.m_Target == target)
                    {
                        ActorAction Act = target.GetComponent<ActorAction>();
                        Act.OnHitPoint(damage.m_Damage, damage.m_Flag, m_SkillId, m_Sn, m_Sound.weaponType);

                        Act.SpawnEffect("Electronic", Act.m_HitPosition.transform.localPosition, m_Move.m_eDirection == ActorMove.Direction.Right, true);
                    }
                }
            }

            m_Showed = true;
        }

        public override void CastingOver()
        {
         
        }
    }

}
