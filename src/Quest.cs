/*
 * Holds one quest table row: its id, texts, point cost, money factor and five reward id and count
 * pairs.
 */
using System.Collections.Generic;

/// <summary>
/// 静态表的任务数据类，对应静态表t_onhook_questing
/// </summary>
public class Quest
{
    public const int MAX_QUEST_REWARD = 5;

    public int m_Id;
    public string m_QuestName;
    public string m_Description;
    public string m_Icon;
    public int m_NeedPoint;
    public float m_MoneyFactor;
    /// <summary>
    /// QuestReward is a struct, so the five array elements already exist as zeroed values and the
    /// constructor sets their fields in place. As a class they would be null and those writes would
    /// throw.
    /// </summary>
    public QuestReward[] m_Rewards = new QuestReward[MAX_QUEST_REWARD];

    public Quest(Dictionary<string, string> data)
    {
        this.m_Id     = System.Convert.ToInt32(data["id"]);
        this.m_QuestName  = data["name"];
        this.m_Icon   = data["icon"];
        this.m_Description = data["description"];
        this.m_NeedPoint = System.Convert.ToInt32(data["needpoint"]);
        this.m_MoneyFactor = System.Convert.ToSingle(data["moneyfactor"]);
		
		string rewardIdKey   = string.Empty;
		string rewardCountKey = string.Empty;
		
		// Reward columns are numbered from 1, so rewardid_1 fills m_Rewards[0].
		for (int i = 0; i < MAX_QUEST_REWARD; ++i)
		{
			string index = (i + 1).ToString();
			rewardIdKey = "rewardid_" + index;
			m_Rewards[i].m_Id = System.Convert.ToInt32(data[rewardIdKey]);
			rewardCountKey = "rewardcount_" + index;
			m_Rewards[i].m_Count = System.Convert.ToInt32(data[rewardCountKey]);
		}
    }
	
	/// <summary>
	/// 每个奖励的一个子结构
	/// </summary>
	public struct QuestReward
	{
		public int		m_Id;		/// 道具Id，等于-1不显示
		public int		m_Count;	/// 道具数目
	}
}
