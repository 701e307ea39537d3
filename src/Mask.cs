/*
 * Frames a rectangle on screen for the player: four dark sprites surround a see-through hole, a
 * hand and a circle point at it, and a tips board types out text beside it. Goto, or the separate
 * *Goto methods, only store target positions and sizes. Update then eases each object toward its
 * target every frame and rebuilds the hole through MaskGotoInner. Update does nothing until
 * MaskGoto sets m_Enabled, and Off clears that flag and hides every part.
 */
using UnityEngine;

public class Mask : MonoBehaviour
{

    /// <summary>
    /// The four dark panels around the hole; MaskGotoInner places each one half the hole size plus
    /// 512 units out from the hole's centre.
    /// </summary>
    public UI2DSprite m_Up;
    public UI2DSprite m_Down;
    public UI2DSprite m_Left;
    public UI2DSprite m_Right;

    public UIWidget m_TransparentMask;
    /// <summary>
    /// Shown by MaskGoto and hidden once the hole size settles on either axis, or when
    /// m_TTimeOutTimer runs out.
    /// </summary>
    public UIWidget m_T;
    public GameObject m_Mask;
    public UILabel m_TipsText;
    public GameObject m_Hand;
    public GameObject m_Circle;
    public GameObject m_TipsBoard;
    public UIWidget m_AreaBox;
    /// <summary>
    /// Full tip text that Update reveals into m_TipsText step by step; null means there is nothing
    /// to type.
    /// </summary>
    private string m_TipsContent = null;
    public UIButton m_CloseButton;

    /// <summary>
    /// Targets that Update eases toward, set by the *Goto methods.
    /// </summary>
    private Vector2 m_CirclePos;
    private Vector2 m_HandPos;
    private Vector2 m_TipsPos;
    private Vector2 m_MaskPos;

    /// <summary>
    /// m_Height and m_Width are the target hole size from MaskGoto; m_NowHeight and m_NowWidth are
    /// the animated size passed to MaskGotoInner each frame.
    /// </summary>
    private float m_Height;
    private float m_Width;
    private float m_NowHeight;
    private float m_NowWidth;

    private Vector2 m_HandSlideStart;
    private Vector2 m_HandSlideEnd;
    private bool m_HandSlide;
    /// <summary>
    /// Seconds left before m_T is hidden; any value of zero or below means no countdown is running.
    /// </summary>
    private float m_TTimeOutTimer = -1.0f;


    /// <summary>
    /// Seconds until the next reveal step; Update resets it to 0.05 after each step.
    /// </summary>
    private float m_TipsInterval = 0.05f;

    /// <summary>
    /// Side of the target where the hand and tips are placed; CENTER adds no offset.
    /// </summary>
    public enum TipsPosition
    {
        UP,
        CENTER,
        DOWN,
        LEFT,
        RIGHT,
    }

    private float m_MoveSpeed = 0.5f;
    private float m_ExpandSpeed = 0.1f;
    private bool m_Enabled = false;

    /// <summary>
    /// Used only for the hand's slide, so that part of the motion is capped at 2 units per second.
    /// </summary>
    float smoothTime = 0.1F;
    float maxSpeed = 2f;

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        if (false == m_Enabled)
            return;

        Vector3 currentVelocity = Vector3.zero;
        float currentheight = 0.0f;

        if (false == m_HandSlide)
            m_Hand.transform.position = Vector3.SmoothDamp(m_Hand.transform.position, m_HandPos, ref currentVelocity, 0.07f);
        else
        {
            Vector2 nowPos = m_Hand.transform.position;
            // When the hand is within 0.01 of the end, it jumps back to the start, so the slide
            // repeats until HandGoto clears m_HandSlide.
            if ((m_HandSlideEnd - nowPos).magnitude < 0.01f)
            {
                m_Hand.transform.position = m_HandSlideStart;
            }
            else
            {
                m_Hand.transform.position = Vector3.SmoothDamp(m_Hand.transform.position, m_HandSlideEnd, ref currentVelocity, smoothTime, maxSpeed);
            }

        }
        m_Circle.transform.position = Vector3.SmoothDamp(m_Circle.transform.position, m_CirclePos, ref currentVelocity, 0.07f);


        Vector2 newPos = Vector3.SmoothDamp(m_Mask.transform.position, m_MaskPos, ref currentVelocity, 0.07f);

        // Once a size is within 0.05 of its target it snaps there; this stops the easing and hides
        // m_T.
        if (Mathf.Abs(m_NowHeight - m_Height) < 0.05)
        {
            m_T.gameObject.SetActive(false);
            m_TTimeOutTimer = -1;
            m_NowHeight = m_Height;
        }
        else
            m_NowHeight = Mathf.SmoothDamp(m_NowHeight, m_Height, ref currentheight, 0.03f);

        if (Mathf.Abs(m_NowWidth - m_Width) < 0.05)
        {
            m_T.gameObject.SetActive(false);
            m_TTimeOutTimer = -1;
            m_NowWidth = m_Width;
        }
        else
            m_NowWidth = Mathf.SmoothDamp(m_NowWidth, m_Width, ref currentheight, 0.03f);

