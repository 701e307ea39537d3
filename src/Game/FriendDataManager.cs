/*
 * Caches the player's friend, apply, black and recommend lists from server packets, and turns
 * friend, chat and notify packets into UI output. Init registers the six packet handlers on
 * Game.realNetwork, so nothing is filled until it has run. A FriendInfoReply replaces the friend,
 * apply and black lists together and then opens the friend panel. RecommendInfos replaces only the
 * recommend list and raises OnRecommendUpdate. A single FriendInfo packet refreshes a known friend
 * and raises OnFriendInfoUpdate. The getters return the live collections, which are cleared and
 * refilled in place.
 */
using System.Collections.Generic;
using UnityEngine;
using dorvaVik.Network.Manager;
using Beltefen;

namespace Game
{
  /// <summary>
  /// A friend entry copied from a server FriendInfo; sorting looks only at the gift flag m_b_Gift.
  /// </summary>
  public class FriendInfo : System.IComparable<FriendInfo>
  { 
    public ulong m_guid;
    public string m_name;
    public int m_head;
    public int m_level;
    public int m_fightvalue;
    public int m_viplevel;
    public int m_guildid;
    public string m_guidname;
    public int m_b_Gift;
    public FriendInfo(Beltefen.FriendInfo info)
    {
      Update(info);
    }

    /// <summary>
    /// Overwrites every field from the packet, so an entry can be refreshed without being replaced
    /// in its list.
    /// </summary>
    public void Update(Beltefen.FriendInfo info)
    {
      m_guid = info.player_guid;
      m_name = info.player_name;
      m_head = info.player_head;
      m_level = info.player_level;
      m_fightvalue = info.player_fightvalue;
      m_viplevel = info.player_viplevel;
      m_guildid = info.player_guidid;
      m_guidname = info.player_guidname;
      m_b_Gift = info.b_gift;
    }

    /// <summary>
    /// Orders by m_b_Gift ascending, and a null argument sorts before this entry. Equal flags
    /// return 0, and List.Sort is not stable, so friends with the same flag may be reordered.
    /// </summary>
    public int CompareTo(FriendInfo compareTo)
    {
      if (compareTo == null)
      {
        return 1;
      }
      if(m_b_Gift == compareTo.m_b_Gift)
      {
        return 0;
      }
      if(m_b_Gift > compareTo.m_b_Gift)
      {
        return 1;
      }
      else
      {
        return -1;
      }
    }
  }

  public class FriendDataManager : IManager
  {
    public delegate void OnRecommendUpdateHandler();
    public delegate void OnFriendInfoUpdateHandler();

    private List<FriendInfo> m_FriendList = new List<FriendInfo>();
    private Dictionary<ulong, FriendInfo> m_ApplyList = new Dictionary<ulong, FriendInfo>();
    private Dictionary<ulong, FriendInfo> m_BlackList = new Dictionary<ulong, FriendInfo>();
    private Dictionary<ulong, FriendInfo> m_RecommendList = new Dictionary<ulong, FriendInfo>();

    public event OnRecommendUpdateHandler OnRecommendUpdate;
    public event OnFriendInfoUpdateHandler OnFriendInfoUpdate;

    public void PostInit()
    {
    }

    public void Reset()
    {
    }
    /// <summary>
    /// Must run before any friend packet arrives, because the handlers are attached only here.
    /// </summary>
    public void Init()
    {
      RegisterPacket(Game.realNetwork);       
    }
    public void RegisterPacket(INetwork network)
    {
      network.Register<Beltefen.FriendInfoReply>(OnFriendInfoReply);
      network.Register<Beltefen.FriendReply>(OnFriendReply);
      network.Register<Beltefen.RecommendInfos>(OnRecommendInfos);
      network.Register<Beltefen.FriendInfo>(OnUpdateFriendInfo);
      network.Register<Beltefen.ChatReply>(OnChatReply);
      network.Register<Beltefen.NotifyMessage>(OnNotifyMessage);
    }

    private void OnChatReply(dorvaVik.Network.Connection conn, Beltefen.ChatReply reply)
    {
      Game.GameLog (Game.DEBUG_LOG_MODULE.UNKNOWN, "["+reply.name+"]"+reply.msg);
      MainUi mainui = Global.GetMainUi ().GetComponent<MainUi>();
      mainui.m_ChatHandler.OnServerReply (reply.type, reply.name, reply.msg, reply.player_guid);
    }

