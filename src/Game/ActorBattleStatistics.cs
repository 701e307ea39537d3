/*
 * A Unity component that shows one actor's per-skill battle statistics as ranked bars and a pie
 * chart, with a view for either damage or hit counts. SetStatistics only stores the data and
 * raises a dirty flag, and the next Update redraws. ShowNext, ShowPrev, ShowDamage and ShowTimes
 * change the view and redraw immediately. ShowStatistics builds and sorts a list of skills, fills
 * row zero with the total, fills rows one to nine with the top skills, and rebuilds the pie slices
 * from those same rows.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Beltefen;

namespace Game
{
	public class ActorBattleStatistics : MonoBehaviour
	{
		/// <summary>
		/// ShowNext and ShowPrev step through this enum by its integer value, with DAMAGE first and
		/// TIMES last, so declaration order matters.
		/// </summary>
		public enum STATISTICS_TYPE
		{
			DAMAGE,
			TIMES
		}

		public class SkillStatistics : System.IComparable<SkillStatistics>
		{
			public string m_SkillName;

			public int m_Value;

			/// <summary>
			/// Orders skills by m_Value in ascending order, and null sorts first; ShowStatistics
			/// then reverses the sorted list to get descending order.
			/// </summary>
			public int CompareTo(SkillStatistics compareTo)
			{
				if (compareTo == null)
					return 1;
				else if (m_Value == compareTo.m_Value) {
					return 0;
				} else if (m_Value > compareTo.m_Value) {
					return 1;
				} else {
					return -1;
				}
			}
		}
		
		public WMG_Pie_Graph m_PieGraph;

		public BattleStatisticsItem[] m_SkillStatistics;

		public Color[] m_BarColor;

		STATISTICS_TYPE m_CurrentType = STATISTICS_TYPE.DAMAGE;

		Beltefen.ActorBattleStatistics m_ActorStatistics = null;

		bool m_Dirty = false;
		//turn on when new statistics coming

		//turn off it when statistics is totally showned

		// Use this for initialization
		void Awake ()
		{
			// The pie lists are allocated once here, before any Update runs; ShowStatistics clears
			// and refills them on each redraw.
			m_PieGraph.sliceValues = new List<float>();
			m_PieGraph.sliceLabels = new List<string>();
			m_PieGraph.sliceColors = new List<Color>();
		}

		void Start ()
		{


		}

		// Update is called once per frame
		void Update ()
		{
			// Deferring the redraw here means several SetStatistics calls in the same frame cause
			// only one redraw.
			if(m_Dirty) {
				ShowStatistics();
				m_Dirty = false;
			}
		}

		void CodeSetToShowStatistics()
		{
			switch(m_CurrentType) {
			case STATISTICS_TYPE.DAMAGE:
				transform.Find("Tab/tabDamage").GetComponent<UIToggle>().value = true;
				break;
			case STATISTICS_TYPE.TIMES:
				transform.Find("Tab/tabTimes").GetComponent<UIToggle>().value = true;
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Stops at TIMES rather than wrapping around; ShowPrev stops at DAMAGE in the same way.
		/// </summary>
		public void ShowNext()
		{
			if(m_CurrentType == STATISTICS_TYPE.TIMES) {
				return ;
			} 

			m_CurrentType = (STATISTICS_TYPE)((int)m_CurrentType + 1);

			CodeSetToShowStatistics();
			ShowStatistics();
		}

		public void ShowPrev()
		{
			if(m_CurrentType == STATISTICS_TYPE.DAMAGE) {
				return ;
			} 

			m_CurrentType = (STATISTICS_TYPE)((int)m_CurrentType - 1);
			CodeSetToShowStatistics();
			ShowStatistics();
		}

		void ShowStatistics()
		{

			if (m_ActorStatistics == null) {
				Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "no m_Statistics");
				return;	
			}
			
			// An empty list hides the previous bars and pie.
			if (m_ActorStatistics.skill_damage.Count <= 0) {
				Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "no m_Statistics data");
				ClearStatistics();
				return;	
			}

			//display to UI
			int total = 0;

			List<SkillStatistics> l = new List<SkillStatistics>();

			foreach (SkillDamage s in m_ActorStatistics.skill_damage) {
				SkillStatistics ss = new SkillStatistics();
				// Skills are looked up by id; when a skill is not found, the row shows a fixed
				// fallback label.
				Skill skill = Game.skillmgr.GetSkill(s.id);

				if (skill == null) {
					ss.m_SkillName = "未知";
				} else {
					ss.m_SkillName = skill.m_Name;
				}

				if(m_CurrentType == STATISTICS_TYPE.DAMAGE) {
					ss.m_Value = s.damage;
				} else {
					ss.m_Value = s.times;
				}

				total += ss.m_Value;

				l.Add(ss);
			}

			// A total of zero clears the display and also keeps the percentage below from dividing
			// by zero.
			if (total == 0) {
				ClearStatistics();
				return;
			}

			l.Sort();
			l.Reverse();

			// All rows are hidden first so that rows left over from a longer earlier list do not
			// stay visible.
			for (int i = 0; i < m_SkillStatistics.Length; ++ i) {
				m_SkillStatistics[i].gameObject.SetActive(false);
			}


			// Row zero is reserved for the total and uses bar color zero; skills start at row one.
			m_SkillStatistics[0].gameObject.SetActive(true);
			m_SkillStatistics[0].m_ActorName.text = "0.总和";
			m_SkillStatistics[0].m_Value.text = total.ToString() + "（100%）";
			m_SkillStatistics[0].m_BattleGround.color = m_BarColor[0];

			// The graph's update flag is held off while the slice lists are rebuilt and is set
			// again once they are complete.
			m_PieGraph.updateGraph = false;
			m_PieGraph.gameObject.SetActive(true);
			m_PieGraph.sliceValues.Clear();
			m_PieGraph.sliceLabels.Clear();
			m_PieGraph.sliceColors.Clear();

			int idx = 1;
			int firstValue = 0;

			foreach(SkillStatistics s in l) {
				// At most nine skills are shown (rows one to nine), so m_SkillStatistics and
				// m_BarColor need ten entries whenever there are nine or more skills.
				if(idx >= 10) {
					break;
				}

				m_SkillStatistics[idx].gameObject.SetActive(true);

				m_SkillStatistics[idx].m_ActorName.text = idx.ToString()+ "."+ s.m_SkillName;

				float percent = (float)s.m_Value / (float)total;

				// Rounded to two decimals and then multiplied by 100: for example, 1234 out of
				// 5000 gives 0.2468, which becomes 0.25 and is shown as 25%.
				percent = (float)System.Math.Round(percent, 2);

				// Values above 100000 are shown in thousands using integer division, so 123456 is
				// displayed as 123k.
				if (s.m_Value > 100000) {
					m_SkillStatistics[idx].m_Value.text = (s.m_Value / 1000).ToString()  + "k（" + percent * 100 + "%）";
				} else {
					m_SkillStatistics[idx].m_Value.text = s.m_Value.ToString()  + "（" + percent * 100 + "%）";
				}

				m_SkillStatistics[idx].m_BattleGround.color = m_BarColor[idx];

				// Bars are scaled against the top skill: that skill fills its bar completely, and
				// a skill with 500 against a top value of 2000 gets a fill of 0.25.
				if(idx==1) {
					firstValue = s.m_Value;
					m_SkillStatistics[idx].m_BattleGround.fillAmount= 1.0f;
				} else {
					m_SkillStatistics[idx].m_BattleGround.fillAmount= (float)s.m_Value/(float)firstValue;
				}

				//update pie now
				m_PieGraph.sliceValues.Add(s.m_Value);
				// Slice labels are the rank numbers, which match the numeric prefixes on the rows.
				m_PieGraph.sliceLabels.Add(idx.ToString());
				m_PieGraph.sliceColors.Add(m_BarColor[idx]);

				idx ++;
			}

			m_PieGraph.updateGraph = true;

		}

		public void SetStatistics(Beltefen.ActorBattleStatistics s)
		{
		    m_ActorStatistics = s;
			m_Dirty = true;
		}

		/// <summary>
		/// Sets the view and redraws immediately; unlike ShowNext and ShowPrev, it does not set the
		/// tab toggle.
		/// </summary>
		public void ShowDamage()
		{
			m_CurrentType = STATISTICS_TYPE.DAMAGE;
			ShowStatistics();
		}

		public void ShowTimes()
		{
			m_CurrentType = STATISTICS_TYPE.TIMES;
			ShowStatistics();
		}

		/// <summary>
		/// Hides the rows and the pie but keeps m_ActorStatistics, so a later redraw can show the
		/// data again.
		/// </summary>
		public void ClearStatistics()
		{
			for(int i = 0 ; i < m_SkillStatistics.Length; ++i) {
				m_SkillStatistics[i].gameObject.SetActive(false);
			}

			m_PieGraph.gameObject.SetActive(false);
		}

	}
}
