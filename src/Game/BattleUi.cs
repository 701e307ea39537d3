/*
 * Drives the in-battle HUD. Each frame it refreshes the scene-invade progress label for invade and
 * world-boss battles and shows the pause prompt while the BattleGround reports a pause. It also
 * runs the start countdown and the limited-time refresh timer. Other code feeds it through the
 * public setters such as SetStartTime, OnShowTimer, SetBossHp and SetBattleType. OnEnable and
 * OnDisable open and close the BattleGround and add and remove the fight-request reply handler as
 * a pair. Movie mode saves and hides the pause and notify widgets, and Update does not show the
 * pause prompt again until it ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using C2GNetwork;

using Beltefen;

using Game;

namespace Game
{
/// <summary>
/// 战斗界面控制类.
/// </summary>
public class BattleUi : MonoBehaviour
{
    /// <summary>
    /// Found in Awake by the "BattleGround" tag. Update, OnEnable and SetBattleType all rely on it
    /// being there.
    /// </summary>
    private BattleGround m_BattleGround;
    
    public UIWidget m_BossStep;

    public GameObject m_TimerNotify;

	public UILabel m_Timer;

	public UnityEngine.Animation animatorObject;

	public BossHeadBar m_BossHead;

	public GainNotify m_GainNotify;

    public UISlider m_MonsterRefresh;
    public UILabel m_MonsterRefreshSpeed;

    /// <summary>
    /// Seconds left in the start countdown. Positive values show the rounded-up number; from 0 down
    /// to -1 it shows "Go!"; after that it is reset to 0 and the label is hidden.
    /// </summary>
    private float m_StartTime;
    public UILabel m_StartTimeText;


    public UIWidget m_SceneInvadeInfo;
    public UISprite m_MashalsSprite;
    public UILabel m_MashalsTips;
    /// <summary>
    /// Names listed in the tip built by OnClickMashal.
    /// </summary>
    public List<string> m_Mashals = new List<string>();

    public UIWidget m_SceneExplored;


	public FightOnhookInfo m_OnhookInfo;


	public UIButton m_PauseButton;


	//Movie Mask
	public GameObject m_MovieMask;
	public UILabel m_MovieLabel;

    // 祭坛倒计时
    public AltarProgress m_AltarProgress;

    // 祭坛仪式标记
    public UIWidget m_AltarSlotsWidget;

    // 关卡名
    public GameObject m_BattleSceneName;

    public bool m_BossComingShowFlag = false;
	
	// refresh time.return seconds
	private float m_RefreshSeconds;

    private UInt64 m_ActivityStarTime;   //战斗开始时间
	
	/// <summary>
	/// 作为计时器
	/// </summary>
	private float t = 0; 


    public BattleType m_BattleType = BattleType.MAP_FIGHT;

    //是否为fever times
    bool m_isFeverTrue;

	// 显示Fever的Mask
	public UISprite m_FeverMask;

    // 显示通知信息的通道
    public UILabel m_Notify;
	
	public UISprite m_Mask;
	
	public UITextList m_BattleLog;
	
	// 玩家1的状态
	public ActorStatusBar[] m_ActorStatusBar;

    // 三个祭坛
    public AltarSlot[] m_AltarSlots;

	
	public BattleStatistics m_BattleStatistics = null;
	
	/// <summary>
	/// Visibility saved on entering movie mode and restored on leaving it.
	/// </summary>
	private bool buttonShow;
	private bool notifyShow;
	private bool movieShow;
	
	/// <summary>
	/// While true, the pause prompt is not shown and the start countdown does not tick.
	/// </summary>
	private bool m_MovieMode = false;


    #region MonoBehaviour

    void Awake()
	{
        // Runs in Awake so the reference exists before OnEnable calls OpenBattleGround on it.
        m_BattleGround = GameObject.FindGameObjectWithTag("BattleGround").GetComponent<BattleGround>();
	}
	
	void Start() {

	}
	
	// Update is called once per frame.
    void Update()
    {
        // The invade labels are rebuilt every frame from Game.scenes, so they follow the latest
        // reply without extra calls.
        if (m_BattleType == BattleType.MAP_INVADE)
        {
            OnShowSceneInvadeInfo();
        }
        else if (m_BattleType == BattleType.MAP_FIGHTWORLDBOSS)
        {
            OnShowSceneInvadeBossInfo();
        }

		// The pause prompt is reached through the BattleGround's own UI reference. The prompt is
		// kept hidden in movie mode, but it is still hidden here once the pause ends.
		if (m_BattleGround.m_pause > 0)
		{
			if(!m_MovieMode)
			{
				m_PauseButton.gameObject.SetActive(true);
				m_BattleGround.m_battleUI.m_Notify.gameObject.SetActive(true);
				m_BattleGround.m_battleUI.m_Notify.text = "战斗已暂停...";
			}
		}
		else
		{
			m_PauseButton.gameObject.SetActive(false);
			m_BattleGround.m_battleUI.m_Notify.gameObject.SetActive(false);
		}
		
		if(m_StartTime > 0.0f)
		{
			// The countdown freezes while paused or in movie mode. Example: SetStartTime(3) shows
			// "3" until the value drops to 2, then "2", then "1".
			if(!m_MovieMode && (m_BattleGround.m_pause <= 0))
			{
				m_StartTimeText.gameObject.SetActive(true);
				m_StartTimeText.text = Math.Ceiling(m_StartTime).ToString();
				m_StartTime -= Time.deltaTime;
			}
		}
		else if(m_StartTime <= 0.0f && m_StartTime > -1.0f)
		{
			// A value of exactly 0, including the default, also lands here. Only the text changes,
			// so "Go!" appears only if the countdown already made the label visible.
			m_StartTimeText.text = "Go!";
			m_StartTime -= Time.deltaTime;
		}
		else if(m_StartTime <= -1.0f)
		{
			// Reset to 0 so the countdown is idle until SetStartTime is called again.
			m_StartTime = 0.0f;
			m_StartTimeText.gameObject.SetActive(false);
		}
		else
		{
			m_StartTime -= Time.deltaTime;
		}

        // 加一个timer 时间到自动刷新吧.
        if (m_RefreshSeconds > 0)
        {
            // The remaining time drops in steps of just over a second. For example, if t reaches
            // 1.02, 1.02 seconds are removed and the label is redrawn. Once m_RefreshSeconds is 0
            // or below, the label keeps its last text.
            t += Time.deltaTime;
            if (t > 1.0f)
            {
                m_RefreshSeconds -= t;
                m_Timer.text = Game.TransformSecondToStr((int)m_RefreshSeconds);
                t = 0;
            }
        }

        
	}
	#endregion
	
	#region Public

	// 设置BOSS头像
	public void SetBossHp(int hp, int max, bool imeadietly)
	{
		m_BossHead.SetHp(hp,max, imeadietly);
	}
	
	// 设置BOSS头像
	public void SetBossHead(string name, string icon, int level)
	{
		m_BossHead.SetHead(name, icon, level);
	}

    /// <summary>
    /// 显示战斗的评价
    /// </summary>
    public void ShowBattleRating(FightRatings r, int addGold)
    {
        m_GainNotify.PlayGain(r, addGold);
    }
	
	// 关闭Boss头像
	public void CloseBossHead()
	{
		m_BossHead.gameObject.SetActive(false);
	}
	
	// 关闭Battle UI
	public void CloseBattleUI()
	{
		m_BossStep.gameObject.SetActive(false);
		animatorObject.gameObject.SetActive(false);
		m_GainNotify.gameObject.SetActive(false);
		m_MonsterRefresh.gameObject.SetActive(false);
        m_AltarSlotsWidget.gameObject.SetActive(false);
        m_BossHead.gameObject.SetActive(false);

        m_SceneInvadeInfo.gameObject.SetActive(false);

        m_SceneExplored.gameObject.SetActive(false);
	}
	
	
	// 设置显示当前波数和Boss波数
	public void SetStep(int curStep, int bossInterval)
	{
		// Expects a child named "BossSteps" with a UILabel. For example, wave 3 with an interval
		// of 5 shows "3/5".
		UILabel boss = m_BossStep.transform.Find("BossSteps").GetComponent<UILabel>();
		boss.text = curStep + "/" + bossInterval;
	}
	
	/// <summary>
	/// 关闭限时通知
	/// </summary>
	public void CloseTimer()
	{
		m_TimerNotify.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// 开始限时通知
	/// </summary>
	public void OnShowTimer(int limitTime)
	{
		// Starts the countdown that Update shows in m_Timer.
		m_RefreshSeconds = limitTime;
		m_TimerNotify.gameObject.SetActive(true);
	}
	
	// 设置开始的倒计时
	public void SetStartTime(int starttime)
	{
		m_StartTime = starttime;
    }
	#endregion
	
	#region UiEvents
	public void OnWorldMapClicked()
    {
        UiManager uimanager = Global.GetUiManager();        
        GameObject worldmap = uimanager.OpenPanel(UI_NAME.MAP_PANEL, true);
        worldmap.SetActive(true);

    }
	#endregion
    #region DeleteLater
    public void OnShowSceneInvadeInfo()
    {
        // Expects "Steps" and "State" child labels under m_SceneInvadeInfo.
        UILabel steps = m_SceneInvadeInfo.transform.Find("Steps").GetComponent<UILabel>();
        UILabel state = m_SceneInvadeInfo.transform.Find("State").GetComponent<UILabel>();

        InvadeSceneInfoReply isir = Game.scenes.GetInvadeInfo();
        if (isir == null || isir.sceneid == -1)
        {
            state.text = "数据错误";
            steps.text = string.Empty;
            return;
        }

        state.text = "场景争夺-小怪击杀";
        // Shows remaining kills over the total. For example, a total of 50 with 12 killed shows
        // "38/50".
        steps.text = ((isir.kill_pro.total_count - isir.kill_pro.kill_count).ToString() + "/" + isir.kill_pro.total_count.ToString());

        return;
    }

    void OnShowSceneInvadeBossInfo()
    {
        UILabel steps = m_SceneInvadeInfo.transform.Find("Steps").GetComponent<UILabel>();
        UILabel state = m_SceneInvadeInfo.transform.Find("State").GetComponent<UILabel>();

        InvadeSceneInfoReply isir = Game.scenes.GetInvadeInfo();
        if (isir == null || isir.sceneid == -1)
        {
            state.text = "数据错误";
            steps.text = string.Empty;
            return;
        }

        // A world-boss battle needs boss progress as well as scene info.
        if (isir.boss_pro == null)
        {
            state.text = "数据错误";
            steps.text = string.Empty;
            return;
        }

        state.text = "场景争夺-Boss决战";
        // Both values are divided by 1000 and given a "k" suffix. For example, 12000 shows as
        // "12k".
        string leftHp = (isir.boss_pro.left_bosshp / 1000).ToString() + "k";
        string totalHp = (isir.boss_pro.total_bosshp / 1000).ToString() + "k";

        steps.text = leftHp + "/" + totalHp;

        return;
    }

    #endregion

	/// <summary>
	/// 显示“是否为boss”
	/// </summary>
	public void OnShowBossComming(bool isboss)
	{
		// The object must be active before its Animation component can play.
		animatorObject.gameObject.SetActive(true);
		
        // Rewind, Play, Sample and Stop put the clip on its first frame at once; the second Play
        // then restarts it cleanly even if it was mid-play.
        animatorObject.Rewind("BossComing");
		animatorObject.Play("BossComing");
        animatorObject.Sample();
        animatorObject.Stop("BossComing");
		animatorObject.Play("BossComing");

		if(isboss)
		{
			
			UISprite sprite = animatorObject.transform.FindChild("Icon").GetComponent<UISprite>() as UISprite;
			
			if(sprite != null)
			{
				sprite.width = 146;
				sprite.height = 113;
				sprite.spriteName = "boss_coming_icon";
			}
			
			sprite = animatorObject.transform.FindChild("Back").GetComponent<UISprite>() as UISprite;
			
			if(sprite != null)
			{
				sprite.spriteName = "boss_coming";
			}	
			
			
		}
		else
		{
			UISprite sprite = animatorObject.transform.FindChild("Icon").GetComponent<UISprite>() as UISprite;
			
			if(sprite != null)
			{
				sprite.spriteName = "cow";
				sprite.width = 133;
				sprite.height = 102;
			}
			
			sprite = animatorObject.transform.FindChild("Back").GetComponent<UISprite>() as UISprite;
			if(sprite != null)
			{
				sprite.spriteName = "mad";
			}
		}

        DarkTonic.MasterAudio.MasterAudio.PlaySound("Battle_BossComming2", 1, null, 0f, null);
		// Started by name. After 1 second it hides this banner and shows the boss head for both
		// boss and non-boss banners.
		StartCoroutine("OnBossCommingAnimationEnd");
	}

	IEnumerator OnBossCommingAnimationEnd()
	{
		yield return new WaitForSeconds(1.0f);
		
		animatorObject.gameObject.SetActive(false);

		// 显示boss head
		m_BossHead.gameObject.SetActive(true);
	}

    public void OnAltarShow(int id)
    {
        m_AltarProgress.gameObject.SetActive(true);

        m_AltarProgress.ShowAltarProgress(id);
    }

    public void OnAltarDisable(int id)
    {
        // Hides the progress only when the given id matches m_AltarProgress.GetImpact(), so
        // disabling another altar leaves the shown one alone.
        if (m_AltarProgress.GetImpact() == id)
        {
            m_AltarProgress.gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        // Opens the BattleGround, which Awake has already found, each time the HUD is shown.
        m_BattleGround.OpenBattleGround();
        
        Game.team.onFightRequestReply += OnFightRequestOk;
        
        // The slider is the inverse of the player's refresh time in percent. For example, 75 gives
        // a slider value of 0.25; SetMonsterRefresh undoes this.
        float s = Game.player.m_RefreshMonsterTime / 100f;
        
		m_MonsterRefresh.value = 1f - s;

        // Re-applies the stored fever state, always with red when it is on.
        EnabelFever(m_isFeverTrue, Color.red);
    }

	void OnDisable()
    {
        // Removes the handler added in OnEnable so repeated enables do not stack it.
        Game.team.onFightRequestReply -= OnFightRequestOk;

        if (m_BattleGround != null)
        {
            m_BattleGround.CloseBattleGround();
        }
    }



    public void OnFightRequestOk(BattleType type)
    {
        if (type == BattleType.BOSS_CHALLENGE)
        {
            // Both known types close the limit timer; a boss challenge also plays the boss banner.
            m_TimerNotify.gameObject.SetActive(false);
        
			OnShowBossComming(true);            
        }
        else if (type == BattleType.MAP_FIGHT)
        {
            m_TimerNotify.gameObject.SetActive(false);            
        }
    }

    /// <summary>
    /// 继续战斗按键回调
    /// </summary>
    public void OnPauseClick() 
	{
		m_PauseButton.gameObject.SetActive(false);
        m_Notify.gameObject.SetActive(false);

        // Passes 1 to Game.player.ControlBattle; Update hides the prompt once m_pause drops to 0
        // or below.
        Game.player.ControlBattle(1);

	}

    /// <summary>
    /// Function used to enable fever times
    /// </summary>
    /// <param name="enable">If it's wether fever round to show</param>
    public void EnabelFever(bool enable, Color color)
    {
        if (enable == true)
        {
            // The color is only changed when enabling; disabling keeps the last color.
            m_FeverMask.color = color;
        }
        m_FeverMask.gameObject.SetActive(enable);
        // Stored so OnEnable can restore the mask.
        m_isFeverTrue = enable;
    }


    public void OnOptionClick()
    {
		UiManager um = Global.GetUiManager();

        GameObject panel = um.OpenPanel(UI_NAME.CAIN_S_BOOK,true);
    }

	public void SetMonsterRefresh()
	{
		// Inverts the slider back to a percentage, truncated to an int. For example, a value of
		// 0.255 gives 74.
		int v = (int)((1f - m_MonsterRefresh.value) * 100);
		
		SetBattleRefreshMonsterTime stbrmt = new SetBattleRefreshMonsterTime();
		
		stbrmt.RefreshMonsterTime = v;
		
		Game.network.Send(stbrmt);
		
		// Five label tiers: 100 or more is normal, then steps at 75, 50 and 25, with the fastest
		// label below 25.
		if(v >= 100)
		{
			m_MonsterRefreshSpeed.text = "正常";
		}
		else if(v >= 75)
		{
			m_MonsterRefreshSpeed.text = "略快";
		}
		else if(v >= 50)
		{
			m_MonsterRefreshSpeed.text = "快";
		}
		else if(v >= 25)
		{
			m_MonsterRefreshSpeed.text = "很快";
		}
		else 
		{
			m_MonsterRefreshSpeed.text = "最快";
		}


	}
	
	public void EnterMovieMode(bool doIt)
	{
		if(doIt)
		{

			GameObject.FindGameObjectWithTag("Cain").GetComponent<CainSuggestion>().ShowIt(false);
			
			// Calling this with true twice overwrites the saved states with the already hidden
			// ones.
			buttonShow = m_PauseButton.gameObject.activeSelf;
			notifyShow = m_Notify.gameObject.activeSelf;
			movieShow = m_MovieMask.activeSelf;
			
			m_PauseButton.gameObject.SetActive(false);
	        m_Notify.gameObject.SetActive(false);
			
			m_MovieMask.SetActive(true);
			m_MovieLabel.gameObject.SetActive(true);
			
			// The start-time label and boss head are hidden here but not restored on leaving.
			m_StartTimeText.gameObject.SetActive(false);
			m_BossHead.gameObject.SetActive(false);
		}
		else
		{
			// 恢复cain说话
            GameObject.FindGameObjectWithTag("Cain").GetComponent<CainSuggestion>().ShowIt(true);
			m_PauseButton.gameObject.SetActive(buttonShow);
	        m_Notify.gameObject.SetActive(notifyShow);
			
			m_MovieMask.SetActive(movieShow);
			// The label follows the saved mask state rather than its own.
			m_MovieLabel.gameObject.SetActive(movieShow);
		}
		
		m_MovieMode = doIt;
	}
	
	public void OnClickMashal(bool press)
	{
		if(press)
		{
			// 读取统帅
			string mashals = string.Empty;
			
			// Builds "[a][b]" from the names; an empty list leaves the string empty, and then no
			// tip is shown on press.
			foreach(string m in m_Mashals)
			{
				mashals += "[";
				mashals += m;
				mashals += "]";
			}
			
			if(mashals != string.Empty)
			{
				m_MashalsTips.text = "在统帅" + mashals + "的带领下MG、MF提升10%";
				m_MashalsTips.gameObject.SetActive(true);
			}
		}
		else
		{
			m_MashalsTips.gameObject.SetActive(false);
		}
	}

    public void SetBattleType(BattleType type)
    {
        m_BattleType = type;

        m_OnhookInfo.SetMode(type);
        if (type == BattleType.MAP_FIGHT || type == BattleType.BOSS_CHALLENGE || type == BattleType.MAP_FIGHTWORLDBOSS)
        {
            // Expects "Label" and "Sprite" children under m_BattleSceneName.
            m_BattleSceneName.SetActive(true);
            int id = m_BattleGround.CurrentSceneId;
            Scene s = Game.scenemgr.GetScene(id);
            
            string str = s.m_SceneName;
            // The name is wrapped in NGUI bold markup.
            m_BattleSceneName.transform.FindChild("Label").GetComponent<UILabel>().text = "[b]" + str + "[/b]";
            float width = str.Length;
            // The backing sprite gets 25 pixels per character. For example, a 4-character name
            // gives 100.
            width = width * 25;
            m_BattleSceneName.transform.FindChild("Sprite").GetComponent<UISprite>().width = (int)width;
        }
        else
        {
            m_BattleSceneName.SetActive(false);
        }


    }
	#region 阵法
	// 打开当前阵法列表
	public void OnFormationClicked()
	{
        GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.FORMATION_SELECTOR, true);
										
		FormationList ctr = go.GetComponent<FormationList>();
		
		// Opens the selector in common-formation mode.
		ctr.SetMode(Beltefen.FormationType.COMMON_FORMA);
	}
	
	#endregion
}
}
