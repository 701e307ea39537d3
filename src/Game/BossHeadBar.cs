/*
 * Shows the boss's portrait, name, level and health text, with two health bars. One bar jumps
 * straight to the new fill while the other chases it in Update. A tips button looks up the first
 * boss-type monster in the current scene and opens its tips panel.
 */
using UnityEngine;

using Beltefen;

using Game;

namespace Game
{
public class BossHeadBar : MonoBehaviour
{
	#region public attributes
	/// <summary>
	/// The bar that chases the target fill in Update.
	/// </summary>
	public UISprite m_Smooth;
	/// <summary>
	/// The bar set straight to the new fill in SetHp.
	/// </summary>
	public UISprite m_Instance;
	
	public UISprite m_HeadIcon;
	public UILabel  m_BossName;
	public UILabel m_Level;
	public UILabel m_Health;
	#endregion
	
		
	#region private attributes
	/// <summary>
	/// The fill that m_Smooth is moving toward; both fields start full at 1.
	/// </summary>
	private float m_FillAmountTarget = 1.0f;
	
	private float m_FillAmountNow = 1.0f;
	
	/// <summary>
	/// Set in SetHp to the gap between now and target, so any change takes about one second to
	/// catch up.
	/// </summary>
	private float m_FillChaseSpeed = 1.0f;
	
	/// <summary>
	/// Starts at 1; SetHp keeps the last max when given -1.
	/// </summary>
	int m_HpMax = 1;
	#endregion
	
	#region MonoBehaviour
	void Update () 
	{
		if(m_FillAmountTarget != m_FillAmountNow)
		{
			if(m_FillAmountTarget > m_FillAmountNow)
			{
				// Clamped so the bar stops exactly at the target instead of overshooting.
				m_FillAmountNow += m_FillChaseSpeed * Time.deltaTime;
				
				if(m_FillAmountNow > m_FillAmountTarget)
				{
					m_FillAmountNow = m_FillAmountTarget;
				}
			}
			else 
			{
				m_FillAmountNow -= m_FillChaseSpeed * Time.deltaTime;
				
				if(m_FillAmountNow < m_FillAmountTarget)
				{
					m_FillAmountNow = m_FillAmountTarget;
				}
			}
			
			m_Smooth.fillAmount = m_FillAmountNow;
		}
	}
	#endregion	
	public void SetHead(string name, string icon, int level)
	{
		m_HeadIcon.spriteName = icon;
		
		m_BossName.text = name;
		
		m_Level.text = level.ToString();
	}
	
	public void SetHp(int hp, int hpMax, bool imeadiet)
	{
		/// 记录
		if(hpMax != -1)
		{
			m_HpMax = hpMax;
		}
		
		m_Health.text = hp.ToString() + "/" + m_HpMax.ToString();
		
		// For example, 600 of 1000 gives a fill of 0.6.
		float fill = (float)hp / (float)m_HpMax;
		
		m_FillAmountTarget = fill;
		
		m_Instance.fillAmount = fill;
		
		// From 1.0 to 0.6 the speed becomes 0.4 per second, so the chase lasts one second.
		m_FillChaseSpeed = Mathf.Abs(m_FillAmountTarget - m_FillAmountNow);
		
		if(imeadiet)
		{
			// Snaps the smooth bar too, so Update has nothing left to chase.
			m_FillAmountNow = fill;
			m_Smooth.fillAmount = fill;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	/// <summary>
	/// Called when [click tips].
	/// </summary>
	public void OnClickTips()
	{
		// 拿到当前战斗场景 怪物类型的ID.
		BattleGround bg = GameObject.FindGameObjectWithTag("BattleGround").GetComponent<BattleGround>();
		
		if(bg == null)
		{
			return;
		}

		//We have no sure wether it's an WorldMapBoss or an common boss.
		//So we search for it in this way how I define it.
        UiManager uim = Global.GetUiManager();

		// The scene is looked up from the battle ground's current scene id.
		Scene s = Game.scenemgr.GetScene(bg.CurrentSceneId);
		
		if(s == null)
		{
			return;
		}
		
		// Only the first boss-type monster in the pool opens tips; the loop breaks after it.
		foreach(int bossid in s.m_BossIdPool)
		{
			MonsterType mst = Game.MonsterTypemgr.GetMonsterType(bossid);
			
			if(mst.is_boss)
			{
				MonsterTips tips = uim.OpenPanel(UI_NAME.MONSTER_TIPS, false).GetComponent<MonsterTips>();
				
				if(tips != null)
				{
					tips.ShowTips(bossid);
				}
				break;
			}
		}
	}
}
}