        // Fallback that hides m_T once the 1 second set by MaskGoto has passed, even if the size
        // is still moving.
        if (m_TTimeOutTimer > 0)
        {
            m_TTimeOutTimer -= Time.deltaTime;
            if (m_TTimeOutTimer <= 0)
                m_T.gameObject.SetActive(false);
        }

        MaskGotoInner(newPos, m_NowWidth, m_NowHeight);

        m_TipsInterval -= Time.deltaTime;

        // Reveals one character per 0.05 s. A '[' pulls in everything up to the next ']' in one
        // step, so a bracketed tag never shows half-typed. For example, with content "a[b]c" and
        // text "a", index walks from 2 to 4 and the text becomes "a[b]".
        if (m_TipsContent != null && m_TipsText.text.Length < m_TipsContent.Length && m_TipsInterval <= 0)
        {
            int index = m_TipsText.text.Length + 1;
            if (m_TipsContent[index - 1] == '[')
            {
                while (m_TipsContent[index - 1] != ']' && index < m_TipsContent.Length)
                    ++index;
            }
            m_TipsText.text = m_TipsContent.Substring(0, index);
            m_TipsInterval = 0.05f;
        }

        Vector2 newTipsPos = Vector3.SmoothDamp(m_TipsBoard.transform.position, m_TipsPos, ref currentVelocity, 0.05f);
        m_TipsBoard.transform.position = newTipsPos;
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// Shows or hides the hand and the circle together.
    /// </summary>
    public void ShowHand(bool show)
    {
        m_Hand.gameObject.SetActive(show);
        m_Circle.SetActive(show);
    }

