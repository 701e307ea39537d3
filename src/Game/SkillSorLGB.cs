/*
 * Runs a beam that deals its damage in three equal ticks 0.25 seconds apart. Start plays a looping
 * slice of "skill3" with a sound and sets a two-second limit. HitPointReach spawns beam, cast and
 * hit effects toward the first damage entry's target. Update re-aims and stretches the beam each
 * frame and applies a third of every entry's damage per tick. It ends after the third tick, when
 * the target disappears, or at the time limit. CastingOver destroys the three effects and clears
 * track 3.
 */
using UnityEngine;
using Spine;


using DarkTonic.MasterAudio;
 
 namespace Game
 {
	public class SkillSorLGB : ISkillBase
	{
		private GameObject m_ParticleCast;
		private GameObject m_ParticleHit;
		private GameObject m_ParticleLaser;
        private GameObject m_TargetMe;
		private float m_STime;

        /// <summary>
        /// Ticks dealt so far. Update ends the skill when this reaches m_AllDamageTimes.
        /// </summary>
        int m_DamageTimes = 0;
        int m_AllDamageTimes = 3;
		public SkillSorLGB()
		{
	
		}

        public override void Start()
        {
			m_EndTime = Time.time + 2.0f;
			
			TrackEntry entry = m_Action.PlayAnimation(3, "skill3", true);
			entry.StartTime = 0.53f;
			entry.Time = 0f;
            entry.StopTime = 0.93f;

            MasterAudio.PlaySound("Sor_Skill", 1.0f, null, 0f, "Sor_LieGuangBo", false, false);
        }

		public override void CastingOver()
        {
			GameObject.Destroy(m_ParticleLaser);
			GameObject.Destroy(m_ParticleCast);
			GameObject.Destroy(m_ParticleHit);

            m_Action.ClearTrack(3); 
        }

		public virtual bool CanNewSkillCanStart(int skillId)
        {
            return false;
        }

        public override bool Update()
        {
			if (m_Showed)
			{
                // A lost target ends the skill at once, with the effects removed by CastingOver.
                if (m_TargetMe == null)
                {
                    CastingOver();
                    return true;
                }
                ActorAction Act = m_TargetMe.GetComponent<ActorAction>();

                    m_ParticleLaser.transform.LookAt(Act.m_HitPosition.transform);

                    float len = (Act.m_HitPosition.transform.position - m_Action.m_CastPiont[0].transform.position).magnitude;
                    // Scale z is the cast-to-hit distance over 0.45. For example, 0.9 units apart
                    // gives 2.
                    m_ParticleLaser.transform.localScale = new Vector3(1f, 4f, len / 0.45f);

			
                if (Time.time >= m_STime + 0.25)
                {
                    m_DamageTimes++;
                    foreach (DamageInfo damage in m_DamageList)
                    {
                        if (damage.m_Target != null)
                        {
                            int flag = damage.m_Flag;
                            // Only the final tick keeps bit value 8 of the flag.
                            if (m_DamageTimes != m_AllDamageTimes)
                            {
                                flag = damage.m_Flag & ~8;
                            }
                            ActorAction DamageTargetAct = damage.m_Target.GetComponent<ActorAction>();
                            // Each entry's own target is hit, not only the beamed one. Integer
                            // division per tick: 100 gives 33 three times, 99 in all.
                            DamageTargetAct.OnHitPoint(damage.m_Damage / m_AllDamageTimes, flag, m_SkillId, m_Sn, m_Sound.weaponType);
                        }
                    }
                    m_STime = Time.time;

                    if (m_DamageTimes == m_AllDamageTimes)
                    {
                        m_DamageList.Clear();
                        return true;
                    }
                }
			}

            // Reached when fewer than three ticks ran within two seconds of Start, or no hit point
            // came.
            if (Time.time >= m_EndTime)
            {
                m_DamageList.Clear();
                return true;
            }
			

			return false;
		}
		
		public override void HitPointReach(bool isBreak)
        {
            if (m_Showed) return;
			if (m_DamageList.Count == 0)
            {
                foreach (GameObject target in m_Target)
                {
                    DamageInfo damage = new DamageInfo(target, m_SkillId, 0, m_Sn, 0);
                    SetDamage(damage);
                }
            }

            // Needs a non-empty list, which the fallback above ensures only when m_Target has
            // entries.
            GameObject target1 = m_DamageList[0].m_Target;
            if (target1 != null)
            {
				m_TargetMe = target1;
                ActorAction Act = m_TargetMe.GetComponent<ActorAction>();

                m_ParticleLaser = m_Action.SpawnEffect("sorceress_lieguangbo_01", m_Action.GetLocalPosition(m_Action.m_CastPiont[0].transform.position), m_Move.m_eDirection == ActorMove.Direction.Right, true);

                float len = (Act.m_HitPosition.transform.position - m_Action.m_CastPiont[0].transform.position).magnitude;
                m_ParticleLaser.transform.localScale = new Vector3(1f, 4f, len / 0.45f);

                m_ParticleCast = m_Action.SpawnEffectFollowCarrier("sorceress_lieguangbo_02", m_Action.m_CastPiont[0], m_Move.m_eDirection == ActorMove.Direction.Right);

				m_ParticleHit = Act.SpawnEffect("sorceress_lieguangbo_03", Act.m_HitPosition.transform.localPosition, m_Move.m_eDirection == ActorMove.Direction.Right, true);
            }

            // The first tick comes 0.25 seconds after the hit point, so the three ticks land at
            // about 0.25, 0.5 and 0.75 seconds.
            m_STime = Time.time;
            m_Showed = true;
        }
	}
 }
