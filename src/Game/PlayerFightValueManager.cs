/*
 * Keeps the latest rank list received for each rank type, sorted with the highest value first, and
 * tells listeners after each update. Each packet refills its type's existing PlayerRankList object
 * in place and records the refresh time. Reset drops both the cached lists and every event
 * subscriber.
 */
namespace Game
{
  using System;
  using System.Collections.Generic;
  using dorvaVik.Network.Manager;

  //玩家的战斗力排行信息
  public class PlayerRankData : IComparable<PlayerRankData>
  {
    //玩家的guid
    public ulong m_PlayerGuid; 
    //玩家的名字
    public string m_PlayerName; 
    //玩家的战斗力
    public int m_Value;
    //玩家头像
    public int m_HeadIndex;

    public PlayerRankData(Beltefen.RankListData data)
    {
      m_PlayerGuid = data.guid;
      m_PlayerName = data.name;
      m_Value = data.value;
      m_HeadIndex = data.headindex;
    }

    /// <summary>
    /// Sorts by m_Value descending: 500 against 300 returns -1, so 500 comes first. A null argument
    /// returns 1.
    /// </summary>
    public int CompareTo(PlayerRankData compareTo)
    {
      if (compareTo == null)
      {
        return 1;
      }
      else if (m_Value > compareTo.m_Value) //copareTo为对象的比较基准
      {
        return -1;
      }
      else if (m_Value < compareTo.m_Value)
      {
        return 1;
      }
      else
      {
        return 0;
      }
    }
  }

  //排行榜
  public class PlayerRankList
  {
    //刷新时间
    public ulong m_RefreshTime;
    //玩家的战斗力信息
    public List<PlayerRankData> m_PlayerRankData = new List<PlayerRankData>();
  }

	//玩家的战斗力信息类
	public class PlayerFightValueManager : IManager
  {
    //所有类型排行榜排行信息
    public Dictionary<Beltefen.RankListType, PlayerRankList> m_PlayerAllRankList = new Dictionary<Beltefen.RankListType, PlayerRankList>();

    public delegate void PlayerFightValueUpdateHandler();

    public event PlayerFightValueUpdateHandler OnPlayerFightValueUpdate;

    public PlayerFightValueManager()
    {
    }

    public void PostInit()
    {
    }

    /// <summary>
    /// Clearing the event removes every subscriber, so listeners must subscribe again after a
    /// reset.
    /// </summary>
    public void Reset()
    {
        OnPlayerFightValueUpdate = null;
        m_PlayerAllRankList.Clear();
    }

    public void Init()
    {
      RegisterPacket(Game.realNetwork);
    }

    public void RegisterPacket(INetwork network)
    {
      //对服务器返回玩家排行榜进行前端处理
      network.Register<Beltefen.PlayerRankList>(OnPlayerFightValueRankList);
    }

    /// <summary>
    /// Returns null for a type that no packet has delivered yet.
    /// </summary>
    public PlayerRankList GetRankListByType(Beltefen.RankListType type)
    {
      if (m_PlayerAllRankList.ContainsKey(type))
      {
        return m_PlayerAllRankList[type];
      }
      return null;
    }

    /// <summary>
    /// Gives a display name for each known rank type; any other value gives an empty string.
    /// </summary>
    public string GetTypeNameByType(Beltefen.RankListType type)
    {
      switch (type)
      {
        case Beltefen.RankListType.FightValue: return "战斗力"; 
        case Beltefen.RankListType.Coin: return "金币";
        case Beltefen.RankListType.Babel: return "地狱之门";
        case Beltefen.RankListType.Level: return "等级";
        case Beltefen.RankListType.Rank: return "排行榜";
        default: return string.Empty;
      }
    }

    /// <summary>
    /// Reuses the existing list for the type so callers holding it see the new entries. The list is
    /// cleared, filled and sorted before the refresh time is set and the event is raised.
    /// </summary>
    private void OnPlayerFightValueRankList(dorvaVik.Network.Connection conn, Beltefen.PlayerRankList RankList)
    {
      PlayerRankList prankList = null;
      Beltefen.RankListType ranklisttype = RankList.type;
      if (m_PlayerAllRankList.ContainsKey(ranklisttype))
      {
        prankList = m_PlayerAllRankList[ranklisttype];
      }
      else
      {
				prankList = new PlayerRankList();
				m_PlayerAllRankList.Add (ranklisttype, prankList);
      }
      prankList.m_PlayerRankData.Clear();
      foreach(Beltefen.RankListData data in RankList.RankList)
      {
        PlayerRankData playerdata = new PlayerRankData(data);
        prankList.m_PlayerRankData.Add(playerdata);
      }
      prankList.m_PlayerRankData.Sort();
      prankList.m_RefreshTime = RankList.refreshtime;

      if (OnPlayerFightValueUpdate != null)
      {
        OnPlayerFightValueUpdate();
      }
    }
  }
}
