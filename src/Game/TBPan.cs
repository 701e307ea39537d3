/*
 * Pans and zooms a UI map widget inside a panel, driven by drag gestures, inertia after a drag is
 * released, double taps and scripted fly or teleport moves. Input methods only set targets
 * (idealPos, m_TargetScale, m_LastMove), and Update moves the map's actual local position and
 * scale toward them each frame. Target positions pass through ConstrainToMoveArea, whose bounds
 * CalculateMaxMin recomputes from the current scale. Mesh colliders under sceneMapContainer are
 * switched off while a scale change runs and back on when it ends or the component is disabled.
 */
using UnityEngine;

namespace Game
{
	public class TBPan : MonoBehaviour
	{
        public delegate void PanEventHandler(TBPan source, Vector3 pos);
        public event PanEventHandler OnPan;

        public delegate void FlyOverHandler();
        public event FlyOverHandler OnFlyOver;

        public delegate void ScaleEndHandler(bool zoomIn);
        public event ScaleEndHandler OnScaleEndHandler;

        private Transform cachedTransform;

	    public UIWidget map;
        public GameObject sceneMapContainer;
        public UIPanel panel;
        public MapActorManager m_MapActorManager;


        /// <summary>
        /// Pan bounds for the map's local position; z is 0 at both ends, so clamping always forces
        /// z to 0.
        /// </summary>
        public Vector3 min = Vector3.zero;
        public Vector3 max = Vector3.zero;

        /// <summary>
        /// m_Scale is the scale applied now; Update eases it toward m_TargetScale.
        /// </summary>
        private float m_Scale = 1.0f;
        private float m_TargetScale = 1.0f;
        private float m_ScaleSmoothSpeed = 5.0f;
        
	    public Vector3 idealPos;
        private Vector3 m_LastDistance;

        private DragGesture dragGesture;

        private float sensitivity = 1f;
        private float smoothSpeed = 20f;

        private bool m_Fly = false;
        public float m_Factor = 1.0f;
        private float m_LastTapTime = 0.0f;


        /// <summary>
        /// Drag delta at release and the time of release, used by Update to coast the map after the
        /// finger lifts.
        /// </summary>
        private Vector2 m_LastMove = Vector3.zero;
        private float m_StartTime = 0;
        void Awake()
		{
			SetParam();
            m_LastDistance = Vector3.zero;
		}


        private void SetParam()
        {
            cachedTransform = map.transform;
            idealPos = cachedTransform.localPosition;

            CalculateMaxMin();
        }

        /// <summary>
        /// Restores colliders so an unfinished zoom cannot leave them off.
        /// </summary>
        private void OnDisable()
        {
            EnableAllCollider(true);
        }

        private void EnableAllCollider(bool enable)
        {
            if (sceneMapContainer == null)
            {
                return;
            }
            foreach (Transform trans in sceneMapContainer.transform)
            {
                MeshCollider col = trans.GetComponent<MeshCollider>();
                if (col != null)
                {
                    col.enabled = enable;
                }
            }
        }

	    private void CalculateMaxMin()
	    {
	        // Half of how far the scaled map overhangs the panel; for example, a map 2000 wide at
	        // scale 1 in a 1000-wide panel gives an x range of -500 to 500.
	        float yMargin = (map.height*m_Scale - panel.height)*0.5f;
	        float xMargin = (map.width*m_Scale - panel.width) * 0.5f;
            
            min = new Vector3(-xMargin, -yMargin, 0);
            max = new Vector3(xMargin, yMargin, 0);
	    }

        /// <summary>
        /// Adds to the target and clamps it to 0.5–1; for example, 0.9 + 0.3 gives 1.0.
        /// </summary>
        public void ScaleMap(float deltaScale)
        {
            if (deltaScale == 0.0f)
            {
                return;
            }
            m_TargetScale += deltaScale;
            if (m_TargetScale > 1.0f)
            {
                m_TargetScale = 1.0f;
            }
            if (m_TargetScale < 0.5f)
            {
                m_TargetScale = 0.5f;
            }
            if (m_TargetScale != m_Scale)
            {
                EnableAllCollider(false);
            }
        }

        /// <summary>
        /// Unlike ScaleMap, the value is not clamped.
        /// </summary>
        public void SetMapScale(float Scale)
        {
            m_TargetScale = Scale;
            if (m_TargetScale != m_Scale)
            {
                EnableAllCollider(false);
            }
        }

        void Start()
		{

        }

        public void OnDoPan(DragGesture gesture)
        {
            // An ended gesture stops direct dragging and seeds inertia with its last delta; an
            // active one clears inertia so the two do not add up.
            dragGesture = gesture.State == GestureRecognitionState.Ended ? null : gesture;
            if (dragGesture == null)
            {
                m_LastMove = gesture.LastDelta;
                m_StartTime = Time.time;
            }
            else
            {
                m_LastMove = Vector2.zero;
            }
        }

        public void StopPan()
        {
            dragGesture = null;
        }

