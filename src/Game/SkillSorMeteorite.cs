/*
 * A meteor skill whose damage runs on a timer rather than on the hit event. Start plays the
 * animation, sound and cast effect, and notes the start time. The hit_point event shows the
 * falling meteor over the first record's target. Update applies all records 1.4 seconds after
 * Start and reports the skill finished 5 seconds after Start, replacing the base deadline check.
 * The isBehit flag makes the damage apply once.
 */
using UnityEngine;

namespace Game
{
    public class SkillSorMeteorite : ISkillBase
    {
        /// <summary>
        /// Set once in Start and never reset, so both Update thresholds count from the cast.
        /// </summary>
        float m_StartTime;
        bool m_isBehit;

        public SkillSorMeteorite()
        {
        }

        public override void Start()
        {
            base.Start();

            // ==========================
            // 播攻击动画
            // ==========================
            string animName = "skill";
            // The animation name is "skill" plus the table's action id, with "skill1" used when
            // the skill is not found.
            Skill skill = Game.skillmgr.GetSkill(m_SkillId);
            if (skill != null)
                animName += skill.m_actionID;
            else
                animName += "1";
			m_Action.PlayAnimation(ActorAction.LAYER.SKILL, animName, false);

			DarkTonic.MasterAudio.MasterAudio.PlaySound("Sor_Skill", 1.0f, null, 0, "Sor_YunShiShu");

            // ==========================
            // 开始对打击者加法阵特效
            // ==========================
            m_Action.SpawnEffectFollowCarrier("sorceress_duotoushe_01", m_Action.m_CastPiont[0], m_Move.m_eDirection == ActorMove.Direction.Right);


            m_StartTime = Time.time;
        }

        /// <summary>
        /// With a start at 10, damage is applied on the first Update at or after 11.4, and true is
        /// returned from 15 on; the base deadline and end flag are not consulted.
        /// </summary>
        public override bool Update()
        {
            if (!m_isBehit)
            {
                if (Time.time - m_StartTime >= 1.4f)
                {
                    HitPointReach(false);
                }
            }
            else
            {
                if (Time.time - m_StartTime >= 5.0f)
                {
                    return true;
                }
            }

            return false;
        }

        public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
        {
            if (e.Data.Name == "hit_point")
            {
                // Only the visual is tied to the animation; damage timing comes from Update.
                CastingAnimationOver();
            }
            else if (e.Data.Name == "hit_end")
            {
                m_IsEnd = false;
                m_State = SkillState.DELAY;
            }
        }

        private void CastingAnimationOver()
        {
            if (m_Showed)
                return;

            // With no records, placeholders are made for each target. With no targets either, no
            // meteor is shown.
            if (m_DamageList.Count == 0)
            {
                foreach (GameObject goTarget in m_Target)
                {
                    DamageInfo damage = new DamageInfo(goTarget, m_SkillId, 0, m_Sn, 0);

                    SetDamage(damage);
                }
            }

            // Only the first record's target gets the meteor effect, even when there are several
            // targets.
            DamageInfo damageTemp = m_DamageList.Count > 0 ? m_DamageList[0] : null;
            if (damageTemp != null && damageTemp.m_Target != null)
            {
                ActorAction actorAction = damageTemp.m_Target.GetComponent<ActorAction>();
                Vector3 target_point = actorAction.gameObject.transform.position;
                GameObject particle = SpawnEffect("DBL_yunshishu_01", target_point, m_Source);
            }

            m_Showed = true;
        }

        /// <summary>
        /// isBreak is ignored, so Stop applies pending damage just as the timer does; the m_isBehit
        /// guard makes whichever comes first the only delivery.
        /// </summary>
        public override void HitPointReach(bool isBreak)
		{
            if (m_isBehit)
                return;

            foreach (DamageInfo damage in m_DamageList)
            {
                if (damage.m_Target != null)
                {
                    ActorAction sba = damage.m_Target.GetComponent<ActorAction>();
                    sba.OnHitPoint(damage.m_Damage,
                                   damage.m_Flag,
                                   m_SkillId,
                                   m_Sn,
                                   m_Sound.weaponType);
                    // The impact effect is placed at each hit target's own hit position.
                    sba.SpawnEffect("DBL_yunshishu_02", sba.m_HitPosition.transform.localPosition, m_Move.m_eDirection == ActorMove.Direction.Right, true);
                }
            }

            m_DamageList.Clear();

            m_isBehit = true;
        }
    }
}
