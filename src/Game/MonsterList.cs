/*
 * Fills a grid with one icon per monster config id and opens a tips panel when an icon is clicked.
 * OnShow clears the grid, records the first id and the source type, and adds an item per id, each
 * with a MonsterInList that points back here. A click calls OnMonsterClicked, which stores the id,
 * refreshes every item through UpdateList and asks the UI manager for the monster tips panel
 * showing that id.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;

namespace Game
{
public class MonsterList : MonoBehaviour {
	public delegate void OnClickEvent();
	public event OnClickEvent onClickEvent;
	public enum SourcType
	{
		eRainbowFarm,
		eCowFarm,
		eBabel,
		eScene,
	};
	public UIGrid m_ListGridRoot;
	public GameObject m_ListItemPrefab;
	int m_CurrentSelected = -1;
	GameObject m_Selected = null;
	SourcType m_CurType;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnDestroy()
    {
    }

	public void OnShow(List<int> list,SourcType type)
	{

		//移除列表中的项目
		while (m_ListGridRoot.transform.childCount > 0)
		{
			NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
		}

		m_ListGridRoot.transform.DetachChildren();
		List<Transform> ll = m_ListGridRoot.GetChildList();
		ll.Clear();

        Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "Boss Start!!");

        // Reads list[0], so the list must not be empty.
        m_CurrentSelected = list[0];
		m_CurType = type;
		for (int i = 0; i < list.Count; i++)
		{
			MonsterType boss = Game.MonsterTypemgr.GetMonsterType(list[i]);
			AddMonsterToList(boss);
		}
		m_ListGridRoot.Reposition();
	}

    public void UpdateList()
    {
        for (int i = 0; i < m_ListGridRoot.transform.childCount; ++i)
        {
            Transform transform = m_ListGridRoot.transform.GetChild(i);
            MonsterInList monster = transform.GetComponent<MonsterInList>();
            MonsterType boss = Game.MonsterTypemgr.GetMonsterType(monster.m_configId);

            // Every item's Selected marker is turned off and its icon is reloaded from the monster
            // config.
            transform.FindChild("Selected").gameObject.SetActive(false);
            transform.FindChild("HeadIcon").GetComponent<UISprite>().spriteName = boss.m_icon;
        }
    }

    private void AddMonsterToList(MonsterType boss)
	{
		//创建一个物体 把这个物体添在某一个位置上
		GameObject monster = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
		// Items are named "I_" plus the monster id.
		monster.name = "I_" + boss.m_Id;
		monster.transform.FindChild("Selected").gameObject.SetActive(false);
		monster.transform.FindChild("HeadIcon").GetComponent<UISprite>().spriteName = boss.m_icon;
        MonsterInList m_monster = monster.transform.GetComponent<MonsterInList>();
		m_monster.m_configId = boss.m_Id;
        m_monster.m_Parent = this;
	}

    //对列表进行操作控制
    public void OnMonsterClicked(  int cfgid)
    {

        m_CurrentSelected = cfgid;
        UpdateList();
        UiManager ui = Global.GetUiManager();
        MonsterTips monstertip = ui.OpenPanel(UI_NAME.MONSTER_TIPS, false).GetComponent<MonsterTips>();
        // GetComponent returns null when the opened panel has no MonsterTips, and then no tips are
        // shown.
        if (monstertip != null)
        {
            monstertip.ShowTips(cfgid);

        }
    }
}
}
