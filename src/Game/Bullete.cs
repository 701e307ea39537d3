/*
 * Moves a projectile toward a target and applies queued damage when it arrives. A caller fills
 * m_DamageList through SetDamageParm and starts the flight with FlyTo; Update then steps the
 * object in its parent's local space each frame, detects arrival when the remaining distance is
 * tiny or its direction has reversed against the previous frame's, plays hit effects and calls
 * each target's OnHitPoint, then destroys itself at once or after a delay. In fly-far mode it aims
 * past the target and hits each queued target it passes; otherwise it homes on the target's hit
 * position.
 */
using UnityEngine;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

namespace Game
{
    public class Bullete : MonoBehaviour
    {
        //方向类型
        public enum Direction
        {
            Left,
            Right,
            Max,
        };

        [HideInInspector]
        public GameObject m_targetObject;
        public string m_HitSound;
        public string m_FlySound;

        // 播放音效的返回值
        private PlaySoundResult m_SoundResult;

        /// <summary>
        /// Facing used by SetDirection; a change flips the transform 180 degrees about y, and it
        /// also tells SpawnEffect whether the bullet faces right.
        /// </summary>
        public Direction m_Direction = Direction.Right;

        ActorAction m_targetAction;

        float m_speed;
        /// <summary>
        /// Absolute Time.time at which a finished bullet is destroyed; -1 means nothing is pending,
        /// and once it is positive Update does nothing else until that time.
        /// </summary>
        float m_DestroyDelay = -1;
        /// <summary>
        /// Normalized heading from the previous frame; a negative dot with the new direction means
        /// the bullet stepped past its target. It is zero before the first step, so the first frame
        /// can only arrive through the distance test.
        /// </summary>
        Vector3 m_vec2LastDistance;
        /// <summary>
        /// Delay in seconds copied from FlyTo; zero means destroy immediately on arrival.
        /// </summary>
        float m_DDelay = 0;
        string m_HitEffect;
        float XMiddleToTarget;
        bool m_flyfar = false;
        bool m_lookattarget = false;
        bool m_hitzero = false;

        /// <summary>
        /// Pending hits, kept to at most one entry per target object.
        /// </summary>
        public List<DamageInfo> m_DamageList = new List<DamageInfo>();

        int skillid;

        Vector3 m_targetPos = Vector3.zero;

        /// <summary>
        /// A second entry for a target already in the list is only logged, not added, yet skillid
        /// is still updated from it.
        /// </summary>
        public void SetDamageParm(DamageInfo damage)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.BULLET, "bullet set damage, skillId: " + damage.m_SkillId + " damage: " + damage.m_Damage + " flag: " + damage.m_Flag );

            bool hasTarget = false;
            foreach (DamageInfo d in m_DamageList)
            {
                if (d.m_Target == damage.m_Target)
                {
                    hasTarget = true;
                    break;
                }
            }

            if (!hasTarget)
            {
                m_DamageList.Add(damage);
            }else{
                Game.GameLog( Game.DEBUG_LOG_MODULE.BULLET , "has have target did not add now" );
            }