    /// <summary>
    /// Looks up a text template by msg_key and fills the placeholders %s0, %s1 and so on with
    /// msg_param in order. A parameter such as "#Monster#12" splits into "", "Monster" and "12",
    /// and is replaced by the name of monster type 12 when that type exists. When the template is
    /// empty the parameters are skipped and the empty string is still sent.
    /// </summary>
    private void OnNotifyMessage(dorvaVik.Network.Connection conn, Beltefen.NotifyMessage reply)
    {
      string msg = Game.Dictionarymgr.GetDictionaryStr(reply.msg_key);
      if (msg != string.Empty)
      {
        int index = 0;
        foreach(string s in reply.msg_param)
        {
          string param = reply.msg_param[index];
          if(s.StartsWith("#"))
          {
            string[] param2 = s.Split('#');
            if (param2.Length > 0 && param2[1] == "Monster" && param2.Length >= 3)
            {
              MonsterType monstertype = Game.MonsterTypemgr.GetMonsterType(System.Convert.ToInt32(param2[2]));
              if (monstertype != null)
              {
                param = monstertype.m_name;
              }
            }
          }
          // index goes up by one for each parameter, so the nth parameter fills "%s" followed by
          // n. For example, "Defeat %s0" with ["#Monster#12"] becomes "Defeat " followed by that
          // monster's name.
          msg = msg.Replace("%s" + index, param);
          ++index;
        }
      }
      Global.GetMainUi().SendNotifyMessage(msg);
    }

    public List<FriendInfo> GetFriendList()
    {
      return m_FriendList;
    }

    public Dictionary<ulong, FriendInfo> GetApply()
    {
      return m_ApplyList;
    }

    public Dictionary<ulong, FriendInfo> GetBlack()
    {
      return m_BlackList;
    }

    public Dictionary<ulong, FriendInfo> GetRecommend()
    {
      return m_RecommendList;
    }

    /// <summary>
    /// A linear scan, because friends are held in a sorted List and not keyed by guid; returns null
    /// when the guid is absent.
    /// </summary>
    public FriendInfo GetFriend(ulong playerid)
    {
      foreach(FriendInfo info in m_FriendList)
      {
        if(info.m_guid == playerid)
        {
          return info;
        }
      }
      return null;
    }

    public FriendInfo GetApply(ulong playerid)
    {
      if(m_ApplyList.ContainsKey(playerid))
      {
        return m_ApplyList[playerid];
      }
      return null;
    }

    public FriendInfo GetBlack(ulong playerid)
    {
      if (m_BlackList.ContainsKey(playerid))
      {
        return m_BlackList[playerid];
      }
      return null;
    }

    public FriendInfo GetRecommend(ulong playerid)
    {
      if (m_RecommendList.ContainsKey(playerid))
      {
        return m_RecommendList[playerid];
      }
      return null;
    }

    /// <summary>
    /// Picks the collection that matches the UI tab; a tab type not listed here returns null.
    /// </summary>
    public FriendInfo GetInfo(FriendInfoUI.FriendTabType type ,ulong playerguid)
    {
      FriendInfo info = null;
      switch(type)
      {
        case FriendInfoUI.FriendTabType.FRIEND:
          info = GetFriend(playerguid);
          break;
        case FriendInfoUI.FriendTabType.APPLAY:
          info = GetApply(playerguid);
          break;
        case FriendInfoUI.FriendTabType.BLACK:
          info = GetBlack(playerguid);
          break;
        case FriendInfoUI.FriendTabType.RECOMMEND:
          info = GetRecommend(playerguid);
          break;
      }
      return info;
    }

    /// <summary>
    /// Closes the waiting panel, then opens the friend panel and calls OnShow, so the panel reads
    /// the lists that were just replaced.
    /// </summary>
    public void OnShowUI()
    {
      UiManager uiMng = Global.GetUiManager ();
      uiMng.ClosePanel (UI_NAME.WAITING_PANEL);
      FriendInfoUI friendinfo = uiMng.OpenPanel (UI_NAME.FRIEND_FRAM, true).GetComponent<FriendInfoUI>();

      friendinfo.OnShow ();
    }

    /// <summary>
    /// Replaces all three lists before OnShowUI so the opened panel shows them together; this
    /// packet raises no event.
    /// </summary>
    private void OnFriendInfoReply(dorvaVik.Network.Connection conn, Beltefen.FriendInfoReply reply)
    {
      Beltefen.FriendInfos frindinfos = reply.friends;
      OnFriendInfo(frindinfos);
      Beltefen.ApplyInfos applyinfos = reply.applys;
      OnApplyInfo(applyinfos);
      Beltefen.BlackInfos blackinfos = reply.blacks;
      OnBlackInfo(blackinfos);

      OnShowUI();
    }

    private void OnRecommendInfos(dorvaVik.Network.Connection conn, Beltefen.RecommendInfos reply)
    {
      OnRecommendInfo(reply);
    }

