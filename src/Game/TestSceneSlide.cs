/*
 * Scrolls the main camera sideways across a looping, layered background and keeps the layers in
 * parallax, working in this object's local space. Update moves the camera toward m_TargetX and
 * shifts the middle, far and very-near tiles by their follow factors. When sliding is on, it also
 * moves whichever of each layer's two tiles falls behind so the ground never ends. MoveTo, FlyTo
 * and Stop set the target, and FlyTo also lays the tiles out again. The Set...Sprite methods load
 * layer textures asynchronously, and LoaderCallback builds each sprite.
 */
using UnityEngine;

namespace Game
{
    public class TestSceneSlide : MonoBehaviour {

        private GameObject m_MainCamera;

        public GameObject[] m_VeryNear;
        public GameObject[] m_Near;
        public GameObject[] m_Middle;
        public GameObject[] m_Far;
        public GameObject[] m_Left;
        public GameObject[] m_Right;

        public GameObject m_LeftParticle;
        public GameObject m_RightParticle;

        /// <summary>
        /// The signed step speed of the previous frame. A sign change against the new step marks a
        /// reversal of direction.
        /// </summary>
        private float m_SlidingSpeedLastTime;

        /// <summary>
        /// The Time.time of the last reversal. For two seconds after it, the step speed ramps up
        /// from zero.
        /// </summary>
        private float m_RevertTime;

        private float m_SlidingSpeed=2;

        private bool m_Slide = true;

        /// <summary>
        /// The fraction of the camera's step that each layer's tiles are moved. The positive
        /// factors make those layers drift with the camera so they look slower, and the negative
        /// very-near factor moves against it so that layer looks faster. The near layer is never
        /// moved here.
        /// </summary>
        private float m_MiddleFollowSpeedFactor=0.45f;
        private float m_FarFollowSpeedFactor=0.8f;
        private float m_VeryNearFollowSpeedFactor=-0.3f;

        /// <summary>
        /// A value of -1 means no target, and Update does nothing while it holds. Stop relies on
        /// this, so a target of exactly -1 acts as a stop.
        /// </summary>
        private float m_TargetX=-1;
        /// <summary>
        /// Stays -1 until the first move or fly, and that value makes MoveTo fly.
        /// </summary>
        private float m_NowX=-1;


        private string m_NowSprite;

        private int m_CurrentVeryNearIndex = 0;//离我们很近的背景中，目前我们从右到左数的第几个背景是主背景
        private int m_CurrentNearIndex = 0;
        private int m_CurrentMiddleIndex = 0;
        private int m_CurrentFarIndex = 0;


    	// Use this for initialization
    	void Start () {
    		m_MainCamera=Camera.main.gameObject;
    	}
    	