            skillid = damage.m_SkillId;
        }

        // Use this for initialization
        void Start()
        {

        }

        void OnDestroy()
        {
            if (m_SoundResult != null)
            {
                if ( m_SoundResult.SoundPlayed )
                {
                    m_SoundResult.ActingVariation.Stop();
                }
            }
        }

        public void FlyTo(GameObject target, float speed, int iDamage , int iFlag , float fDestroyDelay, string HitEffect , bool flyfar , bool lookattarget , bool hitzero )
        {

            // Without a target the bullet is destroyed at once and no field is set.
            if (target == null)
            {
                Game.GameLogWarning("bullet has no target " + iDamage);
                DestroyBullte();
                return;
            }

            Game.GameLog(Game.DEBUG_LOG_MODULE.BULLET , "bullet fly to target " + target.ToString() + " damage: " + iDamage + " flag: " + iFlag);

            m_speed = speed;
            m_targetObject = target;
            m_targetAction = target.GetComponent<ActorAction>();

            m_vec2LastDistance = Vector2.zero;
            m_DDelay = fDestroyDelay;
            m_HitEffect = HitEffect;
            m_flyfar = flyfar;
            m_lookattarget = lookattarget;

            if (m_flyfar)
            {
                // Fly-far converts the target's hit position into the parent's local space and
                // extends the line from the bullet through it by 5 units, e.g. a hit point 3 units
                // away gives an end point 8 units away on the same line. The target needs a parent
                // and an ActorAction.
                Vector3 target1 = m_targetObject.transform.parent.InverseTransformPoint( m_targetAction.m_HitPosition.transform.position );
                Vector3 distance = target1 - transform.localPosition;
                m_targetPos = transform.localPosition + distance.normalized * (distance.magnitude + 5);
            }else{
                // In homing mode this point only aims the initial LookAt; Update homes on the live
                // hit position instead.
                m_targetPos = m_targetObject.transform.localPosition;
            }


            if (m_lookattarget)
                transform.LookAt(m_targetPos);

            m_hitzero = hitzero;

           

            if (!string.IsNullOrEmpty(m_FlySound))
            {
                // The handle is kept so OnDestroy can stop the whistle when the bullet is
                // destroyed.
                m_SoundResult = DarkTonic.MasterAudio.MasterAudio.PlaySound( m_FlySound + "_whistle" );
            }
        }

        // Update is called once per frame
        public void Update()
        {
            // After arrival has scheduled a delayed destroy, the bullet no longer moves or hits
            // and only waits for the deadline.
            if (m_DestroyDelay > 0)
            {
                if (Time.time > m_DestroyDelay)
                {
                    DestroyBullte();
                    return;
                }
                else
                {
                    return; 
                }
            }
            if( m_targetObject != null )
            {
                Vector3 CurPos = transform.localPosition;

                Vector3 target = CurPos;

                Vector3 distance = new Vector3();

                bool bDestructor = false;

                if( m_flyfar )
                {
                    // The end point is fixed at FlyTo time, while each queued target is checked
                    // separately against the bullet's current position.
                    target = m_targetPos;

                    distance = target - CurPos;

                    List<DamageInfo> DList = new List<DamageInfo>();
                    foreach( DamageInfo d in m_DamageList )
                    {
                        if( d.m_Target != null )
                        {
                            Vector3 te = d.m_Target.transform.parent.InverseTransformPoint(d.m_Target.GetComponent<ActorAction>().m_HitPosition.transform.position );

                            Vector3 dis = te - CurPos;

                            // A target counts as passed when it is within 0.05 units or lies
                            // behind the last step's heading; only x and y enter the dot product
                            // because of the Vector2 conversion.
                            if( dis.magnitude <= 0.05 ||  (Vector2.Dot(dis , m_vec2LastDistance)) < 0)
                            {
                                
                                EffectDamageInfo( d );
                                HitPointDamageInfo( d );

                                DList.Add( d );
                            }
                        }
                    }

                    // Hit entries are removed after the loop because removing from a List while
                    // enumerating it throws.
                    foreach( DamageInfo d in DList )
                        m_DamageList.Remove( d );

                    // The bullet itself finishes only when it reaches or overshoots the extended
                    // end point.
                    if (distance.magnitude <= 0.05 ||  (Vector2.Dot(distance, m_vec2LastDistance)) < 0)
                    {
                        bDestructor = true;
                    }
                }else{
                    target = m_targetObject.transform.parent.InverseTransformPoint(m_targetAction.m_HitPosition.transform.position);

                    distance = target - CurPos;

                    if (distance.magnitude <= 0.05 ||  (Vector2.Dot(distance, m_vec2LastDistance)) < 0)
                    {
                        Game.GameLog(Game.DEBUG_LOG_MODULE.BULLET , "bullet hit target, damage count: " + m_DamageList.Count );

                        bDestructor = true;
                        // In homing mode the effect and impact sound play once, for the first
                        // entry, while every entry's damage is applied.
                        if( m_DamageList.Count > 0 )
                        {
                            EffectDamageInfo( m_DamageList[0] );

                            foreach( DamageInfo d in m_DamageList )
                            {
                                HitPointDamageInfo( d );
                            }
                        }
                        
                        
                    }
                }

                

              
                if( bDestructor )
                {
                    // A nonzero delay keeps the object alive for m_DDelay seconds after arrival
                    // instead of destroying it now.
                    if (m_DDelay != 0)
                    {
                        m_DestroyDelay = m_DDelay + Time.time;
                    }
                    else
                    {
                        DestroyBullte();
                    }
                }
                else
                {
                    // Saved before moving so the next frame's overshoot test compares against this
                    // frame's heading.
                    distance.Normalize();
                    m_vec2LastDistance = distance;
                    float flyDistance = m_speed * Time.deltaTime;

                    if (m_lookattarget)
                    {
                        Vector3 cur = transform.forward;
                        // Turns the forward vector at most 0.1 radians per frame toward the
                        // heading instead of snapping to it.
                        Vector3 n = Vector3.RotateTowards(cur, distance, 0.1f, 0);

                        transform.rotation = Quaternion.LookRotation(n);
                    }
                    // MoveTowards stops exactly on the target rather than passing it, so the next
                    // frame's distance check sees zero unless the target moved.
                    transform.localPosition = Vector3.MoveTowards( transform.localPosition , target, flyDistance);
                    // The Vector3 is converted to Vector2 here, so left or right facing depends
                    // only on the sign of the x offset.
                    FaceToTarget(target);
                }
            }
            else
            {
                // A target destroyed mid-flight ends the bullet without applying any hit.
                DestroyBullte();
            }

		}

        public void Flip()
        {
            transform.Rotate(new Vector3(0, 180, 0));
        }

        //人脸向目标
        public void FaceToTarget( Vector2 vec2Target )
        {
            Vector2 TargetOffSet = vec2Target - new Vector2(transform.localPosition.x, transform.localPosition.y);

            if ( TargetOffSet.x < 0 )
            {
                SetDirection(Direction.Left);
            }
            else
            {
                SetDirection(Direction.Right);
            }
        }

        //设置方向
        public void SetDirection(Direction eDirection)
        {
            // Max picks by side: a bullet right of the parent's origin faces left, otherwise
            // right.
            if ( eDirection == Direction.Max )
            {
                if ( transform.localPosition.x > 0 )
                {
                    eDirection = Direction.Left;
                }
                else
                {
                    eDirection = Direction.Right;
                }
            }
            // Flips only on an actual change, so repeated calls with the same direction leave the
            // rotation alone.
            if (m_Direction != eDirection)
            {
                Flip();
            }

            m_Direction = eDirection;
        }

        //播放特效
        public void EffectDamageInfo(DamageInfo d )
        {
            if ( d.m_Target != null )
            {
                ActorAction action = d.m_Target.GetComponent<ActorAction>();

                if (m_HitEffect != null)
                {
                    // hitzero spawns the effect at the target's local origin instead of at its hit
                    // position.
                    if (m_hitzero)
                    {
                        GameObject particle = action.SpawnEffect(m_HitEffect, Vector3.zero, m_Direction == Direction.Right, true);

                        action.AddBehitParticle(particle);
                    }
                    else
                    {
                        GameObject particle = action.SpawnEffect(m_HitEffect, action.m_HitPosition.transform.localPosition, m_Direction == Direction.Right, true);
                        action.AddBehitParticle(particle);
                    }
                }
                if (!string.IsNullOrEmpty(m_HitSound))
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound( m_HitSound + "_impact" );
                }
            }
        }

        //处理伤害
        public void HitPointDamageInfo(DamageInfo d )
        {
            if (d.m_Target != null)
            {
                ActorAction action = d.m_Target.GetComponent<ActorAction>();

                // The target's ActorAction applies the damage with the entry's flag, skill id and
                // m_Sn, plus an empty last argument.
                action.OnHitPoint(d.m_Damage, d.m_Flag, d.m_SkillId , d.m_Sn, string.Empty );
            }
        }
		
		/// <summary>
		/// All of the bullet's self-destruction goes through here, which in turn lets OnDestroy
		/// stop the whistle sound.
		/// </summary>
		private void DestroyBullte()
		{
			GameObject.Destroy( gameObject );			
		}
        
    }
}
