/*
 * Moves a Spine-animated actor on a 2D plane through a small event-driven state machine. The
 * public requests (RunTo, SkillRunTo, PushDelta, SkillStart, SkillEnd) write into
 * m_MoveInfoThisTime and send an event to StateMachine, which passes it to the handler for the
 * current State. That handler either starts the move at once through RunToInner or DampingToInner
 * and changes state, or stores it in m_MoveTarget to resume after the current skill or push.
 * Update then steps Running for the Running and SkillMoving states and Damping for ForceMoving,
 * and each reports arrival back as ReachTarget. Depth z is kept as y minus m_zOffset, and facing
 * is a horizontal flip of the skeleton.
 */
using System;
using UnityEngine;

using Spine;

namespace Game
{
	public class ActorMove : MonoBehaviour
	{

        /// <summary>
        /// One move request: destination, speed, kind and the Time.time at which it was made.
        /// </summary>
        public class BufferedMoveInfo
        {
            public Vector2 position;
            public float speed;
            public MoveType type;
            public float time;
        }

        public enum MoveType
        {
            Normal = 0,
            Skill,
            ForceMove,
        }

        /// <summary>
        /// Inputs to StateMachine. ReachTarget comes from Running or Damping; the others come from
        /// the public request methods.
        /// </summary>
        public enum eEvent
        {
            ReachTarget,
            Run,
            SkillMove,
            SkillStart,
            SkillEnd,
            ForceMove,
        }

        /// <summary>
        /// Request currently being dispatched; the handlers read it as the argument of the event.
        /// </summary>
        BufferedMoveInfo m_MoveInfoThisTime = new BufferedMoveInfo();
        /// <summary>
        /// Move to resume after a skill, skill move or push ends. A position of Vector2.zero means
        /// nothing is buffered, so a buffered target exactly at the origin is treated as none.
        /// </summary>
        BufferedMoveInfo m_MoveTarget = new BufferedMoveInfo();

        /// <summary>
        /// Position and time at which a skill move began.
        /// </summary>
        Vector2 m_PositionBreakPoint ;
        float m_TimeBreak;

        public enum State
        {
            Idle,
            Running,
            Skilling,
            SkillMoving,

            ForceMoving,
        }
        State m_State = State.Idle;

        /// <summary>
        /// Units per second used by Running; overwritten by each RunToInner or DampingToInner call.
        /// </summary>
        float m_fMoveSpeed = 1.5f;

        public enum Direction
        {
            Left = 0, Right,
            Max,
        }

        /// <summary>
        /// Raised by Running on arrival, before the state machine handles ReachTarget; Damping does
        /// not raise it when a push ends.
        /// </summary>
        public delegate void ActorReachTarget(ActorMove thisComponent);
        public event ActorReachTarget OnReachTarget;

        public Direction m_eDirection = Direction.Right;

        /// <summary>
        /// Normalised direction of the previous Running step. A negative dot product with the new
        /// direction means the actor passed its target; it is zeroed when a move starts so the
        /// first step cannot count as overshoot.
        /// </summary>
        Vector2 m_vec2LastDistance = new Vector2(0, 0);

        Vector2 m_LastTarget = new Vector2(0, 0);

        /// <summary>
        /// Speed that RunToInner falls back to when asked to run at zero or negative speed.
        /// </summary>
        float m_LastSpeed = 1.5f;


        bool m_Enabledd = true;

        float m_fAttackRange = 0.5f;

		/// <summary>
		/// Subtracted from y to give local z, so an actor lower on screen gets a smaller z; for
		/// example y = 2 gives z = -2.
		/// </summary>
		float	m_zOffset=4;

        GameObject m_targetObject;
        /// <summary>
        /// When set, Running chases a point m_fAttackRange in front of this object instead of
        /// m_vec2RunDest.
        /// </summary>
        GameObject m_runningTargetObject;
        Vector2 m_vec2RunDest;
        int m_iSortingOrder;
		