    	// Update is called once per frame
    	void Update () {

            if (m_TargetX == -1)
            {
                return;
            }

            //这两个变量标记移动的方向
            float moveDelta;
            int moveDirectionFlag=0;

            //摄像机的世界坐标
            Vector3 actualPos = m_MainCamera.gameObject.transform.position;
            //相对自己所在地图的本地坐标
            Vector3 reletivePos=this.gameObject.transform.InverseTransformPoint(actualPos);

            

            //开始判断移动的目的地在我左边还是右边
            if (reletivePos.x > m_TargetX)
            {
                moveDelta = -m_SlidingSpeed;
                moveDirectionFlag = 1;
            }
            else if (reletivePos.x < m_TargetX)
            {
                moveDelta = m_SlidingSpeed;
                moveDirectionFlag = -1;
            }
            else
            {
                //当前位置正好就是目的地
                return;
            }

            //为了实现平滑的移动，当移动方向改变的时候有一个slowdown的动作
            if (m_SlidingSpeedLastTime * moveDelta < 0)
            {
                // On the first frame there is no previous speed, so the product is 0 and no
                // reversal is recorded.
                m_RevertTime = Time.time;
            }
            if (Time.time - m_RevertTime < 2)
            {
                // Lerp clamps its factor, so the speed grows linearly over two seconds. Example:
                // with speed 2, the step speed one second after a reversal is 1. Because
                // m_RevertTime starts at 0, the first two seconds of play ramp the same way.
                moveDelta = Mathf.Lerp( 0  ,moveDelta,(Time.time-m_RevertTime)*0.5f);
            }

            float delta = Time.deltaTime;

            float origin_x = reletivePos.x;


            reletivePos.x += moveDelta * delta;

            // The product goes negative only when the step carried the camera past the target. The
            // camera is then snapped to the target, and delta becomes the time that move needed,
            // so the layers move only as far as the camera did. Example: from 4.9 toward 5 at
            // speed 2 with deltaTime 0.1, the camera would reach 5.1; it is set to 5 and delta
            // becomes 0.05.
            if ((reletivePos.x-m_TargetX) * moveDirectionFlag <0)
            {
                float move=origin_x - m_TargetX;
                delta=Mathf.Abs(move / moveDelta);
                reletivePos.x = m_TargetX;
            }


            //赋值
            m_MainCamera.gameObject.transform.position = this.gameObject.transform.TransformPoint(reletivePos);
            m_NowX = reletivePos.x;


            //其他远景等跟随移动
            for (int i = 0; i < 2; i++)
            {
                // Only indexes 0 and 1 are used, so every layer array needs at least two tiles.
                Vector3 middleTemp = m_Middle[i].gameObject.transform.localPosition;
                Vector3 farTemp = m_Far[i].gameObject.transform.localPosition;
                Vector3 verynearTemp = m_VeryNear[i].gameObject.transform.localPosition;
                middleTemp.x += moveDelta * m_MiddleFollowSpeedFactor * delta;
                farTemp.x += moveDelta * m_FarFollowSpeedFactor * delta;
                verynearTemp.x += moveDelta * m_VeryNearFollowSpeedFactor * delta;

                m_Middle[i].gameObject.transform.localPosition = middleTemp;
                m_Far[i].gameObject.transform.localPosition = farTemp;
                m_VeryNear[i].gameObject.transform.localPosition = verynearTemp;
            }

            //无限地图拼接
            if (m_Slide)
            {
                // Each layer has two tiles 7.2 apart, and its index names the tile the camera is
                // over. Moving right, once the camera is more than 6.0 past the current tile, that
                // tile jumps 14.4 ahead of its partner, and the partner becomes current. Example:
                // tiles at 0 and 7.2 with the camera at 6.1 move tile 0 to 14.4 and make tile 1
                // current.
                if (moveDirectionFlag == -1)
                {
                    //方向向右
                    if (reletivePos.x - m_VeryNear[m_CurrentVeryNearIndex].gameObject.transform.localPosition.x > 6.0f)
                    {
                        Vector3 t = m_VeryNear[m_CurrentVeryNearIndex].gameObject.transform.localPosition;
                        t.x += 14.4f;
                        m_VeryNear[m_CurrentVeryNearIndex].gameObject.transform.localPosition = t;
                        m_CurrentVeryNearIndex = GetNextIndex(m_CurrentVeryNearIndex);
                    }

                    if (reletivePos.x - m_Near[m_CurrentNearIndex].gameObject.transform.localPosition.x > 6.0f)
                    {
                        Vector3 t = m_Near[m_CurrentNearIndex].gameObject.transform.localPosition;
                        t.x += 14.4f;
                        m_Near[m_CurrentNearIndex].gameObject.transform.localPosition = t;
                        m_CurrentNearIndex = GetNextIndex(m_CurrentNearIndex);
                    }

                    if (reletivePos.x - m_Middle[m_CurrentMiddleIndex].gameObject.transform.localPosition.x > 6.0f)
                    {
                        Vector3 t = m_Middle[m_CurrentMiddleIndex].gameObject.transform.localPosition;
                        t.x += 14.4f;
                        m_Middle[m_CurrentMiddleIndex].gameObject.transform.localPosition = t;
                        m_CurrentMiddleIndex = GetNextIndex(m_CurrentMiddleIndex);
                    }

                    if (reletivePos.x - m_Far[m_CurrentFarIndex].gameObject.transform.localPosition.x > 6.0f)
                    {
                        Vector3 t = m_Far[m_CurrentFarIndex].gameObject.transform.localPosition;
                        t.x += 14.4f;
                        m_Far[m_CurrentFarIndex].gameObject.transform.localPosition = t;
                        m_CurrentFarIndex = GetNextIndex(m_CurrentFarIndex);
                    }
                }
                else
                {
                    //方向向左
                    if (reletivePos.x < m_VeryNear[m_CurrentVeryNearIndex].gameObject.transform.localPosition.x- 1.2f)
                    {
                        int next = GetNextIndex(m_CurrentVeryNearIndex);
                        Vector3 t = m_VeryNear[next].gameObject.transform.localPosition;
                        t.x -= 14.4f;
                        m_VeryNear[next].gameObject.transform.localPosition = t;
                        m_CurrentVeryNearIndex = next;
                    }

                    if (reletivePos.x < m_Near[m_CurrentNearIndex].gameObject.transform.localPosition.x - 1.2)
                    {
                        int next=GetNextIndex(m_CurrentNearIndex);
                        Vector3 t = m_Near[next].gameObject.transform.localPosition;
                        t.x -= 14.4f;
                        m_Near[next].gameObject.transform.localPosition = t;
                        m_CurrentNearIndex = next;
                    }

                    if (reletivePos.x < m_Middle[m_CurrentMiddleIndex].gameObject.transform.localPosition.x - 1.2)
                    {
                        int next = GetNextIndex(m_CurrentMiddleIndex);
                        Vector3 t = m_Middle[next].gameObject.transform.localPosition;
                        t.x -= 14.4f;
                        m_Middle[next].gameObject.transform.localPosition = t;
                        m_CurrentMiddleIndex = next;
                    }

                    if (reletivePos.x < m_Far[m_CurrentFarIndex].gameObject.transform.localPosition.x - 1.2)
                    {
                        int next = GetNextIndex(m_CurrentFarIndex);
                        Vector3 t = m_Far[next].gameObject.transform.localPosition;
                        t.x -= 14.4f;
                        m_Far[next].gameObject.transform.localPosition = t;
                        m_CurrentFarIndex = next;
                    }
                }
            }

            // The early returns skip this line, so a frame spent at the target keeps the previous
            // speed for the reversal check.
            m_SlidingSpeedLastTime = moveDelta;

    	}

