/*
 * Lists the scenes of one chapter (index 0 to 3) as grid items and opens the SceneInfo panel for a
 * chosen scene. Start registers four chapter tabs with the FunctionList. Tab clicks, OnPre and
 * OnNext keep m_curChapter and m_Curtype in step, and each change rebuilds the grid through
 * OnUpdate. While enabled, the list also listens for team fight replies and closes the map panel
 * on any reply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Beltefen;
using Game;

namespace Game
{
public class SceneList : MonoBehaviour 
{
    public UIGrid m_ListGridRoot;
    public GameObject m_ListItemPrefab;
    public FunctionList m_FunList;
    /// <summary>
    /// Zero-based chapter index; 0 to 3 match the eChapter1 to eChapter4 tabs.
    /// </summary>
    private int m_curChapter = 0;
    private int m_curScene;
    private CommonDefine.eFunctionType m_Curtype = CommonDefine.eFunctionType.eInvalidType;
    private Dictionary<CommonDefine.eFunctionType, FunctionList.FuncInfo> m_List = 
                                                     new Dictionary<CommonDefine.eFunctionType, 
                                                     FunctionList.FuncInfo>();

    /// <summary>
    /// Unity calls OnEnable before Start, so on first enable the grid is built for chapter 0 here
    /// and rebuilt once more in Start.
    /// </summary>
    void OnEnable()
    {
        m_FunList.onClickEvent += OnFunctionClick;
        team.onFightRequestReply += OnTeamInfoUpdate;
        OnUpdate();
    }
    
    /// <summary>
    /// Unsubscribes both handlers, so a disabled list neither reacts to tabs nor closes the map
    /// panel.
    /// </summary>
    void OnDisable()
    {
        m_FunList.onClickEvent -= OnFunctionClick;
        team.onFightRequestReply -= OnTeamInfoUpdate;
    }
 
	/// <summary>
	/// Any fight request reply closes the map panel, whatever its battle type.
	/// </summary>
	void OnTeamInfoUpdate(BattleType type)
	{
        Global.GetUiManager().ClosePanel(UI_NAME.MAP_PANEL);
	}

    void Start()
    {
        FunctionList.FuncInfo info = new FunctionList.FuncInfo(1, "第一章", false);
        m_List.Add(CommonDefine.eFunctionType.eChapter1, info);
        info = new FunctionList.FuncInfo(1, "第二章", false);
        m_List.Add(CommonDefine.eFunctionType.eChapter2, info);
        info = new FunctionList.FuncInfo(1, "第三章", false);
        m_List.Add(CommonDefine.eFunctionType.eChapter3, info);
        info = new FunctionList.FuncInfo(1, "第四章", false);
        m_List.Add(CommonDefine.eFunctionType.eChapter4, info);
        // Chapter 1 is selected both as the tab and as index 0 before the first rebuild.
        m_Curtype = CommonDefine.eFunctionType.eChapter1;
        m_FunList.OnShow(m_List, m_Curtype);
        m_curChapter = 0;
        OnUpdate();
    }


    void Update()
    {

    }

    private void InitData()
    {

    }

    /// <summary>
    /// Clamps a negative index to 0 and stops at the first chapter; for example, index 2 becomes 1,
    /// then the tab and grid follow.
    /// </summary>
    public void OnPre()
    {
        if (m_curChapter < 0)
        {
            m_curChapter = 0;
        }
        if (m_curChapter == 0)
        {
            return;
        }
        m_curChapter--;
        SyncChapterTab();
        OnUpdate();
    }

    /// <summary>
    /// Clamps the index to 3 and stops at the last chapter; for example, index 1 becomes 2.
    /// </summary>
    public void OnNext()
    {
        if (m_curChapter > 3)
        {
            m_curChapter = 3;
        }

        if (m_curChapter == 3)
        {
            return;
        }
        m_curChapter++;
        SyncChapterTab();
        OnUpdate();
    }

    /// <summary>
    /// Maps the index to its tab type, so m_curChapter must be 0 to 3 here.
    /// </summary>
    private void SyncChapterTab()
    {
        CommonDefine.eFunctionType[] types = { CommonDefine.eFunctionType.eChapter1, CommonDefine.eFunctionType.eChapter2,
                                               CommonDefine.eFunctionType.eChapter3, CommonDefine.eFunctionType.eChapter4 };
        m_Curtype = types[m_curChapter];
        m_FunList.OnShow(m_List, m_Curtype);
    }
    
    /// <summary>
    /// Removes every old item before adding the current chapter's, then repositions the grid and
    /// resets its scroll view.
    /// </summary>
    void OnUpdate()
    {

        //清理当前存在的grid
        while (m_ListGridRoot.transform.childCount > 0)
        {
            NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
        }
        m_ListGridRoot.transform.DetachChildren();
        List<Transform> grids = m_ListGridRoot.GetChildList(false);
        grids.Clear();

        //添加当前grid
        List<Scene> scenes = scenemgr.GetScenesByChapter(m_curChapter);
        if (scenes != null)
        {
            for (int i = 0; i < scenes.Count; i++)
            {
                DynamicScene scene = Game.scenes.GetScene(scenes[i].m_Id);
                if (scene != null)
                {
                    AddItemToList(scenes[i], scene);
                }
            }
        }
        m_ListGridRoot.Reposition();
        m_ListGridRoot.ResetScrollViewPosition();
    }


    /// <summary>
    /// A click on the current tab is ignored. An unknown type changes m_Curtype but keeps the
    /// chapter, and the grid is still rebuilt.
    /// </summary>
    public void OnFunctionClick(CommonDefine.eFunctionType type)
    {
        if (type != m_Curtype)
        {
            switch (type)
            {
                case CommonDefine.eFunctionType.eChapter1:
                    m_curChapter = 0;
                    break;
                case CommonDefine.eFunctionType.eChapter2:
                    m_curChapter = 1;
                    break;
                case CommonDefine.eFunctionType.eChapter3:
                    m_curChapter = 2;
                    break;
                case CommonDefine.eFunctionType.eChapter4:
                    m_curChapter = 3;
                    break;
                default:
                    break;
            }
            m_Curtype = type;
            OnUpdate();
        }
    }

    /// <summary>
    /// The param must be a LoadAssetParamGo. Its IconBack gets a sprite over the whole texture on
    /// success and no sprite on failure.
    /// </summary>
    void LoaderCallback(bool success, LoadAssetParamBase param, UnityEngine.Object asset)
    {
        var t = param as LoadAssetParamGo;
        SpriteRenderer img = t.spriteRender.GetComponent<SpriteRenderer>();
        if (success)
        {
            var t2d = asset as Texture2D;
            var sp = Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0.5f, 0.5f));
            t.spriteRender.transform.FindChild("IconBack").GetComponent<UI2DSprite>().sprite2D = sp;
        }
        else
        {
            t.spriteRender.transform.FindChild("IconBack").GetComponent<UI2DSprite>().sprite2D = null;
        }
    }

    /// <summary>
    /// Builds one grid item. The first flagged boss in the pool sets the icon and monster id, and
    /// Container shows when the scene id is at or below HasDefeatedBossLevel. The scene id, group,
    /// fight value and a back-reference to this list go to the item's SceneInfoInSelectList.
    /// </summary>
    void AddItemToList(Scene scene, DynamicScene s)
    {
        GameObject item = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
        item.name = "I_" + scene.m_Id;
        SceneInfoInSelectList itemInfo = item.transform.GetComponent<SceneInfoInSelectList>();
        item.transform.FindChild("Name").GetComponent<UILabel>().text = scene.m_AreaName;
        UILabel stateLabel = item.transform.FindChild("State").GetComponent<UILabel>() as UILabel;
        stateLabel.text = scenes.GetStateName(s.m_State);
        foreach (var bossid in scene.m_BossIdPool)
        {
            MonsterType monster = MonsterTypemgr.GetMonsterType(bossid);
            if (monster != null && monster.is_boss)
            {
                item.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = monster.m_icon;
                itemInfo.m_monsterId = bossid;
                break;
            }
        }
        string path;
        var t2d = Global.GetLoadAssetsSync().LoadAsset<Texture2D>(scene.m_Icon, "sprite", out path);
        var sp = Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0.5f, 0.5f));
        item.transform.FindChild("IconBack").GetComponent<UI2DSprite>().sprite2D = sp;
        if (scene.m_Id <= player.HasDefeatedBossLevel)
        {
            item.transform.FindChild("Container").gameObject.SetActive(true);
        }
        else
        {
            item.transform.FindChild("Container").gameObject.SetActive(false);
        }
        item.transform.FindChild("FightValue").GetComponent<UILabel>().text = scene.m_AttackFV.ToString();

        itemInfo.m_GroupLastSceneId = scene.m_Id;
        itemInfo.m_sceneGroupId = scene.m_GroupId;
        itemInfo.m_fight_value = scene.m_AttackFV;
        itemInfo.m_Parent = this;
    }

    /// <summary>
    /// Opens the scene info panel and fills it for the given scene id through SetScene.
    /// </summary>
    public void OnSceneClick(int sceneid)
    {
        SceneInfo panel = Global.GetUiManager().OpenPanel(UI_NAME.SCENE_INFO, false).GetComponent<SceneInfo>();
        panel.SetScene(sceneid);
    }

    private void CallbackForLoadItemSprite(GameObject goo, Sprite sprite)
    {
        goo.transform.FindChild("IconBack").GetComponent<UI2DSprite>().sprite2D = sprite;
    }
}
}