		/// <summary>
		/// The first switch acts as the per-state exit hook and the second as the entry hook.
		/// Entering Idle drops any buffered move and marks the actor as not moving.
		/// </summary>
		void EnterState(State s)
		{
			switch(m_State)
			{
			case State.Idle:
			    {
			    }
			    break;
			case State.Running:
		        {
			    }
			    break;
			case State.Skilling:
			    {

			    }
			    break;
			case State.ForceMoving:
                {
                }
                break;
            case State.SkillMoving:
                {
                   
                }
                break;
            default:
				break;
			}
			
			m_State = s;
			
			switch(m_State)
			{
			case State.Idle:
				{
					m_MoveTarget.position = Vector2.zero ;
					m_HasTarget = false;
				}
				break;
			case State.Running:
				{
					
				}
				break;
			case State.Skilling:
				{
					
				}
				break;
            case State.ForceMoving:
                {

                }
                break;
            case State.SkillMoving:
                {

                }
                break;
            default:
				break;
			}
		}
		
		/// <summary>
		/// From Idle, a run, skill move or push starts immediately. A skill move buffers the
		/// current spot with speed 0, so when it ends the actor runs back to where it stood at the
		/// fallback speed m_LastSpeed.
		/// </summary>
		void StateIdleHandler(eEvent eEvent)
		{
			switch(eEvent)
			{
			case eEvent.ReachTarget:
                Game.GameLog(Game.DEBUG_LOG_MODULE.MOVE_STATE, "wired");
                break;

			case eEvent.Run:
                RunToInner(m_MoveInfoThisTime.position, m_MoveInfoThisTime.speed);
				EnterState(State.Running);
				break;
            case eEvent.SkillMove:

                m_PositionBreakPoint = transform.localPosition;
                m_TimeBreak = Time.time;
                m_MoveTarget.position = m_PositionBreakPoint;
                m_MoveTarget.speed = 0;
                m_MoveTarget.type = MoveType.Normal;
                m_MoveTarget.time = Time.time;

                RunToInner(m_MoveInfoThisTime.position, m_MoveInfoThisTime.speed);
                EnterState(State.SkillMoving);
                break;
			case eEvent.SkillStart:
                EnterState(State.Skilling);
                break;
			case eEvent.SkillEnd:
				Game.GameLog(Game.DEBUG_LOG_MODULE.MOVE_STATE ,"wired");
				break;
            case eEvent.ForceMove:
                DampingToInner(m_MoveInfoThisTime.position, m_MoveInfoThisTime.speed);
                EnterState(State.ForceMoving);
                break;
            default:
				break;
			}
		}
		
		/// <summary>
		/// While running, a new Run only retargets. A skill move buffers the unfinished run
		/// destination and speed so the run resumes after it.
		/// </summary>
		void StateRunningHandler(eEvent eEvent)
		{
			switch(eEvent)
			{
			case eEvent.ReachTarget:
                EnterState(State.Idle);
				break;
			case eEvent.Run:
                RunToInner(m_MoveInfoThisTime.position, m_MoveInfoThisTime.speed);
             	break;
            case eEvent.SkillMove:
                m_PositionBreakPoint = transform.localPosition;
                m_TimeBreak = Time.time;
                m_MoveTarget.position = m_vec2RunDest;
                m_MoveTarget.speed = m_fMoveSpeed;
                m_MoveTarget.type = MoveType.Normal;
                m_MoveTarget.time = Time.time;

                RunToInner(m_MoveInfoThisTime.position, m_MoveInfoThisTime.speed);
                EnterState(State.SkillMoving);
                break;
			case eEvent.SkillStart:
				break;
			case eEvent.SkillEnd:
				break;
            case eEvent.ForceMove:
                DampingToInner(m_MoveInfoThisTime.position, m_MoveInfoThisTime.speed);
                EnterState(State.ForceMoving);

                break;
            default:
				break;
			}
		}
		
		/// <summary>
		/// During a skill the actor stands still, because Update does nothing in Skilling. A Run is
		/// only buffered and is replayed on SkillEnd; with nothing buffered, SkillEnd returns to
		/// Idle.
		/// </summary>
		void StateSkillingHandler(eEvent eEvent)
		{
			switch(eEvent)
			{
			case eEvent.ReachTarget:
				Game.GameLog(Game.DEBUG_LOG_MODULE.MOVE_STATE , "wired");
				break;
			case eEvent.Run:
                m_MoveTarget.position = m_MoveInfoThisTime.position;
                m_MoveTarget.speed = m_MoveInfoThisTime.speed;
                m_MoveTarget.type = m_MoveInfoThisTime.type;
                m_MoveTarget.time = m_MoveInfoThisTime.time;
				break;
            case eEvent.SkillMove:
                m_PositionBreakPoint = transform.localPosition;
                m_TimeBreak = Time.time;
                RunToInner(m_MoveInfoThisTime.position, m_MoveInfoThisTime.speed);
                EnterState(State.SkillMoving);
                break;
			case eEvent.SkillStart:
				Game.GameLog(Game.DEBUG_LOG_MODULE.MOVE_STATE,"wired");
                break;
			case eEvent.SkillEnd:
                if (m_MoveTarget.position != Vector2.zero)
                {
                    RunToInner(m_MoveTarget.position, m_MoveTarget.speed);
                    EnterState(State.Running);
                    // Cleared after EnterState(Running), because entering Running does not clear
                    // the buffer itself.
                    m_MoveTarget.position = Vector2.zero;
                }
                else
                {
                    EnterState(State.Idle);
                }
                break;
            case eEvent.ForceMove:
                DampingToInner(m_MoveInfoThisTime.position, m_MoveInfoThisTime.speed);
                EnterState(State.ForceMoving);
                break;
            default:

				break;
			}
		}