    /// <summary>
    /// S_OK and any result not listed show nothing, and each listed error shows a fixed
    /// notification text.
    /// </summary>
    private void OnFriendReply(dorvaVik.Network.Connection conn, Beltefen.FriendReply reply)
    {
      switch (reply.result)
      {
        case Result.S_OK:
          break;
        case Result.E_SELF_FRIEND_FULL:
          {
            string ErroMsg = "好友已满";
            Global.GetMainUi().SendNotifyMessage(ErroMsg);
          }
          break;
        case Result.E_SELF_REQUEST_FULL:
          {
            string ErroMsg = "达到申请最大数量";
            Global.GetMainUi().SendNotifyMessage(ErroMsg);
          }
          break;
        case Result.E_PLAYER_FRIEND_FULL:
          {
            string ErroMsg = "对方的好友已满";
            Global.GetMainUi().SendNotifyMessage(ErroMsg);
          }
          break;
        case Result.E_PLAYER_APPLY_FULL:
          {
            string ErroMsg = "对方的申请人数已满";
            Global.GetMainUi().SendNotifyMessage(ErroMsg);
          }
          break;
        case Result.E_PLAYER_NOTONLINE:
          {
            string ErroMsg = "对方不在线";
            Global.GetMainUi().SendNotifyMessage(ErroMsg);
          }
          break;
        case Result.E_FRIEND_NOTEXIST:
          {
            string ErroMsg = "不存在该好友";
            Global.GetMainUi().SendNotifyMessage(ErroMsg);
          }
          break;
        case Result.E_ADD_SELF_FRIEND:
          {
            string ErroMsg = "不能添加自己为好友";
            Global.GetMainUi().SendNotifyMessage(ErroMsg);
          }
          break;
        case Result.E_PLAYER_IS_FRIEND:
          {
            string ErroMsg = "对方已经是好友";
            Global.GetMainUi().SendNotifyMessage(ErroMsg);
          }
          break;
        case Result.E_CIN_NOT_EMPTY:
          {
            string ErroMsg = "输入不能为空";
            Global.GetMainUi().SendNotifyMessage(ErroMsg);
          }
          break;
        case Result.E_PLAYER_NOT_EXIST:
          {
            string ErroMsg = "玩家不存在或者不在线";
            Global.GetMainUi().SendNotifyMessage(ErroMsg);
          }
          break;
      }
      return;
    }

    /// <summary>
    /// Clears and refills the same list. A guid repeated in the packet is kept once, from its first
    /// occurrence, and then the list is sorted by gift flag.
    /// </summary>
    private void OnFriendInfo(Beltefen.FriendInfos infos)
    {
      m_FriendList.Clear();
      foreach (Beltefen.FriendInfo info in infos.infos)
      {
        if (GetFriend(info.player_guid) == null)
        {
          FriendInfo finfo = new FriendInfo(info);
          m_FriendList.Add(finfo);
        }
      }
      m_FriendList.Sort();
    }

    /// <summary>
    /// Only refreshes a friend already in the list; an unknown guid is ignored and no event fires.
    /// The list is sorted again because the gift flag may have changed.
    /// </summary>
    private void OnUpdateFriendInfo(dorvaVik.Network.Connection conn, Beltefen.FriendInfo info)
    {
      FriendInfo friend = GetFriend(info.player_guid);
      if(friend!= null)
      {
        friend.Update(info);
        m_FriendList.Sort();
        if (OnFriendInfoUpdate != null)
        {
          OnFriendInfoUpdate();
        }
      }
      return;
    }

    /// <summary>
    /// Rebuilt from scratch. For a duplicated guid the first entry wins, because ContainsKey skips
    /// the later ones.
    /// </summary>
    private void OnApplyInfo(Beltefen.ApplyInfos infos)
    {
      m_ApplyList.Clear();
      foreach (Beltefen.FriendInfo info in infos.infos)
      {
        if (!m_ApplyList.ContainsKey(info.player_guid))
        {
          FriendInfo finfo = new FriendInfo(info);
          m_ApplyList.Add(finfo.m_guid, finfo);
        }
      }
    }

    /// <summary>
    /// Rebuilt the same way as the apply list; the first entry wins for a duplicated guid, and no
    /// event is raised.
    /// </summary>
    private void OnBlackInfo(Beltefen.BlackInfos infos)
    {
      m_BlackList.Clear();
      foreach (Beltefen.FriendInfo info in infos.infos)
      {
        if (!m_BlackList.ContainsKey(info.player_guid))
        {
          FriendInfo finfo = new FriendInfo(info);
          m_BlackList.Add(finfo.m_guid, finfo);
        }
      }
    }

    /// <summary>
    /// Rebuilt the same way as the apply list, and OnRecommendUpdate is raised only after the
    /// dictionary is complete.
    /// </summary>
    private void OnRecommendInfo(Beltefen.RecommendInfos infos)
    {
      m_RecommendList.Clear();
      foreach (Beltefen.FriendInfo info in infos.infos)
      {
        if (!m_RecommendList.ContainsKey(info.player_guid))
        {
          FriendInfo finfo = new FriendInfo(info);
          m_RecommendList.Add(finfo.m_guid, finfo);
        }
      }

      if(OnRecommendUpdate != null)
      {
        OnRecommendUpdate();
      }
    }
  }
}
