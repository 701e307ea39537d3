/*
 * A statistics panel that coordinates a global view and a per-actor view. It requests data from
 * the server, receives it through SetStatisticsData, builds up to four team tabs ordered by guid,
 * and sends the data to m_Global or m_Actor depending on m_CurrentTab. Auto refresh spins an icon
 * and resends the request every five seconds. Horizontal swipes change the tab, and vertical
 * swipes page through the current view's statistic types.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
public class BattleStatistics : MonoBehaviour
{
	public GlobalBattleStatistics m_Global;

	public ActorBattleStatistics m_Actor;

	public BattleGround m_BattleGround;

	public UILabel[] m_ActorName;

	public UIToggle[] m_Toggles;

	ulong[] m_ActorGuid = new ulong[4];

	/// <summary>
	/// -1 means the global tab and 0 to 3 mean actor tabs; Show indexes m_Toggles at m_CurrentTab +
	/// 1, so toggle zero is the global tab and five toggles are needed.
	/// </summary>
	int m_CurrentTab = -1;

	int m_ActorCount = 0;

	public UISprite m_AutoIcon;

	Beltefen.BattleStatistics m_Statistics = null;

	bool m_AutoRefresh = false;

	float m_RefreshInterval = 5.0f;

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		if (m_AutoRefresh == true) {
			// Spins the icon at 90 degrees per second.
			float current = 90 * Time.deltaTime;
			current %= 360;
			m_AutoIcon.gameObject.transform.Rotate (new Vector3 (0, 0, current));

			// After the request is sent, the countdown resets to five seconds; turning auto
			// refresh back on continues from whatever time was left.
			if(m_RefreshInterval > 0.0f) {
				m_RefreshInterval -= Time.deltaTime;
			} else { 
				RefreshData();
				m_RefreshInterval = 5.0f;
			}
		}
	}

	void OnEnable()
	{
		// The first time the panel is enabled it requests data, and later enables redraw the
		// cached data.
		if (m_Statistics == null) {
			RefreshData ();
		} else {
			Show();
		}
	}

	public void ShowGlobal()
	{
		m_CurrentTab = -1;

		m_Global.SetStatistics(m_Statistics);
		m_Global.ShowStatistics();

	}

	public void ShowActor(int i)
	{
		if (m_Statistics == null) {
			return;
		}
		// Matches the actor by guid; when no actor matches, the actor view keeps its previous
		// data.
		foreach (Beltefen.ActorBattleStatistics a in m_Statistics.statistics) {

			if (a.actor_guid == m_ActorGuid [i]) {
				m_Actor.SetStatistics (a);
			}
		}
	}

	public void SetStatisticsData(Beltefen.BattleStatistics s)
	{
		Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "-----SetStatisticsData-----");
		m_Statistics = s;

		Show ();
	}

	void Show()
	{
		// The team list is sorted by guid so the tab order stays the same across refreshes.
		List<ulong> teamMember = Game.team.GetTeamMember ();
		teamMember.Sort ();

		for (int i = 0; i < m_ActorName.Length; ++ i) {
			m_ActorName[i].transform.parent.gameObject.SetActive(false);
		}

		m_ActorCount = teamMember.Count;
		// Only the first four members get tabs, while m_ActorCount keeps the full count; OnSwipeIt
		// limits tab movement to min(count, 4).
		for (int i = 0; i < teamMember.Count && i < 4; ++i) {
			m_ActorName[i].transform.parent.gameObject.SetActive(true);
			ActorData actorData = Game.actors.FindActor(teamMember[i]);
			
			if (actorData == null) {
				m_ActorName[i].text = "[b]未知[/b]";
			} else {
				m_ActorName[i].text = "[b]" + actorData.name + "[/b]";
			}

			
			m_ActorGuid[i] = teamMember[i];


		}

		if (m_CurrentTab == -1) {

			ShowGlobal();
		} else {
			this.ShowActor (m_CurrentTab);
		}

		m_Toggles [m_CurrentTab + 1].value = true;
	}

	void RefreshData()
	{
		Beltefen.GetStatistics gs = new Beltefen.GetStatistics();
		Game.network.Send (gs);
	}

	void ClearData()
	{
		m_Global.ClearStatistics ();
		m_Actor.ClearStatistics ();

		// Clears the local views and sends a reset request to the server.
		Beltefen.ResetStatistics rss = new Beltefen.ResetStatistics();
		Game.network.Send (rss);
	}

	void AutoRefresh()
	{
		m_AutoRefresh = !m_AutoRefresh;

		if (m_AutoRefresh == false) {
			m_AutoIcon.gameObject.transform.Rotate (new Vector3 (0, 0, 0));
		}
	}

	public void ShowActor1()
	{
		m_CurrentTab = 0;
		ShowActor (m_CurrentTab);
	}

	public void ShowActor2()
	{
		m_CurrentTab = 1;
		ShowActor (m_CurrentTab);
	}

	public void ShowActor3()
	{
		m_CurrentTab = 2;
		ShowActor (m_CurrentTab);
	}

	public void ShowActor4()
	{
		m_CurrentTab = 3;
		ShowActor (m_CurrentTab);
	}

	public void OnRefreshClicked()
	{
		RefreshData ();
	}

	public void OnAutoRefreshClicked()
	{
		AutoRefresh ();
	}

	public void OnClearDataClicked()
	{
		ClearData ();
	}

	public void OnSwipeIt()
	{
		// The dominant axis of the swipe decides the action: a rightward swipe moves back toward
		// the global tab and a leftward swipe moves to the next actor; an upward swipe calls
		// ShowNext and a downward swipe calls ShowPrev.
		if (Mathf.Abs (UICamera.currentTouch.totalDelta.x) > Mathf.Abs (UICamera.currentTouch.totalDelta.y)) {
			if(UICamera.currentTouch.totalDelta.x > 0) {			
				if(m_CurrentTab == -1) {

				} else {
					m_CurrentTab --;
					Show();
				}
			} else {
				// The last tab index is min(count, 4) - 1; for example, with three members the tab
				// stops at index 2.
				if(m_CurrentTab >= Mathf.Min(m_ActorCount, 4) - 1) {

				} else {
					m_CurrentTab ++;
					Show ();
				}

			}


		} else {
			if(UICamera.currentTouch.totalDelta.y > 0) {
				if(m_CurrentTab == -1) {
					m_Global.ShowNext();
				} else {
					m_Actor.ShowNext();
				}
			} else {
				if(m_CurrentTab == -1) {
					m_Global.ShowPrev();
				} else {
					m_Actor.ShowPrev();
				}
				
			}
		}

	}
}
}