        /// <summary>
        /// A push cannot be cut short by a run or skill move: both are buffered and replayed on
        /// arrival, as Running for Normal or SkillMoving for Skill. Only another push restarts the
        /// damping.
        /// </summary>
        void StateForceMovingHandler(eEvent eEvent)
        {
            switch (eEvent)
            {
                case eEvent.ReachTarget:
                    {
                        if (m_MoveTarget.position != Vector2.zero)
                        {
                            RunToInner(m_MoveTarget.position, m_MoveTarget.speed);
                            // A buffered ForceMove type matches neither branch, so the state stays
                            // ForceMoving.
                            if (m_MoveTarget.type == MoveType.Normal)
                            {
                                EnterState(State.Running);
                            }
                            else if (m_MoveTarget.type == MoveType.Skill)
                            {
                                EnterState(State.SkillMoving);
                            }

                            m_MoveTarget.position = Vector2.zero;
                        }
                        else
                        {
                            EnterState(State.Idle);
                        }

                    }
                    break;
                case eEvent.Run:
                    {
                        m_MoveTarget.position = m_MoveInfoThisTime.position;
                        m_MoveTarget.speed = m_MoveInfoThisTime.speed;
                        m_MoveTarget.type = m_MoveInfoThisTime.type;
                        m_MoveTarget.time = m_MoveInfoThisTime.time;
                    }
                    break;
                case eEvent.SkillMove:
                    {
                        m_MoveTarget.position = m_MoveInfoThisTime.position;
                        m_MoveTarget.speed = m_MoveInfoThisTime.speed;
                        m_MoveTarget.type = m_MoveInfoThisTime.type;
                        m_MoveTarget.time = m_MoveInfoThisTime.time;
                    }
                    
                    break;
                case eEvent.SkillStart:
                    Game.GameLog(Game.DEBUG_LOG_MODULE.MOVE_STATE, "wired");
                    break;
                case eEvent.SkillEnd:
                    Game.GameLog(Game.DEBUG_LOG_MODULE.MOVE_STATE, "wired");
                    break;
                case eEvent.ForceMove:
                    DampingToInner(m_MoveInfoThisTime.position, m_MoveInfoThisTime.speed);
                    EnterState(State.ForceMoving);
                    break;
                default:

                    break;
            }
        } 

        /// <summary>
        /// On arrival a buffered move resumes as a plain run, even one recorded during a skill
        /// move. A new skill move retargets at once, while a run is only buffered.
        /// </summary>
        void StateSkillMovingHandler(eEvent eEvent)
        {
            switch (eEvent)
            {
                case eEvent.ReachTarget:
                    {
                        if (m_MoveTarget.position != Vector2.zero)
                        {
                            RunToInner(m_MoveTarget.position, m_MoveTarget.speed);
                            EnterState(State.Running);
                            m_MoveTarget.position = Vector2.zero;
                        }
                        else
                        {
                            EnterState(State.Idle);
                        }
                    }
                    break;
                case eEvent.Run:
                    {
                        m_MoveTarget.position = m_MoveInfoThisTime.position;
                        m_MoveTarget.speed = m_MoveInfoThisTime.speed;
                        m_MoveTarget.type = m_MoveInfoThisTime.type;
                        m_MoveTarget.time = m_MoveInfoThisTime.time;
                    }
                    break;
                case eEvent.SkillMove:
                    RunToInner(m_MoveInfoThisTime.position, m_MoveInfoThisTime.speed);
                    EnterState(State.SkillMoving);
                    break;
                case eEvent.SkillStart:
                    Game.GameLog(Game.DEBUG_LOG_MODULE.MOVE_STATE, "wired");

                    break;
                case eEvent.SkillEnd:
                    Game.GameLog(Game.DEBUG_LOG_MODULE.MOVE_STATE, "wired");
                    break;
                case eEvent.ForceMove:
                    DampingToInner(m_MoveInfoThisTime.position, m_MoveInfoThisTime.speed);
                    EnterState(State.ForceMoving);
                    break;
                default:

                    break;
            }
        }