        /// <summary>
        /// The &amp;&amp; binds tighter than the ||. So the camera flies whenever no position is
        /// known yet, even with noFly set, and otherwise flies only for jumps over 8 units when
        /// noFly is false. The new speed is stored only on the slide branch, so a fly keeps the old
        /// m_SlidingSpeed.
        /// </summary>
        public void MoveTo(float x,float speed,bool noFly=false)
        {
            //距离太远直接飞到x附近，否则向x移动
            if (m_NowX == -1 || ( Mathf.Abs(m_NowX - x) >8)  && !noFly)
            {
                FlyTo(x);
            }
            else
            {
                m_SlidingSpeed = speed;
            }

            m_TargetX = x;
        }

        public void Stop()
        {

            m_TargetX = -1;
        }

        /// <summary>
        /// Places tile 0 of every layer at sceneDest and tile 1 one tile width, 7.2, to its right,
        /// keeping y and z.
        /// </summary>
        private void setBackgroundPosition( float sceneDest)
        {
            Vector3 temp = m_VeryNear[0].gameObject.transform.localPosition;
            temp.x = sceneDest;
            m_VeryNear[0].gameObject.transform.localPosition = temp;

            temp = m_Near[0].gameObject.transform.localPosition;
            temp.x = sceneDest;
            m_Near[0].gameObject.transform.localPosition = temp;


            temp = m_Middle[0].gameObject.transform.localPosition;
            temp.x = sceneDest;
            m_Middle[0].gameObject.transform.localPosition = temp;


            temp = m_Far[0].gameObject.transform.localPosition;
            temp.x = sceneDest;
            m_Far[0].gameObject.transform.localPosition = temp;


            sceneDest += 7.2f;

            temp = m_VeryNear[1].gameObject.transform.localPosition;
            temp.x = sceneDest;
            m_VeryNear[1].gameObject.transform.localPosition = temp;


            temp = m_Near[1].gameObject.transform.localPosition;
            temp.x = sceneDest;
            m_Near[1].gameObject.transform.localPosition = temp;


            temp = m_Middle[1].gameObject.transform.localPosition;
            temp.x = sceneDest;
            m_Middle[1].gameObject.transform.localPosition = temp;


            temp = m_Far[1].gameObject.transform.localPosition;
            temp.x = sceneDest;
            m_Far[1].gameObject.transform.localPosition = temp;
        }


        public void FlyTo(float x)
        {
            m_TargetX = x;
            // The cast truncates toward zero, which snaps x to a multiple of the 7.2 tile width.
            // Example: x 16 gives round 2, tiles at 14.4 and 21.6, and the camera at 16. For a
            // negative x such as -3, round is 0 and the camera lands left of tile 0.
            int round = (int)(x / 7.2f);
            float sceneDest = round * 7.2f;
            setBackgroundPosition(sceneDest);

            m_NowX = x;

            //多余的余数部分多出来的由主背景来弥补
            Vector3 actualPos = m_MainCamera.gameObject.transform.position;
            Vector3 reletivePos=this.gameObject.transform.InverseTransformPoint(actualPos);
            reletivePos.x = x;
            m_MainCamera.gameObject.transform.position = this.gameObject.transform.TransformPoint(reletivePos);

            // Tile 0 of each layer now sits at sceneDest, so it becomes the current tile again.
            m_CurrentVeryNearIndex = 0;
            m_CurrentNearIndex = 0;
            m_CurrentMiddleIndex = 0;
            m_CurrentFarIndex = 0;
        }

