/*
 * Builds a selectable list of function entries, which covers chapters and activities as well as
 * equipment slots, from a dictionary of FuncInfo keyed by function type. OnShow clears the grid
 * and adds an item for each entry whose m_switch is above zero, and every item's FunctionInList
 * calls back into OnFunctionClicked. A click on a new type stores it in m_Curtype, restyles all
 * items through OnUpdateItem so that only the matching one shows its highlight, then raises
 * onClickEvent. Each item also shows a red point when the reward manager reports one for its type.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;
using protocol;

//功能类下拉列表

namespace Game
{
public class FunctionList : MonoBehaviour
{
    public struct FuncInfo
    {
        /// <summary>
        /// Entries with m_switch of zero or less are left out by OnShow.
        /// </summary>
        public int m_switch;
        public string m_name;
        public bool m_showRed;
        public FuncInfo(int swithc,string name,bool showred = false){
            m_switch = swithc;
            m_name = name;
            m_showRed = showred;
        }
    };
    public delegate void OnClickEvent(CommonDefine.eFunctionType type);
    public event OnClickEvent onClickEvent;
    public UIGrid m_ListGridRoot;
    public GameObject m_ListItemPrefab;
    /// <summary>
    /// The highlighted type; eInvalidType matches no item until OnShow or a click sets it.
    /// </summary>
    CommonDefine.eFunctionType m_Curtype = CommonDefine.eFunctionType.eInvalidType;
    public UIAtlas m_UIAtlas; // 功能图标 分两种类型  章节（一张大图） 和 装备 
    public UIAtlas m_ItemAtlas;

    void Start()
    {
    }

    void Update()
    {

    }

    void OnDestroy()
    {
    }
    //对列表进行操作控制
    public void OnFunctionClicked(CommonDefine.eFunctionType type)
    {
        // A click on the type already selected does nothing and raises no event.
        if (m_Curtype == type)
            return;
        m_Curtype = type;
        UpdateList();
        if (onClickEvent != null)
            onClickEvent(m_Curtype);
    }

    public void OnHide()
    {
        // Hiding also destroys the items, so OnShow must be called again before anything is shown.
        gameObject.SetActive(false);
        //移除列表中的项目
        while (m_ListGridRoot.transform.childCount > 0)
        {
            NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
        }

        m_ListGridRoot.transform.DetachChildren();
        List<Transform> list = m_ListGridRoot.GetChildList();
        list.Clear();
    }


    public void OnShow( Dictionary<CommonDefine.eFunctionType, FuncInfo> funList,CommonDefine.eFunctionType type)
    {
            // The panel is activated even when the dictionary is empty; in that case the earlier
            // items are left as they were.
            gameObject.SetActive(true);
        
        if (funList.Count <= 0)
        {
            return;
        }
	
		while (m_ListGridRoot.transform.childCount > 0)
		{
			NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
		}
        m_ListGridRoot.transform.DetachChildren();
        List<Transform> list = m_ListGridRoot.GetChildList();
        list.Clear();

        // Set before the items are built so that OnUpdateItem highlights the given type from the
        // start.
        m_Curtype = type;
        // Items are added in the dictionary's enumeration order, and Reposition then lays them
        // out.
        foreach (var data in funList)
		{
            if (data.Value.m_switch <= 0)
                continue;
			AddFunctionToList(data.Key, data.Value.m_name);
		}
        m_ListGridRoot.Reposition();
    }

    public void UpdateList()
    {
        for (int i = 0; i < m_ListGridRoot.transform.childCount; ++i)
        {
			Transform transform = m_ListGridRoot.transform.GetChild(i);
			FunctionInList function = transform.GetComponent<FunctionInList>();
            OnUpdateItem(transform,function.m_FunType,function.m_FuncName);
        }
    }

    public void OnUpdateItem(Transform transform,CommonDefine.eFunctionType funType,string funcName)
    {
        // Restyles one item from its type: icon, icon size, highlight sprite and colour, frame,
        // name backing, name and red point.
        UISprite select = transform.FindChild("Selected").GetComponent<UISprite>();
        UISprite head = transform.FindChild("HeadIcon").GetComponent<UISprite>();

        UISprite frame = transform.FindChild("Frame").GetComponent<UISprite>();
        UISprite frameback = transform.FindChild("NameBack").GetComponent<UISprite>();
        UISprite red = transform.FindChild("RedPoint").GetComponent<UISprite>();
        frame.gameObject.SetActive(false);
        frameback.gameObject.SetActive(false);

        // Defaults that apply unless a case overrides them; equipment types keep "skill_frame1" as
        // their highlight sprite.
        string frameSpirstName = "skill_frame1";
        string spriteName = string.Empty;
        string name = string.Empty;
        int width = 80;int height = 80;
        // The highlight colour is reset to white so that only the equipment cases tint it.
        select.color = Color.white;
        frame.gameObject.SetActive(false);
        frameback.gameObject.SetActive(false);
        name = funcName;
        UIAtlas atlas = null;
        switch (funType)
        {
            //章节
            case CommonDefine.eFunctionType.eChapter1: spriteName = "chapter_1_normal"; frameSpirstName = "chapter_1_light"; atlas = m_UIAtlas; frameback.gameObject.SetActive(true); break;
            // Chapter and activity types take their icon and highlight from m_UIAtlas and show the
            // name backing. For eChapter2 the icon is "chapter_2_normal" and, when selected, the
            // highlight is "chapter_2_light".
            case CommonDefine.eFunctionType.eChapter2: spriteName = "chapter_2_normal"; frameSpirstName = "chapter_2_light"; atlas = m_UIAtlas; frameback.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eChapter3: spriteName = "chapter_3_normal"; frameSpirstName = "chapter_3_light"; atlas = m_UIAtlas; frameback.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eChapter4: spriteName = "chapter_4_normal"; frameSpirstName = "chapter_4_light"; atlas = m_UIAtlas; frameback.gameObject.SetActive(true); break;
            //装备强化
            case CommonDefine.eFunctionType.eEquipEnhance: spriteName = "dark_enhance"; frameSpirstName = "light_enhance";atlas = m_UIAtlas; frameback.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eGlyphGemEnhance: spriteName = "dark_slot"; frameSpirstName = "light_slot"; atlas = m_UIAtlas; frameback.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eEquipExchange: spriteName = "dark_soul_part"; frameSpirstName = "light_soul_part"; atlas = m_UIAtlas; frameback.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eGemEmbed: spriteName = "dark_embed"; frameSpirstName = "light_embed"; atlas = m_UIAtlas; frameback.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eGemCompose: spriteName = "dark_compose"; frameSpirstName = "light_compose"; atlas = m_UIAtlas; frameback.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eWeekSign: spriteName = "week_sign_normal"; frameSpirstName = "week_sign_light"; atlas = m_UIAtlas; frameback.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eMonthSign: spriteName = "month_sign_normal"; frameSpirstName = "month_sign_light"; atlas = m_UIAtlas; frameback.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eOpenServer: spriteName = "open_server_normal"; frameSpirstName = "open_server_light"; atlas = m_UIAtlas; frameback.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.ePowerRace: spriteName = "power_race_normal"; frameSpirstName = "power_race_light"; atlas = m_UIAtlas; frameback.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.ePvpWinner: spriteName = "pvp_winner_normal"; frameSpirstName = "pvp_winner_light"; atlas = m_UIAtlas; frameback.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.ePvpRank: spriteName = "pvp_rank_normal"; frameSpirstName = "pvp_rank_light"; atlas = m_UIAtlas; frameback.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eRushScene: spriteName = "scene_rush_normal"; frameSpirstName = "scene_rush_light"; atlas = m_UIAtlas; frameback.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eGiftFriend: spriteName = "friend_normal"; frameSpirstName = "friend_light"; atlas = m_UIAtlas; frameback.gameObject.SetActive(true); break;
            // Equipment slot types take their icon from m_ItemAtlas, show the frame and tint the
            // highlight blue (0, 0.66, 1).
            case CommonDefine.eFunctionType.eHead: spriteName = "commonHead"; atlas = m_ItemAtlas; frame.spriteName = "skill_frame1";
                select.color = new Color(0, 0.66f, 1); frame.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eAmulet: spriteName = "commonAmulet"; atlas = m_ItemAtlas; frame.spriteName = "skill_frame1";
                select.color = new Color(0, 0.66f, 1); frame.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eBody: spriteName = "commonBody"; atlas = m_ItemAtlas; frame.spriteName = "skill_frame1";
                select.color = new Color(0, 0.66f, 1); frame.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eArm: spriteName = "commonHand"; atlas = m_ItemAtlas; frame.spriteName = "skill_frame1";
                select.color = new Color(0, 0.66f, 1); frame.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eRing: spriteName = "commonRing"; atlas = m_ItemAtlas; frame.spriteName = "skill_frame1";
                select.color = new Color(0, 0.66f, 1); frame.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eMainWeapon: spriteName = "commonMWeapon"; atlas = m_ItemAtlas; frame.spriteName = "skill_frame1";
                select.color = new Color(0, 0.66f, 1); frame.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eAssitWeapon: spriteName = "commonAWeapon"; atlas = m_ItemAtlas; frame.spriteName = "skill_frame1";
                select.color = new Color(0, 0.66f, 1); frame.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eBelt: spriteName = "commonBelt"; atlas = m_ItemAtlas; frame.spriteName = "skill_frame1";
                select.color = new Color(0, 0.66f, 1); frame.gameObject.SetActive(true); break;
            case CommonDefine.eFunctionType.eLeg: spriteName = "commonFoot"; atlas = m_ItemAtlas; frame.spriteName = "skill_frame1";
                select.color = new Color(0, 0.66f, 1); frame.gameObject.SetActive(true); break;
            // Any other type leaves atlas null and the sprite name empty, so the icon shows
            // nothing and only the name is set.
            default:
                break;
        }
        head.atlas = atlas;
        head.spriteName = spriteName;
        head.width = width; head.height = height;
        select.width = width; select.height = height;
        transform.FindChild("Name").GetComponent<UILabel>().text = name;
        // Only the item whose type equals m_Curtype shows its highlight.
        if (m_Curtype == funType)
        {
			select.spriteName = frameSpirstName;
			select.gameObject.SetActive(true);
        }
        else
        {
	        select.gameObject.SetActive(false);
        }

        // The red point depends only on the reward manager's check for this type, not on the
        // selection.
        if (Game.RewardMgr.CheckRewardSign(funType))
        {
            red.gameObject.SetActive(true);
        }
        else
        {
            red.gameObject.SetActive(false);
        }
    }

    private void AddFunctionToList(CommonDefine.eFunctionType funType, string funcName)
    {
        //创建一个物体 把这个物体添在某一个位置上
        GameObject monster = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
        // Items are named after their type, for example "I_eRing".
        monster.name = "I_" + funType.ToString();
        // The item is styled from the arguments before its FunctionInList fields are set, since
        // OnUpdateItem does not read those fields.
        OnUpdateItem(monster.transform, funType, funcName);
        FunctionInList m_monster = monster.transform.GetComponent<FunctionInList>();
        m_monster.m_FunType = funType;
        m_monster.m_Parent = this;
        m_monster.m_FuncName = funcName;
    }
}
}
