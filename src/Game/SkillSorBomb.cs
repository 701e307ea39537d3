/*
 * Deals a delayed blast. Start plays "skill1" with a sound and records the time. HitPointReach
 * shows a first effect on the first damaged target. Update, 1.5 seconds after Start, calls
 * CastDamage to show a second effect and apply every recorded entry, then returns true. The damage
 * is therefore tied to the timer rather than to the hit point.
 */
using UnityEngine;
using Spine;


using DarkTonic.MasterAudio;
/**
 * 爆弹
 */
 
 namespace Game
 {

    public class SkillSorBomb : ISkillBase
    {
        public SkillSorBomb()
        {

        }
        /// <summary>
        /// Time Start ran; Update measures the 1.5-second delay from it.
        /// </summary>
        float m_StartTime;
        public override void Start()
        {
            base.Start();

            m_Action.PlayAnimation(3, "skill1", false);

            MasterAudio.PlaySound("Sor_Skill", 1.0f, null, 0f, "Sor_MiFaGuangQiu", false, false);

            m_StartTime = Time.time;
        }

        public override void HitPointReach(bool isBreak)
        {
            if (m_Showed) return;
            // Zero-damage entries are made for each target when none were recorded, so the effect
            // has somewhere to appear.
            if (m_DamageList.Count == 0)
            {
                foreach (GameObject target in m_Target)
                {
                    DamageInfo damage = new DamageInfo(target, m_SkillId, 0, m_Sn, 0);
                    SetDamage(damage);
                }
            }

            // With no damage and no targets the list is empty here, and nothing is shown.
            DamageInfo targetDamage = m_DamageList.Count > 0 ? m_DamageList[0] : null;
            if (targetDamage != null && targetDamage.m_Target != null)
            {
                ActorAction Act = targetDamage.m_Target.GetComponent<ActorAction>();
                Act.SpawnEffect("sorceress_junenghongji_01", Act.m_HitPosition.transform.localPosition, m_Move.m_eDirection == ActorMove.Direction.Right, true);
            }

            m_Showed = true;
        }

        public void CastDamage()
        {
            // Update calls CastDamage whether or not HitPointReach ran first, so the same fallback
            // is repeated here.
            if (m_DamageList.Count == 0)
            {
                foreach (GameObject target in m_Target)
                {
                    DamageInfo damage = new DamageInfo(target, m_SkillId, 0, m_Sn, 0);
                    SetDamage(damage);
                }
            }
            DamageInfo targetDamage = m_DamageList.Count > 0 ? m_DamageList[0] : null;
            if ( targetDamage != null && targetDamage.m_Target != null)
            {
                ActorAction Act = targetDamage.m_Target.GetComponent<ActorAction>();
                Act.SpawnEffect("sorceress_junenghongji_02", Act.m_HitPosition.transform.localPosition, m_Move.m_eDirection == ActorMove.Direction.Right, true);
            }

            // Every entry with a live target takes its full damage and flag.
            foreach (DamageInfo damage in m_DamageList)
            {
                if (damage.m_Target != null)
                {
                    ActorAction Act = damage.m_Target.GetComponent<ActorAction>();
                    Act.OnHitPoint(damage.m_Damage, damage.m_Flag, m_SkillId, m_Sn, m_Sound.weaponType);
                }
            }

            m_DamageList.Clear();
        }

        public override bool Update()
        {
            // On the first update 1.5 seconds after Start, the damage is dealt and true is
            // returned on the same frame.
            if ((Time.time - m_StartTime) >= 1.5f)
            {
                CastDamage();
                return true;
            }
            return false;
        }

    }
}