        /// <summary>
        /// Subtracts x from the local x of the camera and of both tiles in every layer, so they
        /// shift together and keep their spacing. m_TargetX and m_NowX are not changed here.
        /// </summary>
        public void FixBack(float x)
        {
            Fix(m_MainCamera, x);
            for (int i = 0; i < 2; i++)
            {
                Fix(m_VeryNear[i],x);
                Fix(m_Near[i],x);
                Fix(m_Middle[i], x);
                Fix(m_Far[i], x);
            }
        }

        private void Fix(GameObject ToFix, float x)
        {
            Vector3 now = ToFix.gameObject.transform.localPosition;
            now.x -= x;
            ToFix.gameObject.transform.localPosition = now;
        }

        private int GetNextIndex(int i)
        {
            return (i + 1) % 2;
        }

        /// <summary>
        /// When this is false, Update still moves the camera and the layers but stops moving tiles
        /// ahead.
        /// </summary>
        public void SetSlide(bool slide)
        {
            m_Slide = slide;
        }

        // Called  when subsequents load
        void LoaderCallback(bool success, LoadAssetParamBase param, UnityEngine.Object asset)
        {
            // param is expected to be the LoadAssetParamGo passed by the Set...Sprite methods, and
            // the object it holds carries the SpriteRenderer.
            LoadAssetParamGo p = param as LoadAssetParamGo;
            SpriteRenderer spriteRender = p.spriteRender.GetComponent<SpriteRenderer>();
            if (success)
            {
                Texture2D t = asset as Texture2D;
                Vector2 pivot = new Vector2(0.5f, 0.5f);
                // The pivot comes from the texture name. Middle and far tiles hang from their top
                // edge, very-near tiles stand on their bottom edge, and all others, including
                // near, left and right, are centred.
                if( t.name.Contains("middle") || t.name.Contains("far"))
                {
                    pivot.y = 1;
                }
                else if (t.name.Contains("verynear"))
                {
                    pivot.y = 0;
                }else
                {
                    pivot.y = 0.5f;
                }

                Sprite pic = Sprite.Create(t, new Rect(0, 0, t.width, t.height), pivot);
                spriteRender.sprite = pic;
            }
            else
            {
                spriteRender.sprite = null;
            }
        }


        public void SetLeftRightSprite(string spriteName)
        {
            string tmp;
            // Loads spriteName_left_1 and _2 into m_Left[0] and [1], and the right ones the same
            // way. The loads are asynchronous, so the sprites change only when LoaderCallback
            // runs.
            for (int i = 1; i <= 2; i++)
            {
                tmp = spriteName + "_left_" + i;
                Global.GetAssetLoader().ResourcesLoadAsync("sprite", tmp, LoaderCallback, new LoadAssetParamGo(m_Left[i-1]));
            }

            for (int i = 1; i <= 2; i++)
            {
                tmp = spriteName + "_right_" + i;
                Global.GetAssetLoader().ResourcesLoadAsync("sprite", tmp, LoaderCallback, new LoadAssetParamGo(m_Right[i-1]));
            }
        }

        public void SetLeftRightParticle(bool show)
        {
            m_LeftParticle.SetActive(show);
            m_RightParticle.SetActive(show);
        }

        public void SetGroundSprite(string spriteName)
        {
            if (spriteName == m_NowSprite )
            {
                return;
            }

            string tmp;
            for (int i = 1; i <= 2; i++)
            {
                // Each asset name carries the layer word that LoaderCallback reads to choose the
                // pivot, so renaming these parts changes how the tiles are anchored.
                tmp = spriteName + "_verynear_" + i;
                Global.GetAssetLoader().ResourcesLoadAsync("sprite", tmp, LoaderCallback, new LoadAssetParamGo(m_VeryNear[i-1]));
            }

            for (int i = 1; i <= 2; i++)
            {
                tmp = spriteName + "_far_"+ i;
                Global.GetAssetLoader().ResourcesLoadAsync("sprite", tmp, LoaderCallback, new LoadAssetParamGo(m_Far[i-1]));
            }

            for (int i = 1; i <= 2; i++)
            {
                tmp = spriteName + "_middle_" + i;
                Global.GetAssetLoader().ResourcesLoadAsync("sprite", tmp, LoaderCallback, new LoadAssetParamGo(m_Middle[i-1]));
            }

            for (int i = 1; i <= 2; i++)
            {
                tmp = spriteName + "_near_" + i;
                Global.GetAssetLoader().ResourcesLoadAsync("sprite", tmp, LoaderCallback, new LoadAssetParamGo(m_Near[i-1]));
            }
        }


    }
}
