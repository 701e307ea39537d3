/*
 * Level-up notification listing actors with their old and new levels. Each SetInfo call records
 * one actor's old level, replays the opening animation and rebuilds the list from every recorded
 * actor. Rows therefore accumulate across calls until the panel is disabled and the record is
 * cleared.
 */
namespace Game
{
using UnityEngine;
using System.Collections.Generic;

public class GuiderLevelUpTips : MonoBehaviour {

public UILabel				m_LevelInfo;
public UIGrid				m_ListGridRoot ;
public GameObject			m_ListItemPrefab;

/// <summary>
/// Keyed by actor guid; a second SetInfo for the same guid keeps the first old level.
/// </summary>
public Dictionary<ulong,int> m_ActorGuidOldLevel = new Dictionary<ulong, int>();

public Animation            m_WinLoop;
public Animation			m_WinOnece;
public UISprite				m_Left;
public UISprite				m_Right;
    
    void Start () {
        
    }
    
    void OnEnable()
    {
    }

    void OnDisable()
    {
        m_ActorGuidOldLevel.Clear();
    }

    void OnDestory()
    {
        m_ActorGuidOldLevel.Clear();
    }
    
    void Update () {

    }

    public void OnCloseClicked()
    {
        UiManager ui = Global.GetUiManager();
        ui.CloseNotify(this.gameObject);
    }

    public bool OnShow()
    {
        // 界面动画
        m_WinOnece.Rewind("WinOnece");
        // Rewinding, sampling and stopping before playing again makes a repeated SetInfo restart
        // the clip from its first frame.
        m_WinOnece.Play("WinOnece");
        m_WinOnece.Sample();
        m_WinOnece.Stop("WinOnece");
        m_WinOnece.Play("WinOnece");

        m_LevelInfo.text = "";

        // 队伍信息信息
        OnShowActorInfo();
        return true;
    }

    public void SetInfo(ulong guid, int oldlevel)
    {
        if (!m_ActorGuidOldLevel.ContainsKey(guid))
        {
            m_ActorGuidOldLevel.Add(guid, oldlevel);
        }
        OnShow();
    }

    public void OnShowActorInfo()
    {
        // Old rows are removed first, and the grid's child list is cleared, so Reposition lays out
        // only the new rows.
        while (m_ListGridRoot.transform.childCount > 0)
        {
            NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
        }
        m_ListGridRoot.transform.DetachChildren();
        
        List<Transform> list = m_ListGridRoot.GetChildList();
        list.Clear();
        foreach (KeyValuePair<ulong, int> kv in this.m_ActorGuidOldLevel)
        {
            ActorData aData = Game.actors.FindActor(kv.Key);
            if (aData != null)
            {
                AddTipsToList(aData, kv.Value);
            }
        }

        // The arrows count recorded guids, including any actor no longer found, and appear from
        // three entries upward.
        if (m_ActorGuidOldLevel.Count < 3)
        {
            m_Left.gameObject.SetActive(false);
            m_Right.gameObject.SetActive(false);
        }
        else
        {
            m_Left.gameObject.SetActive(true);
            m_Right.gameObject.SetActive(true);
        }

        m_ListGridRoot.Reposition();

    }

    void AddTipsToList(ActorData aData, int oldlevel)
    {
        GameObject go = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
        // Each row is named "I_" plus the actor guid; it gets the current level from the actor
        // data and the old level from the record.
        go.name = "I_" + aData.guid;

        ActorLvUpInfoInList inlist = go.transform.GetComponent<ActorLvUpInfoInList>();

        inlist.m_Parent = this;
        inlist.SetInfo(aData,aData.level, oldlevel);
    }
}
}