        private void Update()
        {

            if (dragGesture != null)
            {
                if (dragGesture.DeltaMove.SqrMagnitude() > 0)
                {
                    Vector2 move = sensitivity*dragGesture.DeltaMove;
                    // Moves along the map's own right and up axes.
                    Vector3 finalMove = move.x*cachedTransform.right + move.y*cachedTransform.up;
                    idealPos += finalMove;
                    idealPos = ConstrainToMoveArea(idealPos);
                    if (OnPan != null)
                    {
                        OnPan(this, idealPos);
                    }
                }
            }
            if (m_LastMove.magnitude > 0f)
            {
                // The lerp factor grows with time since release, so with m_Factor 1 the coasting
                // reaches zero one second after release.
                m_LastMove = Vector2.Lerp(m_LastMove, Vector2.zero, (Time.time - m_StartTime)*m_Factor);
                Vector3 move = m_LastMove.x * cachedTransform.right + m_LastMove.y * cachedTransform.up;
                idealPos += move;
                idealPos = ConstrainToMoveArea(idealPos);
                if (OnPan != null)
                {
                    OnPan(this, idealPos);
                }
            }

            if (m_TargetScale != m_Scale)
            {
                float s = m_Scale;
                // Snaps when close, or at once when shrinking by more than 0.01; only zooming in
                // is smoothed. From 1 to 0.5 is instant, and from 0.5 to 1 eases by deltaTime*5
                // per frame.
                if (Mathf.Abs(m_TargetScale - m_Scale) <= 0.01 || m_TargetScale - m_Scale < -0.01)
                {
                    m_Scale = m_TargetScale;
                    EnableAllCollider(true);
                    if (OnScaleEndHandler != null)
                        OnScaleEndHandler(m_TargetScale > s);
                }
                else
                {
                    m_Scale = Mathf.Lerp(m_Scale, m_TargetScale, Time.deltaTime*m_ScaleSmoothSpeed);
                }
                // Rescales the position by the scale ratio so the same map point stays in view;
                // position (100,0) going from 0.5 to 1 becomes (200,0). CalculateMaxMin must run
                // before the clamp below so that the new bounds apply.
                map.gameObject.transform.localPosition = map.gameObject.transform.localPosition * m_Scale / s;
                map.gameObject.transform.localScale = new Vector3(m_Scale, m_Scale, m_Scale);
                CalculateMaxMin();
                map.gameObject.transform.localPosition = ConstrainToMoveArea(map.gameObject.transform.localPosition);
                // Keeps the pan target in step with the rescaled position.
                idealPos = idealPos*m_Scale/s;
                idealPos = ConstrainToMoveArea(idealPos);
                m_MapActorManager.OnMapScale(m_Scale);
            }
            
            if (cachedTransform.localPosition != idealPos)
            {
                Vector3 distance = idealPos - cachedTransform.localPosition;
 
 
                // Snaps when within 1 unit and, if a FlyTo is pending, raises OnFlyOver.
                if (distance.magnitude <= 1f || Vector2.Dot(distance, m_LastDistance) < 0)
                {
                    cachedTransform.localPosition = idealPos;
                    if (m_Fly)
                    {
                        m_Fly = false;
                        if( OnFlyOver != null )
                            OnFlyOver();
                    }
                }
                else
                {
                    if (smoothSpeed > 0f)
                    {
                        // Eases the position toward the target at a rate of smoothSpeed.
                        cachedTransform.localPosition = Vector3.Lerp(cachedTransform.localPosition, idealPos,
                            Time.deltaTime*smoothSpeed);
                    }
                    else
                    {
                        cachedTransform.localPosition = idealPos;
                        if (m_Fly)
                        {
                            m_Fly = false;
                            if( OnFlyOver != null )
                                OnFlyOver();
                        }
                    }
                }
            }
		}

      

        /// <summary>
        /// Moves instantly without raising OnPan or OnFlyOver.
        /// </summary>
        public void TeleportTo(Vector3 p)
        {
            cachedTransform.localPosition = idealPos = ConstrainToMoveArea(p);
        }
        /// <summary>
        /// If the clamped target is already reached, OnFlyOver fires at once; otherwise m_Fly makes
        /// Update fire it on arrival.
        /// </summary>
        public void FlyTo(Vector3 pos)
        {
 
            idealPos = ConstrainToMoveArea(pos);
            if (cachedTransform.localPosition == idealPos)
            {
                if( OnFlyOver != null )
                    OnFlyOver();
            }
            else
            {
                m_Fly = true;
            }
        }

	    public Vector3 ConstrainToMoveArea(Vector3 p)
	    {
            p.x = Mathf.Clamp(p.x, min.x, max.x);
            p.y = Mathf.Clamp(p.y, min.y, max.y);
            p.z = Mathf.Clamp(p.z, min.z, max.z);

	        return p;
	    }

        /// <summary>
        /// Maps any scale below 1 to 1 and any other scale to 0.5.
        /// </summary>
        private void ToogleScale()
        {
            if (m_Scale < 1.0f)
            {
                SetMapScale(1.0f);
            }
            else
            {
                SetMapScale(0.5f);
            }
        }

        /// <summary>
        /// Two taps within 0.3 seconds toggle the zoom. Resetting the time to 0 keeps a third tap
        /// from counting as another double tap.
        /// </summary>
        public void OnTapped()
        {
            var time = Time.time;
            if (time - m_LastTapTime <= 0.3)
            {
                ToogleScale();
                m_LastTapTime = 0;
            }
            else
            {
                m_LastTapTime = time;
            }
        }
    }
}
