/*
 * Defines the shared life cycle for battle skills and the hit record they deliver. A caller runs
 * Setup, then Start, then polls Update until it returns true. Setup caches the caster's action,
 * move and sound components. Start sets the deadline and turns the caster toward the first target.
 * Spine "hit_point" events reach HitPointReach(false), and "hit_end" raises the end flag that
 * Update checks. Stop also reaches HitPointReach, but with isBreak true. Damage records build up
 * in m_DamageList through SetDamage, and subclasses deliver them or hand them to bullets made by
 * SpawnBullet.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// One damage result for one target; m_Set starts false and is raised by a consumer once the
    /// record has been attached, so it is not handed out twice.
    /// </summary>
    public class DamageInfo
    {
        public GameObject m_Target;
        public int m_Damage;
        public int m_SkillId;
        public int m_Sn;
        public int m_Flag;
        public bool m_Set;

        public DamageInfo(GameObject Target, int Damage, int SkillId, int Sn, int Flag = 0)
        {
            m_Target = Target;
            m_Damage = Damage;
            m_SkillId = SkillId;
            m_Sn = Sn;
            m_Flag = Flag;
            m_Set = false;
        }

        /// <summary>
        /// With the parameterless constructor private, every record has to be built with a target,
        /// damage, skill id and serial.
        /// </summary>
        private DamageInfo() {}
    }

    public class ISkillBase
    {
        public ISkillBase() { }

        public int m_SkillId;
        public int m_Sn;
        public List<int> m_TargetIndex;

        /// <summary>
        /// Filled through SetDamage, in any order relative to the hit; subclasses read it at the
        /// hit point and some clear it afterwards.
        /// </summary>
        protected List<DamageInfo> m_DamageList = new List<DamageInfo>();
        
        protected ActorAction m_Action;
        protected ActorMove m_Move;
        protected ActorSound m_Sound;
        protected List<GameObject> m_Target;
        protected GameObject m_Source;
        /// <summary>
        /// Subclasses raise this after their hit work so that repeated hit events, or Stop after
        /// the hit, do not run it again.
        /// </summary>
        protected bool m_Showed;
        /// <summary>
        /// Stays zero until Start runs, so Update reports the skill finished at once if it is
        /// polled before Start.
        /// </summary>
        protected float m_EndTime;
        protected float m_Duration = 3.0f;
        protected bool m_IsEnd = false;
        protected bool m_IsHome = true;
        
        public SkillState m_State;

        /// <summary>
        /// Setup must run before Start, which reads m_Target and m_Move; the Targets list is kept
        /// by reference, so later changes to it are seen here.
        /// </summary>
        public virtual void Setup(GameObject Source, List<GameObject> Targets, int SkillId, int Sn, bool IsHome, List<int> TargetIndex, float duration = 3.0f)
        {
            m_Action = Source.GetComponent<ActorAction>();
            m_Move = Source.GetComponent<ActorMove>();
            m_Sound = Source.GetComponent<ActorSound>();
            m_Source = Source;
            m_SkillId = SkillId;
            m_Sn = Sn;
            m_Duration = duration;
            m_Target = Targets;
            m_IsHome = IsHome;
            m_State = SkillState.CASTING;
            m_TargetIndex = TargetIndex;
        }

        /// <summary>
        /// Each index gets a ", " prefix, so [2, 5] becomes ", 2, 5" and an empty list gives an
        /// empty string.
        /// </summary>
        public string GetTargetIndexListString()
        {
            string str = string.Empty;

            foreach (int idx in m_TargetIndex)
            {
                str += ", " + idx;
            }

            return str;
        }

        public virtual void SetDamage(DamageInfo damage)
        {
            m_DamageList.Add(damage);
        }

        /// <summary>
        /// Returns true when the skill is finished; the deadline is tested first, so if both
        /// conditions hold the time-out message is the one logged.
        /// </summary>
        public virtual bool Update()
        {
            if (Time.time >= m_EndTime)
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "[" + Time.time + "]!!!!!!skill end by time out " + m_SkillId);

                return true;
            }

            if (m_IsEnd)
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "[" + Time.time + "#####skill end by isEnd " + m_SkillId);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Stopping goes through HitPointReach with isBreak true; each subclass decides whether to
        /// deliver pending damage or ignore the break.
        /// </summary>
        public virtual void Stop()
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.DAMAGE_N_DIE, "skill stoped, skill id: " + m_SkillId);

            HitPointReach(true);
        }

        public virtual void End()
        {
            m_IsEnd = true;
        }
		
        public virtual void ClearBehitParticle()
        {}

        public virtual void CastingOver()
        {
            m_Action.ResetSkeletonPos();
        }

        public virtual bool CanStart() { return true; }

        public virtual bool CanNewSkillCanStart(int skillId) { return true; }

        public virtual bool NewSkillWillStart(ISkillBase newSkill) { return false; }

        /// <summary>
        /// With Time.time at 10 and the default duration of 3, the deadline is 13; the caster turns
        /// only when there is at least one target.
        /// </summary>
        public virtual void Start()
        {
            m_EndTime = Time.time + m_Duration;

            if (m_Target.Count > 0)
                m_Move.FaceToTarget(m_Target[0].transform.localPosition);
        }

        public virtual void HitPointReach(bool isBreak) { }

        public virtual void NextBattle() {}

        /// <summary>
        /// Event names other than these two are ignored; "hit_end" only raises the flag, and the
        /// next Update call ends the skill.
        /// </summary>
        public virtual void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
        {
            if (e.Data.Name == "hit_point")
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.DAMAGE_N_DIE, "animation hit point reached, skill id: " + m_SkillId + " sn: " + m_Sn);
                HitPointReach(false);
            }
            else if (e.Data.Name == "hit_end")
            {
                m_IsEnd = true;

                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "skill end for animation is end, skill id: " + m_SkillId + " sn: " + m_Sn);
            }
        }

        /// <summary>
        /// Fetches the named particle and falls back to "DefaultBulletIt" after logging an error.
        /// It parents the particle beside the source and picks a start point: SourcePosition, else
        /// the first cast point, else the hit position, in the parent's local space. A
        /// SourcePosition of Vector3.zero counts as "not given".
        /// </summary>
        protected Bullete SpawnBullet(string name, 
                                      GameObject target, 
                                      float speed, 
                                      GameObject source, 
                                      Vector3 SourcePosition = default(Vector3), 
                                      float delay = 0, 
                                      string HitEffect = null,
									  bool flyfar = false, 
                                      bool lookattarget = true,
                                      bool hitzero = false)
        {
            Bullete bullet = null;

            GameObject particle = Game.staticactormgr.GetParticleByName(name);
            if (particle == null)
            {
                Game.GameLogError("skill SpawnBullet, skill id: " + m_SkillId + " name: " + name);

                particle = Game.staticactormgr.GetParticleByName("DefaultBulletIt");
            }
            
            particle.transform.parent = source.transform.parent;

            if (SourcePosition != Vector3.zero)
            {
                particle.transform.localPosition = SourcePosition;
            }
            else
            {
                ActorAction sourceAction = source.GetComponent<ActorAction>();
                if (sourceAction.m_CastPiont.Length > 0 && sourceAction.m_CastPiont[0] != null)
                    particle.transform.localPosition = source.transform.parent.InverseTransformPoint(sourceAction.m_CastPiont[0].transform.position);
                else
                    particle.transform.localPosition = source.transform.parent.InverseTransformPoint(sourceAction.m_HitPosition.transform.position);
            }

            bullet = particle.GetComponent<Bullete>();
            bullet.FlyTo(target, speed, 0, 0, delay, HitEffect, flyfar, lookattarget, hitzero);

            return bullet;
        }

        /// <summary>
        /// pos is in world space and is converted into the caster parent's local space, so the
        /// effect appears at that world point.
        /// </summary>
        protected GameObject SpawnEffect(string name, Vector3 pos, GameObject Caster)
        {
            GameObject particle = Game.staticactormgr.GetParticleByName(name);
            particle.transform.parent = Caster.transform.parent;
            particle.transform.localPosition = Caster.transform.parent.InverseTransformPoint(pos);

            return particle;
        }
    };
}