		/// <summary>
		/// Every event enters here, and the handler is chosen by the state at the time of the call.
		/// A handler may call EnterState, which changes the handler the next event reaches.
		/// </summary>
		void StateMachine(eEvent eVent)
		{
            Game.GameLog(Game.DEBUG_LOG_MODULE.MOVE_STATE, "[" + gameObject.name + "] state " + m_State + " event " +eVent);
			switch(m_State)
			{
			case State.Idle:
				StateIdleHandler(eVent);
				break;
				
			case State.Running:
				StateRunningHandler(eVent);
				break;
				
			case State.Skilling:
				StateSkillingHandler(eVent);
				break;
            case State.ForceMoving:
                StateForceMovingHandler(eVent);
                break;
            case State.SkillMoving:
                StateSkillMovingHandler(eVent);
                break;
            default:
				break;
			}
		}

		/// <summary>
		/// Stores the offset and reapplies z = y - offset to the current position immediately.
		/// </summary>
		public void SetZoffset(float offset)
		{
			m_zOffset = offset;
			Vector3 vec3Postion = this.transform.localPosition;
			vec3Postion.z = vec3Postion.y - m_zOffset;
			this.transform.localPosition = vec3Postion;
		}
        /// <summary>
        /// Moves the running-target indicator under this actor's parent so that its localPosition
        /// shares the actor's coordinate space, then recomputes z from y.
        /// </summary>
        public void ResetZ()
		{
            if (m_RunningTargetIndicator)
            {
                m_RunningTargetIndicator.transform.parent = this.transform.parent;
            }

            Vector3	vec3Postion;
            vec3Postion = new Vector3();
			vec3Postion.x = this.transform.localPosition.x;
			vec3Postion.y = this.transform.localPosition.y;
			vec3Postion.z = this.transform.localPosition.y - m_zOffset;
			this.transform.localPosition = vec3Postion;
		}

        public GameObject m_RunningTargetIndicator;
        public GameObject m_SelfAnchorIndicator;

        GameObject m_ObjectHierarcyRoot;
        ActorAction m_Action;
	    /// <summary>
	    /// Finds the SkeletonAnimation on ActorAction's hierarchy root and flips the skeleton if
	    /// faceRight disagrees with m_eDirection. It then restarts idle on track 1, or run on track
	    /// 2 while a move is in progress. Awake calls it before anything else touches m_Animation.
	    /// </summary>
	    public void ResetSkeletonAnimation()
	    {
            m_Action = GetComponent<ActorAction>();
            m_ObjectHierarcyRoot = m_Action.m_ObjectHierarcyRoot;

            m_Animation = m_ObjectHierarcyRoot.GetComponent<SkeletonAnimation>();
            if (m_Animation == null)
            {
                Game.GameLogError("error to get SkeletonAnimation");
            }
            if (m_Animation.faceRight != (m_eDirection == Direction.Right))
            {
                Flip();
            }


            if (m_Animation.state != null)
            {
                if (!m_HasTarget)
                {
                    m_Animation.state.SetAnimation(1, "idle", true, gameObject.name);
                }
                else
                {
                    m_Animation.state.SetAnimation(2, "run", true, gameObject.name);
                }
            }
	    }

        /// <summary>
        /// Captures rotation and direction so that Reset can restore them.
        /// </summary>
        void Awake()
        {
            ResetSkeletonAnimation();
            m_InitialRotation = gameObject.transform.localRotation;
            m_InitialDirection = m_eDirection;
            Game.GameLog(Game.DEBUG_LOG_MODULE.DIRECTION , gameObject.name + " awake set initial direction " + m_InitialDirection);
        }

