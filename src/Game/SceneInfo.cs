/*
 * Fills a scene detail panel for one scene id and turns its button clicks into battles or tip
 * popups. SetScene is the entry point: it hides every button and condition label, reads the live
 * scene state and the static scene data, and picks the first boss in the scene's boss pool. It
 * then shows the buttons and text that fit the state and the player's boss progress. Last, it
 * fills the first-kill reward box from that boss and the common reward box from the scene's
 * monster group, both through ShowRewardInfo, which also records one DropInfo per shown slot in
 * m_FirstSet or m_CommonSet. The slot click handlers read those lists by index, and the fight
 * handlers start a battle for the stored m_SceneId and close the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Beltefen;
using Game;

namespace Game
{
public class SceneInfo : MonoBehaviour 
{
    /// <summary>
    /// Set only when SetScene finds a live scene for the id; the fight, scramble and challenge
    /// handlers use it as the battle target.
    /// </summary>
    public int m_SceneId;
	public UILabel m_SceneName;
    public UI2DSprite m_SceneIcon;
	public UILabel m_State;
    public UILabel m_OnhookInfo;

    public UILabel m_BossName;
    public UILabel m_ConditionTitle;
    public UILabel m_Condition1;
    public UILabel m_Condition2;
    public UISprite m_BossIcon;
	public GameObject m_FirstKilled;
    public UIWidget m_BossPanel;
	public GameObject m_FirstDrop;	//首杀掉落
	public GameObject m_CommonDrop;	//普通掉落
	/// <summary>
	/// Slots for the contents of the first-kill box. ShowRewardInfo hides every entry, then fills
	/// at most four in order, so the array needs four entries for a box with four or more drops.
	/// </summary>
	public GameObject[] m_FirstDrops;
	public GameObject[] m_CommonDrops;
    public UIWidget m_InfoPanel;
    private MainSceneManager m_MainSceneManager = null;
    private UiManager m_UIManager = null;
    private TeamInfo m_TeamInfo = null;
    public UIButton m_Fight;
    public UIButton m_Scrumbel;
    public UIButton m_ChallengeBoss;
    /// <summary>
    /// -1 means no boss, and OnBossClick then does nothing. SetScene overwrites it only when it
    /// finds a boss or the scene id is 0, so otherwise it keeps the value from the previous scene.
    /// </summary>
    private int m_BossId = -1;
    /// <summary>
    /// One DropInfo per shown first-kill slot, in slot order, so OnEquipNClick's index N matches
    /// the Nth visible slot.
    /// </summary>
    private List<DropInfo> m_FirstSet = new List<DropInfo>();
	private List<DropInfo> m_CommonSet = new List<DropInfo> ();
	/// <summary>
	/// Item id of the reward box itself, passed straight to the item tips; stays -1 until a box is
	/// looked up.
	/// </summary>
	private int m_FirstDropId = -1;
	private int m_CommonDropId = -1;
	private bool m_isOpen = false;


    public delegate void OnClickEvent();
    public event OnClickEvent onClickEvent;

	/// <summary>
	/// Caches the main camera's manager component and the UI manager once, when the panel object is
	/// first loaded.
	/// </summary>
	void Awake()
    {
        m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
        m_UIManager = Global.GetUiManager();
    }

    void Start()
    {

    }

     void OnEnable()
    {
   
    }

    void OnDisable()
    {
     
    }

    /// <summary>
    /// On success, wraps the whole texture in a sprite with a centred pivot; on failure, clears the
    /// scene icon.
    /// </summary>
    void LoaderCallback(bool success, LoadAssetParamBase param, UnityEngine.Object asset)
    {
        if (success)
        {
            var t2d = asset as Texture2D;
            m_SceneIcon.sprite2D = Sprite.Create(t2d, new Rect(0,0, t2d.width,t2d.height),new Vector2(0.5f,0.5f));
        }
        else
        {
            m_SceneIcon.sprite2D = null;
        }
    }

    /// <summary>
    /// Every button and condition label is hidden first, so nothing shown for the previous scene
    /// survives. If no live scene exists for the id, only this reset happens and the labels keep
    /// their old text.
    /// </summary>
    public void SetScene(int SceneId)
    {
        m_Fight.gameObject.SetActive(false);
        m_Scrumbel.gameObject.SetActive(false);
        m_ChallengeBoss.gameObject.SetActive(false);
		m_FirstKilled.gameObject.SetActive(false);
        m_Condition1.gameObject.SetActive(false);
        m_Condition2.gameObject.SetActive(false);
        m_ConditionTitle.gameObject.SetActive(false);
        m_BossPanel.gameObject.SetActive(true);
        // The live scene holds the changing state; the static record read below holds the name,
        // icon, boss pool, required power and monster group.
        DynamicScene scene = scenes.GetScene(SceneId);
		if(scene != null)
		{
            m_SceneId = SceneId;
			m_State.text = scenes.GetStateName(scene.m_State);

            Scene data = scenemgr.GetScene(SceneId);
            // The square-bracket tags are NGUI bold markup around the name.
            m_SceneName.text = "[b]" + data.m_SceneName + "[/b]";
            string path;
            // The icon loads synchronously and becomes a sprite over the whole texture with a
            // centred pivot.
            var t2d = Global.GetLoadAssetsSync().LoadAsset<Texture2D>(data.m_Icon, "sprite", out path);
            var sp = Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0.5f, 0.5f));
            m_SceneIcon.sprite2D = sp;

            // The first monster in the pool that is flagged as a boss wins. For example, pool {12,
            // 30, 31} with only 30 and 31 flagged gives 30.
            foreach (var bossid in data.m_BossIdPool)
            {
                MonsterType monster = MonsterTypemgr.GetMonsterType(bossid);
                if (monster != null && monster.is_boss)
                {
                    m_BossName.text = "[b]" + monster.m_name + "[/b]";
                    m_BossIcon.spriteName = monster.m_icon;
                    m_BossId = bossid;
                    break;
                }
            }
            // Scene 0 overrides the boss found above with placeholder text and icon, clears
            // m_BossId and hides the info panel.
            if (SceneId == 0)
            {
                m_BossName.text = "未知";
                m_BossIcon.spriteName = "monster_015";
                m_BossId = -1;
                m_InfoPanel.gameObject.SetActive(false);
            }
            else
            {
                m_InfoPanel.gameObject.SetActive(true);
            }

            // While the scene is captured, ids at or below the player's HasDefeatedBossLevel count
            // as cleared and get the fight button.
            if (scene.m_State == SceneState.CAPTURE)
            {
                if (player.HasDefeatedBossLevel >= m_SceneId)
                {
                     m_Fight.gameObject.SetActive(true);
                    // Only ids 1 to 98 get the boss hint and the first-kill mark. A cleared scene
                    // 99 falls to the dashed line, while the locked branch below accepts 99.
                    if(SceneId > 0 &&
                        SceneId < 99)
                    {                       
                        m_OnhookInfo.text = "在这个场景挂机会遇到boss。";
					    m_FirstKilled.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_OnhookInfo.text = "--------------------------";
                        m_FirstKilled.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // Locked scenes with ids 1 to 99 show unlock conditions; any other id shows
                    // only the waiting notice.
                    if (SceneId > 0 &&
                         SceneId <= 99)
                    {
                        // The record of the last cleared scene; its m_MaxExplored is compared with
                        // the player's exploration to test whether the previous stage is fully
                        // explored.
                        Scene s = scenemgr.GetScene(player.HasDefeatedBossLevel);
                        data = scenemgr.GetScene(SceneId);
                        m_OnhookInfo.text = "挑战[00ff00][" + data.m_SceneName + "][-]的boss成功，才能在这个场景挂机。";
                        // When power is below the scene's m_AttackFV, both conditions are listed
                        // and the power line shows current over required, such as 1200/1500.
                        if (player.FightPowerAll() < data.m_AttackFV)
                        {
                            m_Condition2.text = "1.上一关探索度满";
                            m_Condition2.gameObject.SetActive(true);
                            if (player.FightPowerAll() >= data.m_AttackFV)
                            {
                                m_Condition1.text = "2.战斗力达到[00ff00]" + player.FightPowerAll() + "/" + data.m_AttackFV + "[-]";
                            }
                            else
                            {
                                m_Condition1.text = "2.战斗力达到[ff0000]" + player.FightPowerAll() + "/" + data.m_AttackFV + "[-]";
                            }
                            m_Condition1.gameObject.SetActive(true);
                            m_ConditionTitle.gameObject.SetActive(true);
                        }
                        else
                        {
                            // Here the id is already above HasDefeatedBossLevel. The challenge
                            // button appears only when the id is exactly the next one and the
                            // previous scene is fully explored. With level 4, scene 5 passes the
                            // first test, and scene 6 shows the conditions.
                            if (player.HasDefeatedBossLevel + 1 < SceneId
                                || s.m_MaxExplored > player.m_Scene_Explored)
                            {
                                m_Condition2.text = "1.上一关探索度满";
                                m_Condition2.gameObject.SetActive(true);
                                if (player.FightPowerAll() >= data.m_AttackFV)
                                {
                                    m_Condition1.text = "2.战斗力达到[00ff00]" + player.FightPowerAll() + "/" + data.m_AttackFV + "[-]";
                                }
                                else
                                {
                                    m_Condition1.text = "2.战斗力达到[ff0000]" + player.FightPowerAll() + "/" + data.m_AttackFV + "[-]";
                                }
                                m_Condition1.gameObject.SetActive(true);
                                m_ConditionTitle.gameObject.SetActive(true);
                                BattleGround tbg = GameObject.FindGameObjectWithTag("BattleGround").GetComponent<BattleGround>();
                            }
                            else
                            {
                                m_ChallengeBoss.gameObject.SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        m_OnhookInfo.text = string.Empty;
                        m_Condition1.text = "敬请期待！";
                        m_Condition1.gameObject.SetActive(true);
                        m_ConditionTitle.gameObject.SetActive(true);
                    }
                }
            }
            else if (scene.m_State == SceneState.DECISIVE)
            {
                m_OnhookInfo.text = "决战！！最关键的时刻到来了，为了荣耀，拿起武器加入战斗吧！";
                m_Scrumbel.gameObject.SetActive(true);
            }
            else if (scene.m_State == SceneState.INVADE)
            {

                    m_OnhookInfo.text = "伙伴们正在争夺这块场景，你也加入吧！";
                    m_Scrumbel.gameObject.SetActive(true);
            }
            else
            {
                m_OnhookInfo.text = "这块场景目前还在魔族的完全控制之下。";
            }

            // Must run after the boss loop, because the first-kill rewards are looked up through
            // m_BossId.
            ShowFirstRewardInfo();
            ShowCommonRewardInfo(data.m_MonsterGroupID);

		}
    }

    public void OnScrambleClicked()
    {
        OnMapSceneScrambleClicked(m_SceneId);
    }

    public void OnHookFightClicked()
    {
        OnMapSceneFightClicked(m_SceneId);
    }

    /// <summary>
    /// The unlock rules are checked again at click time. The scene must be exactly next after
    /// HasDefeatedBossLevel, the cleared scene's record must exist, and it must be fully explored.
    /// Otherwise a notice or a silent return replaces the battle.
    /// </summary>
    public void OnChallengeBossClicked()
    {
        if (player.HasDefeatedBossLevel + 1 != m_SceneId)
        {
            string msg = "通关上一个场景才能挑战该场景BOSS！";
            Global.GetMainUi().SendNotifyMessage(msg);
        }
        else
        {
            Scene s = scenemgr.GetScene(player.HasDefeatedBossLevel);
            if (s == null)
            {
                return;
            }
            if (s.m_MaxExplored > player.m_Scene_Explored)
            {
                Global.GetMainUi().SendNotifyMessage("上一关探索度满才能挑战本关卡！");
                return;
            }
            OnMapSceneChallengeBossClicked(m_SceneId);
        }
    }

    /// <summary>
    /// Each battle handler starts a battle of its own type for the given scene and then closes this
    /// panel.
    /// </summary>
    private void OnMapSceneScrambleClicked(int SceneId)
    {
        player.GoBattle(BattleType.MAP_INVADE, SceneId);
        OnCloseClicked();
    }

    /// <summary>
    /// Does nothing without a boss. Otherwise it opens the monster tips panel and passes the boss
    /// id.
    /// </summary>
    public void OnBossClick()
    {
        if (m_BossId < 0)
        {
            return;
        }
        var uiManager = Global.GetUiManager();
        var tips = uiManager.OpenPanel(UI_NAME.MONSTER_TIPS, false).GetComponent<MonsterTips>();
        if (tips != null)
        {
            tips.ShowTips(m_BossId);
        }
    }

    private void OnMapSceneFightClicked(int SceneId)
    {
        player.GoBattle(BattleType.MAP_FIGHT, SceneId);
        OnCloseClicked();
    }

    private void OnMapSceneChallengeBossClicked(int SceneId)
    {
        player.GoBattle(BattleType.BOSS_CHALLENGE, SceneId);
        OnCloseClicked();
    }

	public void OnCloseClicked()
    {
        Global.GetUiManager().ClosePanel(UI_NAME.SCENE_INFO);
    }

    /// <summary>
    /// Shows item tips for the reward box's own item id, not for its contents.
    /// </summary>
    public void OnFirstDropClick()
    {
        UiManager um = Global.GetUiManager();

        bag.OnShowItemTips(m_FirstDropId, false, -1);
    }

    public void OnCommonDropClick()
    {
        UiManager um = Global.GetUiManager();
        bag.OnShowItemTips(m_CommonDropId, false, -1);
    }

    /// <summary>
    /// Routes a slot's DropInfo to a tip view by its type string. "drop" opens the common equipment
    /// tip with type, step and quality; "glyph" passes only the quality; "gold" and "crystal" show
    /// token tips with the count. "equip" and every other type, including "item", show item tips by
    /// cfgindex.
    /// </summary>
    void OnShowTips(DropInfo info)
    {
        UiManager um = Global.GetUiManager();
        if (info.type == "equip")
        {
            bag.OnShowItemTips(info.cfgindex, false, -1);
        }
        else if (info.type == "drop")
        {
            var panel = um.OpenPanel(UI_NAME.EQUIP_COMMON_TIPS, false).GetComponent<EquipCommonTips>();
            panel.ShowTips((EquipmentType)info.cfgindex, info.ud, info.quality);
        }
        else if (info.type == "glyph")
        {
            var panel = um.OpenPanel(UI_NAME.EQUIP_COMMON_TIPS, false).GetComponent<EquipCommonTips>();
            panel.ShowGlyph(info.quality);
        }
        else if (info.type == "gold" || info.type == "crystal")
        {
            bag.OnShowTokenTips(info.type, info.count, false);
        }
        else
        {
            bag.OnShowItemTips(info.cfgindex, false, -1);
        }
    }

    /// <summary>
    /// Each slot handler shows the Nth recorded drop; the count check makes a click on an empty
    /// slot do nothing.
    /// </summary>
    public void OnEquip0Click()
    {
        if (m_FirstSet.Count > 0)
        {
            OnShowTips(m_FirstSet[0]);
        }

    }

    public void OnEquip1Click()
    {
        if (m_FirstSet.Count > 1)
        {
            OnShowTips(m_FirstSet[1]);
        }
    }

    public void OnEquip2Click()
    {
        if (m_FirstSet.Count > 2)
        {
            OnShowTips(m_FirstSet[2]);
        }
    }

    public void OnEquip3Click()
    {
        if (m_FirstSet.Count > 3)
        {
            OnShowTips(m_FirstSet[3]);
        }
    }

    /// <summary>
    /// Same pattern for the common box slots, reading m_CommonSet.
    /// </summary>
    public void OnCommonSlot0Click()
    {
        if (m_CommonSet.Count > 0)
        {
            OnShowTips(m_CommonSet[0]);
        }
    }

    public void OnCommonSlot1Click()
    {
        if (m_CommonSet.Count > 1)
        {
            OnShowTips(m_CommonSet[1]);
        }
    }

    public void OnCommonSlot2Click()
    {
        if (m_CommonSet.Count > 2)
        {
            OnShowTips(m_CommonSet[2]);
        }
    }

    public void OnCommonSlot3Click()
    {
        if (m_CommonSet.Count > 3)
        {
            OnShowTips(m_CommonSet[3]);
        }
    }

    /// <summary>
    /// Resets the box and its slots, then fills them from the box item. With no item data, the box
    /// keeps the white frame and placeholder icon. For a "box" item, it walks the parallel arrays
    /// m_drop_type, m_drop_id and m_drop_value. Entries whose data is missing take no slot, and
    /// filling stops at four slots, so dropSet order always matches slot order.
    /// </summary>
    void ShowRewardInfo(ItemData idata, GameObject dropBox, List<DropInfo> dropSet, GameObject[] drops)
    {
        // A missing box returns before dropSet is cleared, so the list keeps its earlier entries.
        if (dropBox == null)
        {
            return;
        }
        dropBox.SetActive(false);
        for (int i = 0; i < drops.Length; ++i)
        {
            drops[i].SetActive(false);
        }
        dropSet.Clear();
        UISprite boxframe = dropBox.transform.GetComponent<UISprite>() as UISprite;
        // Default white frame and placeholder icon, used when no item data is found.
        boxframe.spriteName = "item_frame_white";
        UISprite boxback = dropBox.transform.Find("ItemFrame").GetComponent<UISprite>() as UISprite;
        boxback.spriteName = "item_back_white";
        UISprite boxicon = dropBox.transform.Find("ItemIcon").GetComponent<UISprite>() as UISprite;
        boxicon.spriteName = "thumb";
        dropBox.SetActive(true);
        if (idata != null)
        {
            boxframe.spriteName = equipmentmgr.GetFrameByQuality((Quality)idata.quality);
            boxback.spriteName = equipmentmgr.GetBackgroundByQuality((Quality)idata.quality);
            boxicon.spriteName = idata.icon;
            if (idata.type == "box")
            {
                var boxdata = itemmgr.GetBoxData(idata.extra_data_id);
                // Created once per box, so every "drop" entry of the box merges into the same set,
                // and a later "drop" entry shows its merged parts again from the next free slot.
                drop_info first = new drop_info();
                int idx = 0;
                // idx counts filled slots and is kept apart from i, because skipped entries use no
                // slot.
                for (int i = 0; i < boxdata.m_drop_type.Length; ++i)
                {
                    // A slot's sprites are fetched and its tint reset before the entry type is
                    // known, so a skipped entry can leave the slot's tint at white while it stays
                    // hidden.
                    UISprite frame = drops[idx].transform.GetComponent<UISprite>() as UISprite;
                    UISprite frameback = drops[idx].transform.Find("ItemFrame").GetComponent<UISprite>() as UISprite;
                    UISprite icon = drops[idx].transform.Find("ItemIcon").GetComponent<UISprite>() as UISprite;
                    icon.color = Color.white;
                    if (boxdata.m_drop_type[i] == "equip")
                    {
                        // Only the first id of an equip entry is used; its equipment type and step
                        // are stored for the tips.
                        EquipmentData eqd = equipmentmgr.GetEquipmentData(boxdata.m_drop_id[i].m_ids[0]);
                        if (eqd == null)
                        {
                            continue;
                        }

                        frame.spriteName = equipmentmgr.GetFrameByQuality(eqd.quality);
                        frameback.spriteName = equipmentmgr.GetBackgroundByQuality(eqd.quality);
                        icon.spriteName = equipmentmgr.GetEquipmentCommonIconByType(eqd.equipmentType);
                        icon.color = equipmentmgr.GetCommonColorByQuality(eqd.quality);
                        DropInfo d = new DropInfo();
                        d.cfgindex = (int)eqd.equipmentType;
                        d.count = 1;
                        d.type = "drop";
                        d.quality = eqd.quality;
                        d.ud = eqd.step;
                        dropSet.Add(d);
                        drops[idx].SetActive(true);
                        idx++;
                    }
                    else if (boxdata.m_drop_type[i] == "drop")
                    {
                        // Among all drop ids only the highest quality is kept; equal-quality parts
                        // are merged, and a part key repeated at that quality keeps the higher
                        // step.
                        foreach (var j in boxdata.m_drop_id[i].m_ids)
                        {
                            drop_info di = MonsterDropmgr.GetDropInfo(j);
                            if (di == null)
                            {
                                continue;
                            }
                            if (di.m_quality > first.m_quality)
                            {
                                first.m_quality = di.m_quality;
                                first.m_parts.Clear();
                                foreach (var part in di.m_parts)
                                {
                                    first.m_parts.Add(part.Key, part.Value);
                                }
                            }
                            else if (di.m_quality == first.m_quality)
                            {
                                foreach (var part in di.m_parts)
                                {
                                    int step;
                                    // For example, quality 3 with {A:2}, then quality 3 with {A:5,
                                    // B:1}, gives {A:5, B:1}; a later quality 2 entry is ignored.
                                    if (!first.m_parts.TryGetValue(part.Key, out step) || step < part.Value)
                                    {
                                        first.m_parts[part.Key] = part.Value;
                                    }
                                }
                            }
                        }

                        // Each merged part fills one slot with the merged quality, an icon by part
                        // type, and its step stored as ud.
                        if (first != null && first.m_parts.Count > 0)
                        {
                            foreach (var part in first.m_parts)
                            {
                                frame = drops[idx].transform.GetComponent<UISprite>() as UISprite;
                                frameback = drops[idx].transform.Find("ItemFrame").GetComponent<UISprite>() as UISprite;
                                icon = drops[idx].transform.Find("ItemIcon").GetComponent<UISprite>() as UISprite;
                                drops[idx].SetActive(true);

                                frame.spriteName = equipmentmgr.GetFrameByQuality((Quality)first.m_quality);
                                frameback.spriteName = equipmentmgr.GetBackgroundByQuality((Quality)first.m_quality);
                                icon.spriteName = equipmentmgr.GetEquipmentCommonIconByType(part.Key);
                                icon.color = equipmentmgr.GetCommonColorByQuality((Quality)first.m_quality);
                                DropInfo d = new DropInfo();
                                d.cfgindex = (int)part.Key;
                                d.count = 1;
                                d.type = "drop";
                                d.quality = (Quality)first.m_quality;
                                d.ud = part.Value;
                                dropSet.Add(d);
                                idx++;
                                if (idx >= 4)
                                {
                                    break;
                                }
                            }
                        }
                        // Also leaves the outer loop once the inner loop has filled the fourth
                        // slot.
                        if (idx >= 4)
                        {
                            break;
                        }
                    }
                    else if (boxdata.m_drop_type[i] == "item")
                    {
                        // Id 666 is shown with the coin icon and the invalid-quality frame, and is
                        // recorded as "gold" with its amount from m_drop_value.
                        if (boxdata.m_drop_id[i].m_ids[0] == 666)//金币了
                        {
                            frame.spriteName = equipmentmgr.GetFrameByQuality(Quality.QUALITY_INVALID);
                            frameback.spriteName = equipmentmgr.GetBackgroundByQuality(Quality.QUALITY_INVALID);
                            icon.spriteName = "coin";
                            icon.color = equipmentmgr.GetCommonColorByQuality(Quality.QUALITY_INVALID);
                            DropInfo d = new DropInfo();
                            d.cfgindex = 666;
                            d.count = boxdata.m_drop_value[i];
                            d.type = "gold";
                            d.quality = Quality.QUALITY_INVALID;
                            d.ud = -1;
                            dropSet.Add(d);
                            drops[idx].SetActive(true);
                            idx++;
                        }
                        else if (boxdata.m_drop_id[i].m_ids[0] == 777)//水晶
                        {
                            frame.spriteName = equipmentmgr.GetFrameByQuality(Quality.QUALITY_UNIQUE);
                            frameback.spriteName = equipmentmgr.GetBackgroundByQuality(Quality.QUALITY_UNIQUE);
                            icon.spriteName = "crystal";
                            icon.color = equipmentmgr.GetCommonColorByQuality(Quality.QUALITY_INVALID);
                            DropInfo d = new DropInfo();
                            d.cfgindex = 777;
                            d.count = boxdata.m_drop_value[i];
                            d.type = "crystal";
                            d.quality = Quality.QUALITY_INVALID;
                            d.ud = -1;
                            dropSet.Add(d);
                            drops[idx].SetActive(true);
                            idx++;
                        }
                        else//道具
                        {
                            // Any other item comes from item data. A glyph_gem becomes a "glyph"
                            // entry with cfgindex -1; the rest keep their item id and quality as
                            // an "item" entry.
                            var idt = itemmgr.GetItemData(boxdata.m_drop_id[i].m_ids[0]);
                            if (idt == null)
                            {
                                continue;
                            }
                            DropInfo d = new DropInfo();
                            if (idt.type == "glyph_gem")
                            {
                                frame.spriteName = equipmentmgr.GetFrameByQuality(Quality.QUALITY_UNIQUE);
                                frameback.spriteName = equipmentmgr.GetBackgroundByQuality(Quality.QUALITY_UNIQUE);
                                icon.spriteName = "glyphGem";
                                icon.color = equipmentmgr.GetCommonColorByQuality(Quality.QUALITY_UNIQUE);
                                d.cfgindex = -1;
                                d.count = boxdata.m_drop_value[i];
                                d.type = "glyph";
                                d.quality = Quality.QUALITY_UNIQUE;
                                d.ud = -1;
                            }
                            else
                            {
                                frame.spriteName = equipmentmgr.GetFrameByQuality((Quality)idt.quality);
                                frameback.spriteName = equipmentmgr.GetBackgroundByQuality((Quality)idt.quality);
                                icon.spriteName = idt.icon;
                                icon.color = equipmentmgr.GetCommonColorByQuality(Quality.QUALITY_INVALID);
                                d.cfgindex = idt.id;
                                d.count = boxdata.m_drop_value[i];
                                d.type = "item";
                                d.quality = (Quality)idt.quality;
                                d.ud = -1;
                            }
                            dropSet.Add(d);
                            drops[idx].SetActive(true);
                            idx++;
                        }
                    }
                    // At most four slots are filled; later entries in the box are not shown.
                    if (idx >= 4)
                    {
                        break;
                    }
                }

            }

        }

    }

    /// <summary>
    /// Only the first drop box of the monster group is shown; a group with none shows nothing.
    /// </summary>
    void ShowCommonRewardInfo(int groupid)
    {
        MonsterGroup monstergroup = MonsterGroupmgr.GetMonsterGroup(groupid);
        if (monstergroup == null || monstergroup.m_DropBox.Count == 0)
        {
            return;
        }
        // Set only when the group has a box; otherwise the early return leaves the id, m_CommonSet
        // and the slots as the previous scene left them.
        m_CommonDropId = monstergroup.m_DropBox[0];

        ItemData idata = itemmgr.GetItemData(m_CommonDropId);
        ShowRewardInfo(idata, m_CommonDrop, m_CommonSet, m_CommonDrops);
    }
       
    /// <summary>
    /// Depends on m_BossId from SetScene. It shows the first entry of the boss's first-kill list,
    /// and the box's Container shows only when the player has cleared this scene, the same rule the
    /// scene list uses.
    /// </summary>
    void ShowFirstRewardInfo()
    {
        MonsterType type = MonsterTypemgr.GetMonsterType(m_BossId);
        if(type != null)
        {
         m_FirstDropId = type.m_FirstKillDropItem[0];
        ItemData idata = itemmgr.GetItemData(m_FirstDropId);
        ShowRewardInfo(idata, m_FirstDrop, m_FirstSet, m_FirstDrops);
        if(player.HasDefeatedBossLevel >= m_SceneId)
        {
            m_FirstDrop.transform.Find("Container").gameObject.SetActive(true);
        }
        else
        {
            m_FirstDrop.transform.Find("Container").gameObject.SetActive(false);
        }
        }
    }
}
}