    public void CircleGoto(bool show, Vector2 position)
    {
        if (show)
        {
            m_Circle.gameObject.SetActive(true);
            m_CirclePos = position;
        }
        else
            m_Circle.gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts a repeating slide gesture: the circle is hidden and the hand jumps to start at once.
    /// </summary>
    public void HandSlide(Vector2 start, Vector2 end)
    {
        m_Hand.gameObject.SetActive(true);
        m_Circle.SetActive(false);

        m_HandSlide = true;
        m_HandSlideStart = start;
        m_HandSlideEnd = end;
        m_Hand.transform.position = start;
    }

    /// <summary>
    /// Turns off slide mode and sets the hand's eased target just outside the chosen side of the
    /// target. The hand is rotated so it faces the target.
    /// </summary>
    public void HandGoto(bool show, Vector2 position, TipsPosition tipsPosition, int width = 0, int height = 0)
    {
        m_HandSlide = false;
        if (show)
        {
            Vector2 nowposition = position;

            Vector3 euler = Vector3.zero;

            switch (tipsPosition)
            {
                case TipsPosition.UP:
                    // With height 100 the offset is 0.0025 * (50 + 32) = 0.205; integer division
                    // makes height 101 give the same result.
                    nowposition.y += 0.0025f * (height / 2 + 32);
                    euler = new Vector3(0, 0, 180);
                    break;
                case TipsPosition.DOWN:
                    nowposition.y -= 0.0025f * (height / 2 + 32);
                    euler = new Vector3(0, 0, 0);
                    break;
                case TipsPosition.LEFT:
                    nowposition.x -= 0.0025f * (width / 2 + 32);
                    euler = new Vector3(0, 0, -90);
                    break;
                case TipsPosition.RIGHT:
                    nowposition.x += 0.0025f * (width / 2 + 32);
                    euler = new Vector3(0, 0, 90);
                    break;
                default:
                    break;
            }

            m_Hand.gameObject.SetActive(true);

            m_HandPos = nowposition;
            m_Hand.transform.eulerAngles = euler;
        }
        else
            m_Hand.gameObject.SetActive(false);
    }

    public void TipsGoto(bool show, Vector2 position, TipsPosition tipsPosition = TipsPosition.CENTER, string tips = "", int width = 0, int height = 0)
    {
        if (show)
        {
            Vector2 nowposition = position;
            m_TipsBoard.gameObject.SetActive(true);

            // Adds 8 for each full 12 characters: 30 characters give 16. Only UP and DOWN use this
            // value.
            int count = tips.Length / 12 * 8;

            switch (tipsPosition)
            {
                case TipsPosition.UP:
                    nowposition.y += 0.0025f * (height / 2 + 80 + count);
                    break;
                case TipsPosition.DOWN:
                    nowposition.y -= 0.0025f * (height / 2 + 80 + count);
                    break;
                case TipsPosition.LEFT:
                    // LEFT and RIGHT use a fixed 150 in place of the text-length term.
                    nowposition.x -= 0.0025f * (width / 2 + 80 + 150);
                    break;
                case TipsPosition.RIGHT:
                    nowposition.x += 0.0025f * (width / 2 + 80 + 150);
                    break;
                default:
                    break;
            }

            // Moves the board to its target for a moment to turn the world target into local
            // space. The local position is clamped to ±90 x and ±330 y, the clamped spot is read
            // back as the world target, and the old position is restored so Update eases from
            // there.
            Vector3 oldposition = m_TipsBoard.transform.position;
            m_TipsBoard.transform.position = nowposition;
            Vector2 tem = m_TipsBoard.transform.localPosition;
            tem.x = Mathf.Clamp(tem.x, -90, 90);
            tem.y = Mathf.Clamp(tem.y, -330, 330);
            m_TipsBoard.transform.localPosition = tem;
            m_TipsPos = m_TipsBoard.transform.position;


            m_TipsBoard.transform.position = oldposition;
            // Clearing the text restarts the typed reveal from the first character.
            m_TipsText.text = string.Empty;
            m_TipsContent = tips;

            // With false this only rewinds the board's alpha tween.
            FadeTipsBoard(false);
        }
        else
            m_TipsBoard.gameObject.SetActive(false);
    }

    /// <summary>
    /// Builds the hole around the mask's origin. The area box and the left and right panels take
    /// the hole's height, and the up and down panels are only moved.
    /// </summary>
    private void MaskGotoInner(Vector2 position, float width, float height)
    {
        m_AreaBox.height = (int)height;
        m_AreaBox.width = (int)width;

        m_Mask.gameObject.SetActive(true);
        m_Left.height = (int)height;
        m_Right.height = (int)height;


        Vector2 newposition;

        newposition.x = -width / 2.0f - 512;
        newposition.y = 0;
        m_Left.gameObject.transform.localPosition = newposition;

        newposition.x = width / 2.0f + 512;
        newposition.y = 0;
        m_Right.gameObject.transform.localPosition = newposition;

        newposition.x = 0;
        newposition.y = height / 2 + 512;
        m_Up.gameObject.transform.localPosition = newposition;

        newposition.x = 0;
        newposition.y = -height / 2 - 512;
        m_Down.gameObject.transform.localPosition = newposition;

        m_Mask.gameObject.transform.position = position;

        m_AreaBox.gameObject.transform.position = position;

        // At zero height the side panels are hidden.
        if (height == 0)
        {
            m_Left.gameObject.SetActive(false);
            m_Right.gameObject.SetActive(false);
        }
        else
        {
            m_Left.gameObject.SetActive(true);
            m_Right.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Stores targets for Update and enables it. It also resets the panel colour to alpha 120,
    /// which replaces any SetMaskAlpha value, and starts m_T's 1 second timeout.
    /// </summary>
    public void MaskGoto(Vector2 position, int width, int height, bool showBox)
    {
        m_Enabled = true;

        m_MaskPos = position;
        m_Width = width;
        m_Height = height;

        m_CloseButton.gameObject.SetActive(true);

        if (showBox)
            m_AreaBox.gameObject.SetActive(true);
        else
            m_AreaBox.gameObject.SetActive(false);

        Color32 newcolor = new Color32(0, 0, 0, 120);
        m_Up.color = newcolor;
        m_Down.color = newcolor;
        m_Left.color = newcolor;
        m_Right.color = newcolor;

        m_T.gameObject.SetActive(true);
        m_TTimeOutTimer = 1.0f;
    }

    public void TransparentMask(bool on)
    {
        m_TransparentMask.gameObject.SetActive(on);
    }

    /// <summary>
    /// Moves everything to one target in turn; an empty tips string hides the board instead.
    /// </summary>
    public void Goto(Vector2 position, int width, int height, TipsPosition tipsPosition, string tips, bool showBox = true)
    {
        CircleGoto(true, position);
        MaskGoto(position, width, height, showBox);
        HandGoto(true, position, tipsPosition, width, height);
        TipsGoto(tips != string.Empty, position, tipsPosition, tips, width, height);
    }

    public void Off()
    {
        m_Enabled = false;
        m_Mask.gameObject.SetActive(false);
        m_CloseButton.gameObject.SetActive(false);
        m_TipsBoard.gameObject.SetActive(false);
        m_Hand.gameObject.SetActive(false);
        m_Circle.gameObject.SetActive(false);
        m_TransparentMask.gameObject.SetActive(false);
        m_AreaBox.gameObject.SetActive(false);
    }

    /// <summary>
    /// This alpha lasts until the next MaskGoto call.
    /// </summary>
    public void SetMaskAlpha(byte a)
    {
        Color32 newcolor = new Color32(0, 0, 0, a);
        m_Up.color = newcolor;
        m_Down.color = newcolor;
        m_Left.color = newcolor;
        m_Right.color = newcolor;
    }

    public void SetAreaBoxOff()
    {
        m_AreaBox.gameObject.SetActive(false);
    }

    /// <summary>
    /// Needs a TweenAlpha on the tips board. It always rewinds the tween, and plays it forward only
    /// when forward is true.
    /// </summary>
    public void FadeTipsBoard(bool forward)
    {
        TweenAlpha tweenalpha = m_TipsBoard.GetComponent<TweenAlpha>();
        tweenalpha.ResetToBeginning();
        if (forward)
        {
            tweenalpha.PlayForward();
        }
        else
        {

        }
    }
}