        void OnEnable()
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.MOVE, "OnEnable idle");
        }

        Quaternion m_InitialRotation;

        Direction m_InitialDirection;

        bool m_InitialFlip;

	    // Use this for initialization
	    void Start () 
        {
            // If SetDirection changed the direction between Awake and Start, it also flipped the
            // skeleton, so the flip is inverted here to record the flip that matches the initial
            // direction.
            if (m_InitialDirection == m_eDirection)
            {
                m_InitialFlip = m_Animation.skeleton.FlipX;
            }
            else
            {
                m_InitialFlip = !m_Animation.skeleton.FlipX; 
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.DIRECTION, gameObject.name + " start set initial flip to " + m_InitialFlip);

            ResetZ();

            if (m_HasTarget == false && m_Enabledd == true)
            {
                if (m_Animation.state != null)
                {
                    m_Animation.state.SetAnimation(1, "idle", true, gameObject.name);
                }
            }
	    }

        float m_RotateSpeed;
        /// <summary>
        /// Spins about z at m_RotateSpeed degrees per second, scaled by frame time.
        /// </summary>
        void Rolling()
        {
            if (m_RotateSpeed != 0)
            {
                gameObject.transform.Rotate(0, 0, m_RotateSpeed * Time.deltaTime);
            }
        }

        /// <summary>
        /// ResetZ may have moved the indicator out of this object's hierarchy, so it is destroyed
        /// explicitly.
        /// </summary>
        void OnDestroy()
        {
            if (m_RunningTargetIndicator)
            {
                Destroy(m_RunningTargetIndicator);
            }
        }
        // Update is called once per frame
        bool m_HasTarget = false;
        /// <summary>
        /// Idle and Skilling do not move the actor; the other states advance one step per frame.
        /// </summary>
        void Update () 
        {
            switch (m_State)
            {
                case State.Idle:
                    break;
                case State.Running:
                    {
                        Running();
                    }
                    break;
                case State.Skilling:
                    break;
                case State.ForceMoving:
                    {
                        Damping();
                    }
                    break;

                case State.SkillMoving:
                    {
                        Running();
                    }
                    break;
                default:
                    break;
            }

            // While stationary and enabled, the actor keeps turning toward the default face target
            // every frame.
            if (m_HasTarget == false && m_Enabledd == true)
            {
                if (m_FaceTarget != null)
                {
                    Game.GameLog(Game.DEBUG_LOG_MODULE.DIRECTION, gameObject.name + " face to default target " + m_FaceTarget.name);
                    this.FaceToTarget(m_FaceTarget.gameObject.transform.localPosition);
                }
            }

            Rolling();
        }

        /// <summary>
        /// When false, RunTo, SkillRunTo and FlashRunTo are ignored and Running stops stepping;
        /// PushDelta still works.
        /// </summary>
        public void SetEnable(bool enable)
        {
            m_Enabledd = enable;
        }

        GameObject m_FaceTarget = null;
        public void SetDefaultFaceTarget(GameObject target)
        {
            if (target != null)
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.DIRECTION, gameObject.name + " set default face target " + target.name);
            }
            m_FaceTarget = target;
        }

        /// <summary>
        /// Clears only when the given object is the current face target, so a caller holding an
        /// older target cannot clear a newer one.
        /// </summary>
        public void ClearDefaultFaceTarget(GameObject target)
        {
            if (m_FaceTarget == target)
            {
                m_FaceTarget = null;
                Game.GameLog(Game.DEBUG_LOG_MODULE.DIRECTION, gameObject.name + " clear default face target");
            }
        }

        /// <summary>
        /// Direction.Max picks the side facing x = 0: an actor at x = 3 turns Left, and one at x =
        /// 0 or -1 turns Right. The skeleton is flipped only when the direction actually changes.
        /// </summary>
        public void SetDirection(Direction eDirection)
        {
            if (eDirection == Direction.Max)
            {
                if (this.transform.localPosition.x > 0)
                {
                    eDirection = Direction.Left;

                }
                else
                {
                    eDirection = Direction.Right;
                }
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.DIRECTION, gameObject.name + " set direction " + eDirection + " old " + m_eDirection);
            if (m_eDirection != eDirection)
            {
                Flip();
            }

            m_eDirection = eDirection;
        }

        /// <summary>
        /// Converting the Vector2 sets z to 0 and leaves state and animation unchanged; FlashRunTo
        /// also recomputes z.
        /// </summary>
        public void TeleportTo(Vector2 vec2Target)
        {
            this.transform.localPosition = vec2Target;
        }


        public float GetDistanceToTarget(Vector2 vec2Target)
        {
            Vector2 vec2CurrentPosition = this.transform.localPosition;
            return (vec2CurrentPosition - vec2Target).magnitude;
        }

        /// <summary>
        /// Ignored while disabled; otherwise dispatched as a Normal move through the Run event.
        /// </summary>
        public void RunTo(Vector2 vec2Target, float speed)
        {
            if (m_Enabledd == false)
            {
                return;
            }
            m_MoveInfoThisTime.position = vec2Target;
            m_MoveInfoThisTime.speed = speed;
            m_MoveInfoThisTime.time = Time.time;
            m_MoveInfoThisTime.type = MoveType.Normal;
            StateMachine(eEvent.Run);
        
        }

        /// <summary>
        /// Same as RunTo, but tagged Skill and dispatched as SkillMove.
        /// </summary>
        public void SkillRunTo(Vector2 vec2Target, float speed)
        {
            if (m_Enabledd == false)
            {
                return;
            }
            m_MoveInfoThisTime.position = vec2Target;
            m_MoveInfoThisTime.speed = speed;
            m_MoveInfoThisTime.time = Time.time;
            m_MoveInfoThisTime.type = MoveType.Skill;
            StateMachine(eEvent.SkillMove);
	    }

        /// <summary>
        /// The target is the current position plus vec2Distance; for example, at (2, 1) a delta of
        /// (1, 0) pushes to (3, 1). This is not gated by m_Enabledd.
        /// </summary>
        public void PushDelta(Vector2 vec2Distance, float speed)
        {
            m_MoveInfoThisTime.position = this.transform.localPosition + new Vector3(vec2Distance.x, vec2Distance.y, 0);
            m_MoveInfoThisTime.speed = speed;
            m_MoveInfoThisTime.time = Time.time;
            m_MoveInfoThisTime.type = MoveType.ForceMove;
            StateMachine(eEvent.ForceMove);
        }

        public void SkillStart()
        {
            StateMachine(eEvent.SkillStart);
        }

        public void SkillEnd()
        {
            StateMachine(eEvent.SkillEnd);
        }
		/// <summary>
		/// SmoothDamp settings for Damping; these, not the requested speed, decide how fast a push
		/// moves.
		/// </summary>
		float smoothTime = 0.1f;
		float maxSpeed = 20f;

        /// <summary>
        /// Starts a push: sets the destination, clears any chased object and the overshoot
        /// direction, and plays idle on track 2 instead of run.
        /// </summary>
        void DampingToInner(Vector2 vec2Target, float speed)
        {
            m_fMoveSpeed = speed;
            m_vec2RunDest = vec2Target;
            m_runningTargetObject = null;
            m_vec2LastDistance = Vector2.zero;
            
            m_Animation.state.SetAnimation(2, "idle", true, gameObject.name);
            if (m_fMoveSpeed <= 0)
            {
                m_fMoveSpeed = speed;
            }

            m_HasTarget = true;

            
		   
        }

        /// <summary>
        /// Starts or retargets a run and turns the actor toward the destination.
        /// </summary>
        void RunToInner(Vector2 vec2Target, float speed)
        {
            m_fMoveSpeed = speed;

            // A target behind the actor and closer than 0.6 is refused, so a short step backwards
            // does not turn it around. The early return keeps the old destination and animation
            // but keeps the speed set above, and the caller still changes state.
            if ((m_eDirection == Direction.Left && vec2Target.x > this.transform.localPosition.x) || (m_eDirection == Direction.Right && vec2Target.x < this.transform.localPosition.x))
            {
                Vector2 distance = vec2Target - (Vector2)this.transform.localPosition;
                if (distance.magnitude < 0.6)
                {
                    Game.GameLog(Game.DEBUG_LOG_MODULE.MOVE, "STOP revert!! distance " + distance.magnitude + " now: " + this.transform.localPosition.x + " target: " + vec2Target);
                    return;
                }
            }

            {
                // Run is set only when track 2 is not already playing it, so an ongoing run loop
                // is not restarted.
                TrackEntry	entry = m_Animation.state.GetCurrent(2);
			    if (entry != null && entry.Animation != null && entry.Animation.name == "run")
			    {
				 
			    }
                else
                {
                    m_Animation.state.SetAnimation(2, "run", true, gameObject.name);
                }
			
            }

            m_vec2RunDest = vec2Target;
            if (m_RunningTargetIndicator && m_RunningTargetIndicator.activeInHierarchy)
            {
                m_RunningTargetIndicator.transform.localPosition = vec2Target;
            }
            m_runningTargetObject = null;
            // Zeroing the last direction keeps the first Running step from reading as an
            // overshoot.
            m_vec2LastDistance = Vector2.zero;
            if (m_fMoveSpeed <= 0)
            {
                m_fMoveSpeed = m_LastSpeed;
            }

            m_HasTarget = true;


            FaceToTarget(m_vec2RunDest);
        }

        /// <summary>
        /// Jumps straight to the target with z recomputed, without changing state or animation;
        /// ignored while disabled.
        /// </summary>
        public void FlashRunTo(Vector2 vec2Target)
        {
            if (m_Enabledd == false)
            {
                return;
            }
            this.transform.localPosition = vec2Target;
            ResetZ();
            FaceToTarget(vec2Target);
        }

        public bool IsMoving()
        {
            return m_HasTarget;
        }

        /// <summary>
        /// Restores the Awake and Start snapshot: stops moving, clears the spin, and restores
        /// rotation, direction and flip. It forces Idle directly rather than through EnterState, so
        /// m_MoveTarget keeps any buffered move.
        /// </summary>
        public void Reset()
        {
            StopMove();
            m_RotateSpeed = 0;
            gameObject.transform.localRotation = m_InitialRotation;
            m_eDirection = m_InitialDirection;
            m_Animation.skeleton.FlipX = m_InitialFlip;
            Game.GameLog(Game.DEBUG_LOG_MODULE.DIRECTION, gameObject.name + " reset direction and flip ");
            m_Enabledd = true;
            m_State = State.Idle;
            m_vec2RunDest = Vector2.zero;
            m_fMoveSpeed = 0;
            ResetZ();

        }


        /// <summary>
        /// Idle loops on track 1 and plays once on track 2 to replace run. Clearing m_HasTarget
        /// lets Update resume facing the default target; the state is not changed.
        /// </summary>
        public void StopMove()
        {

            
            m_Animation.state.SetAnimation(1, "idle", true, gameObject.name);
            m_Animation.state.SetAnimation(2, "idle", false, gameObject.name);
            Game.GameLog(Game.DEBUG_LOG_MODULE.MOVE, "StopMove idle");
            m_HasTarget = false;
        }

        SkeletonAnimation m_Animation;
        public void Flip()
        {
            if (m_Animation.skeleton != null)
            {
                m_Animation.skeleton.FlipX = !m_Animation.skeleton.FlipX;
                Game.GameLog(Game.DEBUG_LOG_MODULE.DIRECTION, "" + gameObject.name + " flip, set to " + m_Animation.skeleton.FlipX);
            }
            
        }

        /// <summary>
        /// Horizontal distances under 0.01 are ignored, so a target straight above or below does
        /// not make the actor switch sides.
        /// </summary>
        public void FaceToTarget(Vector2 vec2Target)
        {
            Vector2 vec2Dist = vec2Target - new Vector2(this.transform.localPosition.x, this.transform.localPosition.y);
            Game.GameLog(Game.DEBUG_LOG_MODULE.DIRECTION ,  "" + gameObject.name + " face to target " + vec2Target + " now pos " + this.transform.localPosition);
            if (Mathf.Abs(vec2Dist.x) < 0.01)
            {
                return;
            }
            if (vec2Dist.x < 0)
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.DIRECTION, "" + gameObject.name + "face left for vec2Dist.x = " + vec2Dist.x + " pos now " + this.transform.localPosition + " target " + vec2Target);
                SetDirection(Direction.Left);
            }
            else
            {
                SetDirection(Direction.Right);
            }
        }

        /// <summary>
        /// Returns a point m_fAttackRange from the target on the side facing this actor. With the
        /// actor at x = 0, a target at x = 3 gives 2.5 and a target at x = -3 gives -2.5.
        /// </summary>
        public Vector2 GetFrontPosition(Vector2 vecTargetPosition)
        {
            float xDirection = 1;
            if (vecTargetPosition.x > this.transform.localPosition.x)
            {
                xDirection = -1;
            }

            xDirection *= m_fAttackRange;

            Vector2 frontPoisition = vecTargetPosition;
            frontPoisition.x += xDirection;
            return frontPoisition;
        }

        /// <summary>
        /// Eases toward m_vec2RunDest with SmoothDamp, starting from zero velocity each frame.
        /// Within 0.01 it snaps to the destination through a Vector2, which sets z to 0, sends
        /// ReachTarget and returns true.
        /// </summary>
        bool Damping()
        {
            Vector3 velocity = Vector3.zero;
            Vector2 selfCurPos = this.transform.localPosition;
            if ((m_vec2RunDest - selfCurPos).magnitude  < 0.01f)
            {
                this.transform.localPosition = m_vec2RunDest;
                StateMachine(eEvent.ReachTarget);
                return true;
            }

            this.transform.localPosition = Vector3.SmoothDamp(this.transform.localPosition, m_vec2RunDest, ref velocity, smoothTime, maxSpeed);
            return false;
        }

        /// <summary>
        /// Moves one frame's distance toward the current target at m_fMoveSpeed and returns true on
        /// arrival.
        /// </summary>
        bool Running()
        {
            if (m_Enabledd == false)
            {
                return false;
            }

            Vector2 vec2CurrentPos = this.transform.localPosition;
            
            Vector2 vec2CurrentTarget = vec2CurrentPos;
            if (m_runningTargetObject != null)
            {
                vec2CurrentTarget = m_runningTargetObject.transform.localPosition;

                vec2CurrentTarget = GetFrontPosition(vec2CurrentTarget);
            }
            else
            {
                vec2CurrentTarget = m_vec2RunDest;
            }

            Vector2 vec2Distance = vec2CurrentTarget - vec2CurrentPos;
            // Arrival means being within 0.01 or having stepped past the target since the last
            // frame, shown by the direction reversing.
            if (vec2Distance.magnitude <= 0.01 || Vector2.Dot(vec2Distance, m_vec2LastDistance) < 0)
            {
                // StopMove runs before the callbacks so listeners see a stopped actor. ReachTarget
                // is sent last so the state handler can start a buffered move.
                StopMove();

                if (OnReachTarget != null)
                {
                    OnReachTarget(this);
                }
                StateMachine(eEvent.ReachTarget);

                return true;
            }
            // For example, speed 1.5 at 0.02 s per frame moves 0.03 units along the unit
            // direction.
            vec2Distance.Normalize();
            m_vec2LastDistance = vec2Distance;
            vec2Distance *= m_fMoveSpeed;

            vec2CurrentPos.x += vec2Distance.x * Time.deltaTime;
            vec2CurrentPos.y += vec2Distance.y * Time.deltaTime;


            FaceToTarget(vec2CurrentTarget);

            Vector3 vec3tmp;
            vec3tmp = new Vector3();
            vec3tmp.x = vec2CurrentPos.x;
            vec3tmp.y = vec2CurrentPos.y;
            // z follows y, as in ResetZ.
            vec3tmp.z = vec2CurrentPos.y - m_zOffset;
            this.transform.localPosition = vec3tmp;

            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "Running " + this.transform.localPosition);
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "Client Running local " + this.transform.localPosition);

            return false;
        }

        /// <summary>
        /// m_RunningTargetIndicator is optional here, but m_SelfAnchorIndicator is used without a
        /// check.
        /// </summary>
        public void SwitchPlaceIndicator(bool enable)
        {
            if (m_RunningTargetIndicator)
            {
                m_RunningTargetIndicator.SetActive(enable);
            }
            m_SelfAnchorIndicator.SetActive(enable);
        }

        /// <summary>
        /// True when within 0.01 of targetpos. A dot product with Vector2.zero is always 0, so only
        /// the distance test decides.
        /// </summary>
        public bool CheckBeReach(Vector2 targetpos)
        {
            Vector2 vec2CurrentPos = this.transform.localPosition;

            Vector2 vec2CurrentTarget = targetpos;
            Vector2 vec2Distance = vec2CurrentTarget - vec2CurrentPos;

            if (vec2Distance.magnitude <= 0.01 || Vector2.Dot(vec2Distance, Vector2.zero) < 0)
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// Pushes the actor 1 unit opposite its facing, at speed 3, through PushDelta.
        /// </summary>
        public void KickAway()
        {
            Vector2 kickVec;

            kickVec = new Vector2();

            if (m_eDirection == Direction.Left)
            {
                kickVec.x = 1;
                kickVec.y = 0;
            }
            else
            {
                kickVec.x = -1;
                kickVec.y = 0;
            }
            
            PushDelta(kickVec, 3);
        }

       
	}
}
