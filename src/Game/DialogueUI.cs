/*
 * Plays a queued dialogue group in a panel with a portrait on each side and text that types itself
 * out. ShowUI copies a group's entry ids into m_CurGroupList and sets m_Shoot, so the next Update
 * calls OnUpdateContent. OnUpdateContent turns the first entry that has data into text, head name
 * and speaker, and passes them to ShowUIContent. ShowUIContent picks the left or right portrait by
 * looking the head name up in the two head sets, and Update then reveals m_ContentTarget one step
 * every 0.05 seconds. Clicks and the Yes/No buttons complete the text, move to the next entry or
 * call CloseUI, which raises OnPlayEnd and drops all subscribers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game;

namespace Game
{
public class DialogueUI : MonoBehaviour {
    
    public delegate void PlayEndNotifyer();
    public delegate void ButtonClickedNotifyer(bool yes);
    /// <summary>
    /// Raised once by CloseUI just before both events are cleared, so a subscriber only hears about
    /// the dialogue it subscribed for.
    /// </summary>
    public event PlayEndNotifyer OnPlayEnd;
    /// <summary>
    /// Raised with true by OnYesClicked and with false by OnNoClicked; CloseUI also clears it.
    /// </summary>
    public event ButtonClickedNotifyer OnButtonClicked;

    /// <summary>
    /// Whether the left portrait has played its in-animation and is on screen; ShowUI resets both
    /// flags, and ShowUIContent leaves at most one of them true.
    /// </summary>
    bool leftHeadShowed = false;
    bool rightHeadShowed = false;
    /// <summary>
    /// Head names in this set show on the right and those in leftHeadSet on the left; a head in
    /// neither set changes the text and buttons but leaves both portraits as they were.
    /// </summary>
    private HashSet<string> rightHeadSet = new HashSet<string>();
    private HashSet<string> leftHeadSet  = new HashSet<string>();

    public Animation animatorObjectL;
    public Animation animatorObjectR;
    public UI2DSprite m_HeadIconL;
    public UI2DSprite m_HeadIconR;
    public UILabel m_ActorNameL;        // 左边演员名称
    public UILabel m_ActorNameR;        // 右边演员名称
    public UILabel m_Content;           // 内容
    public GameObject m_Back;           // 后面底托

    public UIButton m_YesButton;        // 选择按钮
    public UIButton m_NoButton;         // 选择按钮
    public GameObject m_Hand;           // 手指
    bool m_Shoot = false;
    /// <summary>
    /// Guards InitHead: Start, Update and ShowUIContent all call it while this is false, so the
    /// head sets are filled before the first lookup even if ShowUIContent runs before Start.
    /// </summary>
    bool m_Init = false;
    /// <summary>
    /// Entry ids of the current group that have not been shown yet; OnUpdateContent removes each
    /// entry as it shows it.
    /// </summary>
    List<int> m_CurGroupList = new List<int>();

	// Use this for initialization
	void Start ()
    {
        InitHead();
	}
    void InitHead()
    {
        rightHeadSet.Add("boy_guider_head_1");
        rightHeadSet.Add("boy_guider_head_2");
        rightHeadSet.Add("boy_guider_head_3");
        rightHeadSet.Add("girl_guider_head_1");
        rightHeadSet.Add("girl_guider_head_2");
        rightHeadSet.Add("girl_guider_head_3");
        rightHeadSet.Add("daboluo_head");

        leftHeadSet.Add("cain_head");
        leftHeadSet.Add("leah_head");
        leftHeadSet.Add("tyrael_head");
        leftHeadSet.Add("bar_head_big");
        leftHeadSet.Add("hun_head_big");
        leftHeadSet.Add("mon_head_big");
        leftHeadSet.Add("sor_head_big");
        m_Init = true;
    }
	
    /// <summary>
    /// Full text being typed out; it stays null until the first ShowUIContent, and while it is null
    /// Update types nothing.
    /// </summary>
    string m_ContentTarget = null;
	
    /// <summary>
    /// Seconds until the next reveal step; Update lowers it every frame, even when idle, so the
    /// first step of a new text usually comes on the first frame.
    /// </summary>
    float m_TipsInterval = 0.05f;
	
	// Update is called once per frame
	void Update ()
    {
        if (!m_Init)
        {
            InitHead();
        }
        if (m_Shoot)
        {
            OnUpdateContent();
            m_Shoot = false;
        }

        m_TipsInterval -= Time.deltaTime;
        if (m_ContentTarget != null && m_Content.text.Length < m_ContentTarget.Length && m_TipsInterval <= 0f)
        {
            int nLen = m_Content.text.Length + 1;
            // A '[' starts an NGUI markup tag, so the reveal jumps to its closing ']' and the tag
            // appears whole. Example: with target "Hi [ff0000]x" and "Hi " shown, nLen is 4 and
            // index 3 is '['. The loop stops at index 10, so the label becomes "Hi [ff0000]", and
            // the next step adds "x".
            if (m_ContentTarget[nLen-1] == '[')
            {
                do
                {
                    nLen++;
                }
                while (m_ContentTarget[nLen-1] != ']' && nLen < m_ContentTarget.Length);
            }
            m_Content.text = m_ContentTarget.Substring(0, nLen);
            m_TipsInterval = 0.05f;
        }
	}

    void OnEnable()
    {

    }
    void OnDisable()
    {
    }

    //必须间隔1帧read， 因为第一帧内赋值多次不成功
    public void ShowUI(int groupID)
    {
        // Both flags are cleared so that the first entry plays the in-animation on its side.
        leftHeadShowed = false;
        rightHeadShowed = false;
        m_HeadIconL.gameObject.SetActive(true);
        m_HeadIconR.gameObject.SetActive(true);
        Color cColorL = m_HeadIconL.color;
        Color cColorR = m_HeadIconR.color;
        // Both portraits are activated at alpha 0.01, so they are present but nearly invisible.
        cColorL.a = 0.01f;
        cColorR.a = 0.01f;
        m_HeadIconL.color = cColorL;
        m_HeadIconR.color = cColorR;
        
        List<int> lGroup = Game.dialogmgr.GetDialogGroup(groupID);
        // An unknown group ends the dialogue at once through CloseUI, so OnPlayEnd still fires.
        if (lGroup == null)
        {
            Game.GameLogError("can not find dialogue group " + groupID.ToString());
            CloseUI();
            return;
        }
        foreach (int item in lGroup)
        {
            m_CurGroupList.Add(item);
        }
        m_Shoot = true;
    }
    public void CloseUI()
    {
        m_CurGroupList.Clear();
        // Fired before the events are cleared, so the handlers of this dialogue do not carry over
        // to the next ShowUI.
        if (OnPlayEnd != null)
        {
            OnPlayEnd();
        }

        OnButtonClicked = null;
        OnPlayEnd = null;

        UiManager ui = Global.GetUiManager();
        // The UI manager is told this panel has closed; the panel does not deactivate itself here.
        ui.CloseNotify(this.gameObject);
    }
    void OnUpdateContent()
    {
        // Shows only the first id that has dialogue data; ids with no data are passed over and
        // stay in the list.
        foreach (int item in m_CurGroupList)
        {
            DialogueData data = Game.dialogmgr.GetDialogData(item);
            if (data != null)
            {
                ActorData[] actors = new ActorData[4];
                // 头像
                string head = string.Empty;
                // 名称
                string actorName = string.Empty;
                for (int i = 0 ; i < 4 ; i++)
                {
                    actors[i] = Game.actors.FindActor(i);
                }

                // "#n" names an actor slot: for "#2" the speaker is actors[2] and the head is that
                // actor's head name plus "_big". Only the single character after '#' is read, as a
                // digit from 0 to 3.
                if (data.m_UIHead[0] == '#')
                {
                    int num = -1;
                    num = System.Convert.ToInt32(data.m_UIHead[1].ToString());

                    if (actors[num] != null)
                    {
                        actorName = actors[num].name;
                        head = actors[num].head + "_big";
                    }
                }
                else if (data.m_UIHead == "guider")
                {
                    // The guider head is built from the player's gender and HeadIndex: a male
                    // player with HeadIndex 1 gets "boy_guider_head_2", which is one of the
                    // right-side heads.
                    if (Game.player.Gender == GENDER.MALE)
                    {
                        head = "boy_";
                    }
                    else
                    {
                        head = "girl_";
                    }
                    head += data.m_UIHead + "_head_" + (Game.player.HeadIndex + 1);
                    actorName = Game.player.Name;
                }
                else 
                {
                    head = data.m_UIHead;
                    actorName = data.m_UIName;
                }

                string strContent = data.m_UIContent  ;
                // "#guider" becomes the player's name, and "#0" to "#3" become the names of the
                // actors found in those slots; placeholders for empty slots stay as written.
                strContent = strContent.Replace("#guider", Game.player.Name);
                for (int i = 0; i < 4 ; i++)
                {
                    if (actors[i] != null)
                        strContent = strContent.Replace("#" + i, actors[i].name);
                }

                ShowUIContent(strContent, head, actorName, data.m_IsChoose);

                // Removing and breaking go together: once the list has changed, the foreach must
                // not move on.
                m_CurGroupList.Remove(item);
                break;
            }
        }
    }
    /// <summary>
    /// 加载左边头像完毕回调
    /// </summary>
    /// <param name="goo"></param>
    private void CallbackForLeftHeadIcon(Texture2D goo)
    {
        m_HeadIconL.sprite2D = Sprite.Create(goo, new Rect(0, 0, goo.width, goo.height), new Vector2(0.5f, 0.5f));
    }
    /// <summary>
    /// 加载右边头像完毕回调
    /// </summary>
    /// <param name="goo"></param>
    private void CallbackForRightHeadIcon(Texture2D goo)
    {
        m_HeadIconR.sprite2D = Sprite.Create(goo, new Rect(0, 0, goo.width, goo.height), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// Expects param to be a LoadAssetParamGo; on failure the target sprite is cleared rather than
    /// left showing the previous head.
    /// </summary>
    private void LoaderCallback(bool success, LoadAssetParamBase param, UnityEngine.Object asset)
    {
        LoadAssetParamGo spriteParam = param as LoadAssetParamGo;
        UI2DSprite render = spriteParam.spriteRender.GetComponent<UI2DSprite>();
        if (success)
        {
            Texture2D t = asset as Texture2D;
            Sprite c = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
            render.sprite2D = c;
        }
        else
        {
            render.sprite2D = null;
        }
    }

    /// <summary>
    /// IsChoose picks the controls: 1 shows only Yes, 2 shows Yes and No, and 0 shows the hand that
    /// means click to continue. Any other value hides the buttons, the hand and the backing.
    /// </summary>
    public void ShowUIContent(string UIContent, string  headName, string actorName, int IsChoose)
    {
        if (!m_Init)
        {
            InitHead();
        }
        // Emptying the label restarts the typing in Update from the first character.
        m_Content.text = string.Empty;
        m_ContentTarget = UIContent;
        if (IsChoose == 1)
        {
            m_NoButton.gameObject.SetActive(false);
            m_YesButton.gameObject.SetActive(true);
            m_Hand.gameObject.SetActive(false);
            m_Back.gameObject.SetActive(true);
        }
        else if (IsChoose == 2)
        {
            m_NoButton.gameObject.SetActive(true);
            m_YesButton.gameObject.SetActive(true);
            m_Hand.gameObject.SetActive(false);
            m_Back.gameObject.SetActive(true);
        }
        else if(IsChoose == 0)
        {
            m_NoButton.gameObject.SetActive(false);
            m_YesButton.gameObject.SetActive(false);
            m_Hand.gameObject.SetActive(true);
            m_Back.gameObject.SetActive(true);
        }
        else
        {
            m_NoButton.gameObject.SetActive(false);
            m_YesButton.gameObject.SetActive(false);
            m_Hand.gameObject.SetActive(false);
            m_Back.gameObject.SetActive(false);
        }

        if (rightHeadSet.Contains(headName))
        {
            string bundle;
            // The texture is loaded synchronously by head name from the "sprite" group, so it is
            // ready before the sprite is built.
            Texture2D t = Global.GetLoadAssetsSync().LoadAsset<Texture2D>(headName, "sprite", out bundle);
            Sprite s = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));

            m_HeadIconR.sprite2D = s;
            m_ActorNameR.text = actorName;

            m_ActorNameL.gameObject.SetActive(false);
            m_ActorNameR.gameObject.SetActive(true);

            if (!rightHeadShowed)
            {
                // Rewind, Play and Sample apply the clip's first frame at once, then Stop and Play
                // start it again from the beginning, so the portrait starts from the clip's first
                // pose this frame.
                animatorObjectR.Rewind("DialogueHeadIn");
                animatorObjectR.Play("DialogueHeadIn");
                animatorObjectR.Sample();
                animatorObjectR.Stop("DialogueHeadIn");
                animatorObjectR.Play("DialogueHeadIn");
                rightHeadShowed = true;
            }
            // If the left portrait was on screen, it plays its out-animation so that only the
            // speaker stays shown.
            if (leftHeadShowed)
            {
                animatorObjectL.Rewind("DialogueHeadOut");
                animatorObjectL.Play("DialogueHeadOut");
                animatorObjectL.Sample();
                animatorObjectL.Stop("DialogueHeadOut");
                animatorObjectL.Play("DialogueHeadOut");
                leftHeadShowed = false;
            }
            
        }
        else if (leftHeadSet.Contains(headName))
        {
            // Mirrors the right-side branch with the sides swapped.
            string bundle;
            Texture2D t = Global.GetLoadAssetsSync().LoadAsset<Texture2D>(headName, "sprite", out bundle);
            Sprite s = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f)); 
            
            m_HeadIconL.sprite2D = s;
            m_ActorNameL.text = actorName;
            m_ActorNameL.gameObject.SetActive(true);
            m_ActorNameR.gameObject.SetActive(false);

            if (!leftHeadShowed)
            {
                animatorObjectL.Rewind("DialogueHeadIn");
                animatorObjectL.Play("DialogueHeadIn");
                animatorObjectL.Sample();
                animatorObjectL.Stop("DialogueHeadIn");
                animatorObjectL.Play("DialogueHeadIn");
                leftHeadShowed = true;
            }
            if (rightHeadShowed)
            {
                animatorObjectR.Rewind("DialogueHeadOut");
                animatorObjectR.Play("DialogueHeadOut");
                animatorObjectR.Sample();
                animatorObjectR.Stop("DialogueHeadOut");
                animatorObjectR.Play("DialogueHeadOut");
                rightHeadShowed = false;
            }
        }
    }

    public void OnSkip()
    {
        // Skipping closes at once, drops the remaining entries and still raises OnPlayEnd.
        CloseUI();
    }
    /// <summary>
    /// 点击触发内容
    /// </summary>
    public void OnClicked()
    {
        // A click while the text is still typing shows the whole text at once. Later clicks act
        // only when the hand is shown, so choice entries must be answered with the buttons.
        if (m_Content.text.Length != m_ContentTarget.Length)
        {
            m_Content.text = m_ContentTarget;
        }
        else if (m_Hand.gameObject.activeSelf)
        {
            if (m_CurGroupList.Count == 0)
            {
                // 关闭窗口
                CloseUI();
            }
            else
            {
                OnUpdateContent();
            }
        }
    }
    public void OnYesClicked()
    {
        // Handlers hear the answer before the next entry is shown or CloseUI clears them.
        if (OnButtonClicked != null)
        {
            OnButtonClicked(true);
        }

        if (m_CurGroupList.Count == 0)
        {
            // 关闭窗口
            CloseUI();
        }
        else
        {
            OnUpdateContent();
        }
    }
    public void OnNoClicked()
    {
        if (OnButtonClicked != null)
        {
            OnButtonClicked(false);
        }

        // No always ends the dialogue, whatever entries remain.
        CloseUI();
    }
    public void ForceClose()
    {
        // Unlike CloseUI, this only deactivates the panel: OnPlayEnd is not raised, handlers stay
        // subscribed and queued entries remain.
        gameObject.SetActive(false);
    }
}
}
