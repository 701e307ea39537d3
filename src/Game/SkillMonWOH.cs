/*
 * Deals a three-hit strike driven by Spine animation events. Start plays "skill2", plays a sound
 * and allows two seconds. The "hit_point" event spawns the effect and sets m_Showed. After that,
 * Update calls HitPointReach every 0.2 seconds until three hits have landed, each dealing a third
 * of the first damage entry. Update returns true after the third hit, or after the two seconds if
 * no hit point came.
 */
using UnityEngine;
using Spine;

using DarkTonic.MasterAudio;
/**
 * 白烈拳
 */

namespace Game
{
    public class SkillMonWOH : ISkillBase
    {
        public SkillMonWOH()
        {

        }
        /// <summary>
        /// Time of the latest hit. It starts at zero, so the first check in Update passes as soon
        /// as Time.time is at least 0.2.
        /// </summary>
        float m_StartTime;

        /// <summary>
        /// One-based number of the next hit. Update stops hitting once it exceeds m_allShowTimes.
        /// </summary>
        int m_showTimes = 1;
        int m_allShowTimes = 3;
        public override void Start()
        {
            base.Start();

            m_Action.PlayAnimation(3, "skill2", false);

            MasterAudio.PlaySound("Mon_Skill", 1.0f, null, 0f, "Mon_BaiLieQuan", false, false);
            // Time limit used by Update when the hit_point event never arrives.
            m_EndTime = Time.time + 2.0f;
        }

        public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
        {
            if (e.Data.Name == "hit_point")
            {
                if (!m_Showed)
                {
                    CastingAnimationOver();
                }
            }
            else if (e.Data.Name == "hit_end")
            {
                m_IsEnd = false;
                m_State = SkillState.DELAY;
            }
        }

        private void CastingAnimationOver()
        {
            // With no damage recorded, each target gets a zero-damage entry so the hits still
            // play.
            if (m_DamageList.Count == 0)
            {
                foreach (GameObject target in m_Target)
                {
                    DamageInfo damage = new DamageInfo(target, m_SkillId, 0, m_Sn, 0);
                    SetDamage(damage);
                }
            }

            Vector3 location = Vector3.zero;
            // The effect is placed at local offset (1.7, 0.8).
            location.x = 1.7f;
            location.y = 0.8f;
            m_Action.SpawnEffect("monk_bailiequan", location, m_Move.m_eDirection == ActorMove.Direction.Right, false);
            m_Showed = true;
        }



        public override bool Update()
        {
            if (m_Showed)
            {
                if (m_showTimes <= m_allShowTimes)
                {
                    // Hits fall 0.2 seconds apart: the first on the update after the hit point,
                    // then two more 0.2 s and 0.4 s later.
                    if (Time.time - m_StartTime >= 0.2f)
                    {
                        HitPointReach(false);
                    }
                    return false;
                }
                else
                {
                    // After the third hit m_showTimes is 4, so the list is emptied and true is
                    // returned.
                    m_DamageList.Clear();
                    return true;
                }
            }
            else if (Time.time >= m_EndTime)
            {
                m_DamageList.Clear();
                return true;
            }
            return false;
        }

        public override void HitPointReach(bool isBreak)
        {
            GameObject target;
            int flag;
            int damageV;
            if (m_DamageList.Count == 0)
            {
                // With nothing recorded, m_Target[0] is hit with zero damage and flag 0.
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

            if (target != null)
            {
                ActorAction Act = target.GetComponent<ActorAction>();
                // Bit value 8 is cleared on hits 1 and 2 and kept only on hit 3.
                if (m_showTimes != m_allShowTimes)
                {
                    flag = flag & ~8;
                }
                // The same first entry is reused for each hit. Integer division: 100 damage gives
                // 33 per hit, 99 in total.
                Act.OnHitPoint(damageV/m_allShowTimes, flag, m_SkillId, m_Sn, m_Sound.weaponType);
            }

            m_showTimes++;
            m_StartTime = Time.time;
        }
    }

}
