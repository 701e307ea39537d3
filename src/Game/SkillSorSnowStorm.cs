/*
 * A blizzard that hits all record targets three times, half a second apart. The hit_point event
 * makes a record per target if none exist and spawns the storm beside the caster. Update drives
 * the ticks from the time Start set, and reports the skill finished after the third tick. The base
 * deadline and end flag are not used.
 */
using UnityEngine;

namespace Game
{
    public class SkillSorSnowStorm : ISkillBase
    {
        float m_StartTime;
        /// <summary>
        /// Counts the next tick, starting at 1; values 1 to 3 still have a tick to run.
        /// </summary>
        int m_showTimes = 1;

        public SkillSorSnowStorm()
        {
        }

        public override void Start()
        {
            base.Start();

            // ==========================
            // ²¥¹¥»÷¶¯»­
            // ==========================
			m_Action.PlayAnimation(ActorAction.LAYER.SKILL, "skill2", false);

			DarkTonic.MasterAudio.MasterAudio.PlaySound("Sor_Skill", 1.0f, null, 0, "Sor_BaoFengXue");

            // ==========================
            // ¿ªÊ¼¶Ô´ò»÷Õß¼Ó·¨ÕóÌØÐ§
            // ==========================
            m_Action.SpawnEffectFollowCarrier("DBL_baofengxue_01", m_Action.m_CastPiont[0], m_Move.m_eDirection == ActorMove.Direction.Right);

            m_StartTime = Time.time;
        }

        /// <summary>
        /// With Start at 10, ticks fall on the first frames at or after 10.5, 11.0 and 11.5;
        /// m_showTimes is then 4 and the next call returns true.
        /// </summary>
        public override bool Update()
        {
			if (m_showTimes <= 3)
			{
				if (Time.time - m_StartTime >= 0.5f)
				{
					HitPointReach(false);
				}

				return false;
			}

			return true;
        }

        public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
        {
            if (e.Data.Name == "hit_point")
            {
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
			if (m_DamageList.Count == 0)
			{
				foreach (GameObject goTarget in m_Target)
				{
					DamageInfo damage = new DamageInfo(goTarget, m_SkillId, 0, m_Sn, 0);

					SetDamage(damage);
				}
			}

			DamageInfo damageTemp = m_DamageList[0];
			if (damageTemp != null && damageTemp.m_Target != null)
			{
				// The storm is placed 1.5 units in front of the caster on the side it faces, at a
				// fixed world height of 0.35.
				Vector3 target_point = m_Action.gameObject.transform.position;
				if (m_Move.m_eDirection == ActorMove.Direction.Right)
				{
					target_point.x = target_point.x + 1.5f;
				}
				else 
				{
					target_point.x = target_point.x - 1.5f;
				}

				target_point.y = 0.35f;
				GameObject particle = SpawnEffect("DBL_baofengxue_02", target_point, m_Source);
			}
        }

		/// <summary>
		/// The records are kept between ticks, so each tick uses them all again; integer division
		/// makes damage 100 deal 33 per tick, 99 in total.
		/// </summary>
		public override void HitPointReach(bool isBreak)
		{
			foreach (DamageInfo damage in m_DamageList)
			{
				if (damage.m_Target != null)
				{
					ActorAction sba = damage.m_Target.GetComponent<ActorAction>();
					sba.OnHitPoint(damage.m_Damage / 3,
					               damage.m_Flag,
					               m_SkillId,
					               m_Sn,
					               m_Sound.weaponType);
				}
			}

            // Resetting the start time makes the next tick wait another 0.5 seconds from this one.
            m_StartTime = Time.time;
			m_showTimes++;
		}
    }
}
