/*
 * Runs a channelled beam that spreads one damage amount over ticks 0.25 seconds apart. Start plays
 * a looping "skill3" clip bounded at 0.53 and 0.93 and sets a two-second limit. HitPointReach
 * picks the target, spawns the beam, cast and hit effects, and splits the damage into eighths.
 * Update re-aims and stretches the beam each frame and applies a tick when one is due. CastingOver
 * destroys the effects, clears track 3 and applies any damage still left in one hit.
 */
using UnityEngine;
using Spine;


/**
 * 冰霜射线
 */

namespace Game
{
	public class SkillSorBSSX : ISkillBase
	{
		private GameObject m_ParticleCast;
		private GameObject m_ParticleHit;
		/// <summary>
		/// Beam effect, turned toward the target's hit point and stretched along z on every Update.
		/// </summary>
		private GameObject m_ParticleLaser;
        private GameObject m_TargetMe;
		private float m_STime;
		/// <summary>
		/// Damage not yet applied. It drops by m_DamageEach on each tick.
		/// </summary>
		private int m_DamageTotal;
		/// <summary>
		/// An eighth of the total, rounded down.
		/// </summary>
		private int m_DamageEach;
        private int m_Flag;
		public SkillSorBSSX()
		{
	
		}

        public override void Start()
        {
			m_EndTime = Time.time + 2.0f;
			
			TrackEntry entry = m_Action.PlayAnimation(3, "skill3", true);
			entry.StartTime = 0.53f;
			entry.Time = 0f;
            entry.StopTime = 0.93f;

            m_Sound.playYell(0.5f);
        }

		public override void CastingOver()
        {
			GameObject.Destroy(m_ParticleLaser);
			GameObject.Destroy(m_ParticleCast);
			GameObject.Destroy(m_ParticleHit);

            m_Action.ClearTrack(3);
			
			// A positive remainder when the cast ends is applied to the target in one hit with the
			// full flag.
			if (m_DamageTotal > 0 && m_TargetMe != null)
			{
                ActorAction Act = m_TargetMe.GetComponent<ActorAction>();
                Act.OnHitPoint(m_DamageTotal, m_Flag, m_SkillId, m_Sn, m_Sound.weaponType);
            }
        }

        public virtual bool CanNewSkillCanStart(int skillId)
        {
            return false;
        }

        public override bool Update()
        {
			if (m_Showed && m_TargetMe != null)
			{
                ActorAction Act = m_TargetMe.GetComponent<ActorAction>();

                if (m_ParticleLaser != null)
                {
                    m_ParticleLaser.transform.LookAt(Act.m_HitPosition.transform);

                    float len = (Act.m_HitPosition.transform.position - m_Action.m_CastPiont[0].transform.position).magnitude;
                    // Scale z is the cast-to-hit distance divided by 0.45. For example, 1.8 units
                    // apart gives a z scale of 4.
                    m_ParticleLaser.transform.localScale = new Vector3(1f, 4f, len / 0.45f);
                }
			
                if (Time.time >= m_STime + 0.25)
                {
					int damage;
					int flag;
					// With 100 damage, m_DamageEach is 12. Ticks deal 12 while more than 12
					// remain, so eight ticks leave 4. A ninth tick then deals the 4 with the full
					// flag. Bit value 8 is cleared on the ticks before it.
					if (m_DamageTotal > m_DamageEach)
					{
						damage = m_DamageEach;
						flag = m_Flag & ~8;
					}
					else
					{
						damage = m_DamageTotal;
						flag = m_Flag;
					}

                    Act.OnHitPoint(damage, flag, m_SkillId, m_Sn, m_Sound.weaponType);
                    m_DamageTotal -= m_DamageEach;
                    m_STime = Time.time;
                }

			}

            // The two-second limit set in Start ends the skill whether or not damage remains.
            if (Time.time >= m_EndTime)
            {
                GameLog(DEBUG_LOG_MODULE.UNKNOWN, "[" + Time.time + "]!!!!!!skill end by time out " + m_SkillId);
                return true;
            }
			

			return false;
		}
		
		public override void HitPointReach(bool isBreak)
        {
            if (m_Showed) return;

            GameObject target;
            int flag;
            int damageV;
            if (m_DamageList.Count == 0)
            {
                // With nothing recorded, m_Target[0] is used with zero damage and flag 0.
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
				m_TargetMe = target;
				
				// The beam is spawned at the first cast point, converted into the caster's local
				// space.
				m_ParticleLaser = m_Action.SpawnEffect("sorceress_bingshuangshexian_01",m_Action.GetLocalPosition(m_Action.m_CastPiont[0].transform.position), m_Move.m_eDirection == ActorMove.Direction.Right, true);
                m_ParticleCast = m_Action.SpawnEffectFollowCarrier("sorceress_bingshuangshexian_02", m_Action.m_CastPiont[0], m_Move.m_eDirection == ActorMove.Direction.Right);


                ActorAction Act = m_TargetMe.GetComponent<ActorAction>();
				m_ParticleHit = Act.SpawnEffect("sorceress_bingshuangshexian_02", Act.m_HitPosition.transform.localPosition, m_Move.m_eDirection == ActorMove.Direction.Right, true);
            }

            // The first tick comes 0.25 seconds after the hit point.
            m_STime = Time.time;
			m_DamageTotal = damageV;
			// Below 8 damage m_DamageEach is 0, so ticks deal nothing and the whole amount is left
			// for CastingOver.
			m_DamageEach = damageV /8;
            m_Flag = flag;

			m_DamageList.Clear();
            m_Showed = true;
        }
	}

}
