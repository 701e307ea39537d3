/*
 * Shows one chosen battle metric for every actor as ranked bar rows plus a pie chart.
 * SetStatistics stores the battle data; ShowStatistics turns each actor entry into a value and
 * text with GetValue, adds a share suffix with FixString, sorts descending and fills the rows and
 * pie slices. m_CurrentType is the shared state that every Show method sets before redrawing.
 * ShowNext and ShowPrev also tick the matching tab toggle through CodeSetToShowStatistics.
 * SetStatistics must run before any Show call, or nothing is drawn.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Game {

	public class GlobalBattleStatistics : MonoBehaviour {
		public WMG_Pie_Graph m_PieGraph;
		/// <summary>
		/// Row 0 holds the total and rows 1 to 9 hold the ranked actors, so up to ten rows are
		/// used; m_BarColor is indexed the same way.
		/// </summary>
		public BattleStatisticsItem[] m_ActorStatistics;
		public Color[] m_BarColor;
		/// <summary>
		/// Stays null until SetStatistics; while it is null or has no actor entries, ShowStatistics
		/// only logs and returns.
		/// </summary>
		private Beltefen.BattleStatistics m_Statistics = null;
		/// <summary>
		/// Chooses the metric GetValue computes; ShowNext and ShowPrev step through the enum's
		/// declaration order.
		/// </summary>
		private STATISTICS_TYPE m_CurrentType = STATISTICS_TYPE.DAMAGE;
		private void Awake()
		{
			// The slice lists are created once here so that ShowStatistics can clear and refill
			// them on each redraw.
			m_PieGraph.sliceValues = new List<float>();
			m_PieGraph.sliceLabels = new List<string>();
			m_PieGraph.sliceColors = new List<Color>();
		}
		
		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
		}
		/// <summary>
		/// Abbreviates only above 100000 by dividing by 1000: 250000 gives "250k" and 123456 gives
		/// "123.456k", while 100000 stays "100000".
		/// </summary>
		string ShortenValue(float value)
		{
			string sValue = string.Empty;
			if (value > 100000)
			{
				sValue = (value / 1000) + "k";
			}
			else
			{
				sValue = value.ToString();
			}
			return sValue;
		}
		/// <summary>
		/// One ranked row: m_Value drives sorting, bar fill and pie slice size, and m_ValueString
		/// is the text shown.
		/// </summary>
		public class ActorStatistics : IComparable<ActorStatistics>
		{
			public string m_ActorName;

			public string m_ValueString;
			public float m_Value = 0;
			/// <summary>
			/// Orders ascending by m_Value and puts null first; ShowStatistics reverses the sorted
			/// list to get largest first.
			/// </summary>
			public int CompareTo(ActorStatistics compareTo)
			{
				if (compareTo == null) return 1;
				if (this.m_Value == compareTo.m_Value)
				{
					return 0;
				}
				if (this.m_Value > compareTo.m_Value)
				{
					return 1;
				}
				else
				{
					return -1;
				}
			}
		}
		ActorStatistics GetValue(STATISTICS_TYPE type, Beltefen.ActorBattleStatistics actorS)
		{
			ActorStatistics data = new ActorStatistics();
			// Whole seconds since the actor entered battle; only the HPS case uses it.
			int InBattleTime = (int)(Game.GetNowSeconds() - actorS.in_battle_time);
			switch(type)
			{
			case STATISTICS_TYPE.DAMAGE:{
					int sum = 0;
					foreach (Beltefen.SkillDamage sv in actorS.skill_damage) {
						sum += sv.damage;
					}
					data.m_Value = sum;
					data.m_ValueString = ShortenValue(sum);
				}
				break;
			case STATISTICS_TYPE.ATTACK_TIMES:
				data.m_Value = actorS.acttck_times;
				data.m_ValueString = data.m_Value.ToString();
				break;
			case STATISTICS_TYPE.HURT:
				data.m_Value = actorS.damage_take;
				data.m_ValueString = ShortenValue(actorS.damage_take);
				break;
			case STATISTICS_TYPE.RECOVER:
				data.m_Value = actorS.hp_recovered;
				data.m_ValueString = ShortenValue(actorS.hp_recovered);
				break;
			case STATISTICS_TYPE.HPS:
				if (actorS.in_battle_time == 0)
				{
					data.m_Value = 0;
					data.m_ValueString = "0";
				}
				else
				{
					// The division is skipped when the elapsed time is zero, so an actor that
					// entered this second shows 0.
					data.m_Value = InBattleTime == 0 ? 0 : actorS.hp_recovered / InBattleTime;
					data.m_ValueString = data.m_Value.ToString();
				}
				break;
			case STATISTICS_TYPE.DIE:
				data.m_Value = actorS.death_times;
				data.m_ValueString = actorS.death_times.ToString();
				break;
			case STATISTICS_TYPE.CRIT:
				// Ratio rounded to three places, then shown as a percent with raw counts: 3 crits
				// in 8 attacks gives 0.375 and "37.5%（3/8）".
				data.m_Value = actorS.acttck_times == 0 ? 0 : (float)actorS.crit_times / (float)actorS.acttck_times;
				data.m_Value = (float)Math.Round(data.m_Value, 3);
				data.m_ValueString = (data.m_Value * 100).ToString() + "%" + "（" + actorS.crit_times + "/" + actorS.acttck_times + "）";
				break;
			case STATISTICS_TYPE.DODGE:
				data.m_Value = actorS.beacttcked_times == 0 ? 0 : (float)actorS.dodge_times / (float)actorS.beacttcked_times;
				data.m_Value = (float)Math.Round(data.m_Value, 3);
				data.m_ValueString = (data.m_Value * 100).ToString() + "%" + "（" + actorS.dodge_times + "/" + actorS.beacttcked_times + "）";
				break;
			case STATISTICS_TYPE.BLOCK:
				data.m_Value = actorS.beacttcked_times == 0 ? 0 : (float)actorS.block_times / (float)actorS.beacttcked_times;
				data.m_Value = (float)Math.Round(data.m_Value, 3);
				data.m_ValueString = (data.m_Value * 100).ToString() + "%" + "（" + actorS.block_times + "/" + actorS.beacttcked_times + "）";
				break;
			default:
				break;
			}
			return data;
		}
		/// <summary>
		/// Adds the actor's share of the total only for DAMAGE, HURT and DIE: 300 of 1200 rounds to
		/// 0.25 and appends "（25%）". A zero total leaves the text unchanged.
		/// </summary>
		void FixString(STATISTICS_TYPE type, float totalValue, ActorStatistics a)
		{
			switch(type)
			{
			case STATISTICS_TYPE.DAMAGE:
			case STATISTICS_TYPE.HURT:
			case STATISTICS_TYPE.DIE:
				{
					float value = 0;
					if (totalValue != 0)
					{
						value = a.m_Value / totalValue;
						value = (float)Math.Round(value, 3);
						a.m_ValueString += "（" + value * 100 + "%）";
					}
				}
				break;
			case STATISTICS_TYPE.ATTACK_TIMES:
			case STATISTICS_TYPE.RECOVER:
			case STATISTICS_TYPE.HPS:
				break;
			case STATISTICS_TYPE.CRIT:
			case STATISTICS_TYPE.DODGE:
			case STATISTICS_TYPE.BLOCK:
				break;
			default:
				break;
			}
		}
		/// <summary>
		/// Ticks the tab that matches m_CurrentType; each "Tab/..." child must exist under this
		/// object.
		/// </summary>
		void CodeSetToShowStatistics()
		{
			switch(m_CurrentType)
			{
			case STATISTICS_TYPE.DAMAGE:
				transform.Find("Tab/tabDamage").GetComponent<UIToggle>().value = true;
				break;
			case STATISTICS_TYPE.ATTACK_TIMES:
				transform.Find("Tab/tabAttackTimes").GetComponent<UIToggle>().value = true;
				break;
			case STATISTICS_TYPE.HURT:
				transform.Find("Tab/tabHurt").GetComponent<UIToggle>().value = true;
				break;
			case STATISTICS_TYPE.RECOVER:
				transform.Find("Tab/tabHeal").GetComponent<UIToggle>().value = true;
				break;
			case STATISTICS_TYPE.HPS:
				transform.Find("Tab/tabHPS").GetComponent<UIToggle>().value = true;
				break;
			case STATISTICS_TYPE.DIE:
				transform.Find("Tab/tabDie").GetComponent<UIToggle>().value = true;
				break;
			case STATISTICS_TYPE.CRIT:
				transform.Find("Tab/tabCrit").GetComponent<UIToggle>().value = true;
				break;
			case STATISTICS_TYPE.DODGE:
				transform.Find("Tab/tabDodge").GetComponent<UIToggle>().value = true;
				break;
			case STATISTICS_TYPE.BLOCK:
				transform.Find("Tab/tabBlock").GetComponent<UIToggle>().value = true;
				break;
			default:
				break;
			}
		}
		/// <summary>
		/// Hides every row and the pie chart without touching the stored data or the current
		/// metric.
		/// </summary>
		public void ClearStatistics()
		{
			for (int i = 0; i < m_ActorStatistics.Length; i++)
			{
				m_ActorStatistics[i].gameObject.SetActive(false);
			}
			m_PieGraph.gameObject.SetActive(false);
		}
		public void ShowStatistics() {
			if (m_Statistics == null)
			{
				GameLog(DEBUG_LOG_MODULE.UNKNOWN, "no m_Statistics");
				return;
			}
			if (m_Statistics.statistics.Count <= 0)
			{
				GameLog(DEBUG_LOG_MODULE.UNKNOWN, "no m_Statistics data");
				return;
			}
			// Sums all actors, including any beyond the nine shown, so the row shares can add up
			// to less than 100%.
			float totalValue = 0;
			List<ActorStatistics> dbs = new List<ActorStatistics>();
			foreach (Beltefen.ActorBattleStatistics actorS in m_Statistics.statistics) {
				ActorStatistics data = GetValue(m_CurrentType, actorS);
				ActorData actor = actors.FindActor(actorS.actor_guid);
				if (actor == null)
				{
					data.m_ActorName = "未知";
				}
				else
				{
					data.m_ActorName = actor.name;
				}
				totalValue += data.m_Value;
				dbs.Add (data);
			}
			// Sort is ascending, so Reverse puts the largest value at index 0 and it becomes rank
			// 1.
			dbs.Sort ();
			dbs.Reverse ();
			for (int i = 0; i < m_ActorStatistics.Length; i ++)
			{
				m_ActorStatistics[i].gameObject.SetActive(false);
			}
			// Row 0 always shows the sum and a fixed 100% label.
			m_ActorStatistics[0].gameObject.SetActive (true);
			m_ActorStatistics [0].m_ActorName.text = "0.总和";
			m_ActorStatistics [0].m_Value.text = totalValue.ToString() + "（100%）";
			m_ActorStatistics [0].m_BattleGround.color = m_BarColor [0];
			m_PieGraph.gameObject.SetActive(true);
			m_PieGraph.sliceValues.Clear();
			m_PieGraph.sliceLabels.Clear();
			m_PieGraph.sliceColors.Clear();
			int index = 1;
			float firstValue = 0;
			foreach (ActorStatistics a in dbs) {
				// Ranks start at 1 and stop before 10, so at most nine actors get a row and a pie
				// slice.
				if (index >= 10)
				{
					break;
				}
				FixString(m_CurrentType, totalValue, a);
				m_ActorStatistics[index].gameObject.SetActive(true);
				m_ActorStatistics[index].m_ActorName.text = index.ToString() + "." + a.m_ActorName;
				m_ActorStatistics[index].m_Value.text = a.m_ValueString;
				m_ActorStatistics[index].m_BattleGround.color = m_BarColor [index];
				// Bars scale against the top value: if rank 1 is 400 and rank 2 is 100, rank 2
				// gets a fill of 0.25.
				if (index == 1)
				{
					firstValue = a.m_Value;
					m_ActorStatistics[index].m_BattleGround.fillAmount = 1;
				}
				else
				{
					m_ActorStatistics[index].m_BattleGround.fillAmount = a.m_Value / firstValue;
				}

				m_PieGraph.sliceValues.Add(a.m_Value);
				m_PieGraph.sliceLabels.Add(index.ToString());
				m_PieGraph.sliceColors.Add(m_BarColor[index]);
				index++;
			}
			// Tells the pie graph to rebuild from the refilled slice lists.
			m_PieGraph.updateGraph = true;
		}
		public void SetStatistics(Beltefen.BattleStatistics s)
		{
			m_Statistics = s;
		}
		public void ShowNext()
		{
			// Stops once the metric is DODGE or later, so from CRIT it moves to DODGE and then
			// stays there.
			if (m_CurrentType >= STATISTICS_TYPE.DODGE)
			{
				return;
			}
			m_CurrentType++;
			CodeSetToShowStatistics();
			ShowStatistics();
		}
		public void ShowPrev()
		{
			// Stops at the first enum value, DAMAGE.
			if (m_CurrentType == 0)
			{
				return;
			}
			m_CurrentType--;
			CodeSetToShowStatistics();
			ShowStatistics();
		}
		/// <summary>
		/// The direct Show methods redraw without calling CodeSetToShowStatistics, so the tab
		/// toggles are left as they are.
		/// </summary>
		public void ShowDamage()
		{
			m_CurrentType = STATISTICS_TYPE.DAMAGE;
			ShowStatistics();
		}
		public void ShowAttackTimes()
		{
			m_CurrentType = STATISTICS_TYPE.ATTACK_TIMES;
			ShowStatistics();
		}
		public void ShowHurt()
		{
			m_CurrentType = STATISTICS_TYPE.HURT;
			ShowStatistics();
		}
		public void ShowHeal()
		{
			m_CurrentType = STATISTICS_TYPE.RECOVER;
			ShowStatistics();
		}
		public void ShowHps()
		{
			m_CurrentType = STATISTICS_TYPE.HPS;
			ShowStatistics();
		}
		public void ShowDie()
		{
			m_CurrentType = STATISTICS_TYPE.DIE;
			ShowStatistics();
		}
		public void ShowCrit()
		{
			m_CurrentType = STATISTICS_TYPE.CRIT;
			ShowStatistics();
		}
		public void ShowDodge()
		{
			m_CurrentType = STATISTICS_TYPE.DODGE;
			ShowStatistics();
		}
		public void ShowBlock()
		{
			m_CurrentType = STATISTICS_TYPE.BLOCK;
			ShowStatistics();
		}
		
		/// <summary>
		/// The declaration order sets what ShowNext and ShowPrev step through, and GetValue and
		/// CodeSetToShowStatistics switch on these values.
		/// </summary>
		public enum STATISTICS_TYPE {
			DAMAGE,
			ATTACK_TIMES,
			HURT,
			RECOVER,
			HPS,
			DIE,
			CRIT,
			DODGE,
			BLOCK,
		}
	}
}
