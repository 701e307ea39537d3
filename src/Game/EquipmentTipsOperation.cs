/*
 * Drives the action buttons of an equipment tips panel. SetUp or SetUpCompareOnly stores the
 * equipment, its owner, the slot and the build, then enables the buttons that apply. Most button
 * handlers close the tips panel before acting. Wearing an item either equips it directly or opens
 * an actor or equipment selector. Each selector calls back here; the callback equips, removes its
 * own handler and closes the selector. Sell, smelt, enhance and embed pass the stored guid to
 * network requests or the Horadric panel, and share inserts a chat link.
 */
namespace Game
{
using UnityEngine;
using System.Collections.Generic;

public class EquipmentTipsOperation : MonoBehaviour {

public UIButton		m_HoradicButton;
public UIButton		m_WearButton;
public UIButton		m_UnwearButton;
public UIButton		m_BtnSell;
public UIButton		m_BtnSmelt;
public UIButton		m_CompareButton;
public UIButton		m_ShareButton;

private Equipment 	m_EquipmentMe = null;
private UIInput m_ChatInput;

// info
private int m_CurrentBuild;
/// <summary>
/// Stays EQUIPMENT_INVALID until SetUp supplies a slot; ReturnStringOfActorSelector reads the
/// invalid value as a signal to work out the slot per actor instead.
/// </summary>
private Beltefen.EquipmentSlot m_CurrentSlot = Beltefen.EquipmentSlot.EQUIPMENT_INVALID;
/// <summary>
/// Every button handler acts on this guid, so SetUp must run before any button is used.
/// </summary>
private ulong	m_EquipmentGuid;
/// <summary>
/// Owner given to SetUp; OnWearEquipment uses it to find the actor whose worn item is being
/// replaced.
/// </summary>
private ulong 	m_ActorGuid;

/// <summary>
/// Kept so onSelectedActorClicked can unsubscribe from the same selector instance that
/// OnWearEquipment subscribed to.
/// </summary>
private ActorSelectList		m_ActorSelector;
private MainSceneManager 	m_MainScene;
/// <summary>
/// Kept for the same reason as m_ActorSelector, for the equipment selector and
/// onSelectedItemClicked.
/// </summary>
private EquipmentSelectList m_EquipmentSelector;

    void Start () {
	
        m_MainScene = Camera.main.GetComponent<MainSceneManager>();

        GameObject battleTab = GameObject.FindWithTag("BattleTab");
        // The chat input is found once, by a fixed path under the object tagged BattleTab, and
        // reused by OnShareClicked; renaming anything on that path breaks sharing.
        m_ChatInput = battleTab.transform.Find("Battle/DownSidePanel/Container/Chat Window/Chat Input").gameObject.GetComponent<UIInput>();

    }
	
    // Update is called once per frame
    void Update () {
    }

    /// <summary>
    /// Equipment selector callback: equips the chosen guid into the stored slot and build of the
    /// stored actor, ignoring the slot argument, then unhooks itself so a later opening does not
    /// fire it twice.
    /// </summary>
    void onSelectedItemClicked(ulong guid,int slot)
    {
        Game.bag.Equip(m_ActorGuid, guid, m_CurrentSlot, m_CurrentBuild);
        m_EquipmentSelector.OnSelectItemClieked -= onSelectedItemClicked;
        Global.GetUiManager().ClosePanel(UI_NAME.EQUIPMENT_SELECTOR);
    }

    /// <summary>
    /// Opens a fresh tips panel in compare-only mode for another item, looked up among all
    /// equipment including worn pieces.
    /// </summary>
    void onIconClicked( ulong guid , int slot ){
        GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_TIPS);
        EquipmentTips tips = go.GetComponent<EquipmentTips>();
        go.SetActive(true);
        Equipment curEquipment = Game.bag.GetEquipmentAllByGuid( guid );
        tips.ShowTips(curEquipment,false,false,false,false,UI_NAME.UI_NAME_MAX);
        tips.ShowCompareOnly(curEquipment);
    }

/// <summary>
/// Actor selector callback; the selector is opened for a single pick, and only actors[0] is read,
/// so the list must hold at least one guid.
/// </summary>
void onSelectedActorClicked(List<ulong> actors)
{
    Equipment curEquipment = Game.bag.GetEquipmentInBagByGuid(m_EquipmentGuid);
    // If the item is no longer in the bag nothing is equipped, but the handler is still removed
    // and the selector closed.
    if (curEquipment != null)
    {
        // The slot is derived for the chosen actor from the item's equipment type, not taken from
        // m_CurrentSlot.
        Beltefen.EquipmentSlot es = Game.equipmentmgr.GetEquipmentSlotByType(curEquipment.m_EquipmentData.equipmentType, actors[0]);
        Game.bag.Equip(actors[0], m_EquipmentGuid, es, m_CurrentBuild);
    }

    m_ActorSelector.OnSelectItemClieked -= onSelectedActorClicked;
    Global.GetUiManager().ClosePanel(UI_NAME.ACTOR_SELECTOR);
}

/// <summary>
/// Read-only mode: every action button except compare is disabled and the better-item red dot is
/// hidden.
/// </summary>
public void SetUpCompareOnly(Equipment e)
{
    m_EquipmentMe = e;
    m_UnwearButton.isEnabled = false;
    m_WearButton.isEnabled = false;
    m_BtnSell.isEnabled = false;
    m_BtnSmelt.isEnabled = false;
    m_HoradicButton.isEnabled = false;
    m_CompareButton.isEnabled = true;
    m_ShareButton.isEnabled = false;

    GameObject o = m_WearButton.transform.FindChild("RedDot").gameObject;
    if (o != null)
    {
        o.SetActive(false);
    }
}

/// <summary>
/// A build id of -1 takes the unworn path: the wear label says equip, and wear, compare and share
/// are enabled. Any other build id takes the worn path: the label says replace, unwear is enabled,
/// and sell, smelt and compare are disabled. actor is read only on the worn path, where it must not
/// be null.
/// </summary>
public void SetUp(ulong guid, ulong actor_guid, Beltefen.EquipmentSlot slot, int buildId, Equipment e, ActorData actor)
{
    m_EquipmentGuid = guid;
    m_ActorGuid = actor_guid;
    m_CurrentSlot = slot;
    m_CurrentBuild = buildId;
    m_EquipmentMe = e;
    if (e.m_BuildId == -1)
    {
        m_UnwearButton.isEnabled = false;
        m_WearButton.isEnabled = true;
        m_CompareButton.isEnabled = true;
        m_ShareButton.isEnabled = true;
        // The Horadric button is enabled when any one of the enhance, legendary gem or gem modules
        // is unlocked.
        if (Game.player.m_ModuleOpener.CheckCondition(ModuleOpener.ModuleNameOfGame.ENHANCE) ||
            Game.player.m_ModuleOpener.CheckCondition(ModuleOpener.ModuleNameOfGame.LEGENDARY_GEM) ||
        Game.player.m_ModuleOpener.CheckCondition(ModuleOpener.ModuleNameOfGame.GEM))
        {
            m_HoradicButton.isEnabled = true;
        }
        else
        {
            m_HoradicButton.isEnabled = false; 
        }
        // Sell and smelt are both gated by the smelt module alone.
        if (Game.player.m_ModuleOpener.CheckCondition(ModuleOpener.ModuleNameOfGame.SMELT))
        {
            m_BtnSell.isEnabled = true;
            m_BtnSmelt.isEnabled = true;
        }
        else
        {
            m_BtnSell.isEnabled = false;
            m_BtnSmelt.isEnabled = false;
        }

        GameObject obj = m_WearButton.gameObject.transform.FindChild("Label").gameObject;
        if (obj != null)
        {
            UILabel lb = obj.GetComponent<UILabel>();
            lb.text = "装备";
        }

        // An unworn item never shows the red dot.
        GameObject o = m_WearButton.transform.FindChild("RedDot").gameObject;
        if (o != null)
        {
            o.SetActive(false);
        }

    }
    else
    {
        if (Game.player.m_ModuleOpener.CheckCondition(ModuleOpener.ModuleNameOfGame.ENHANCE) ||
            Game.player.m_ModuleOpener.CheckCondition(ModuleOpener.ModuleNameOfGame.LEGENDARY_GEM) ||
            Game.player.m_ModuleOpener.CheckCondition(ModuleOpener.ModuleNameOfGame.GEM))
        {
            m_HoradicButton.isEnabled = true;
        }
        else
        {
            m_HoradicButton.isEnabled = false; 
        }
        m_WearButton.isEnabled = true;
        GameObject obj = m_WearButton.gameObject.transform.FindChild("Label").gameObject;
        if (obj != null)
        {
            UILabel lb = obj.GetComponent<UILabel>();
            lb.text = "[b]更换[/b]";
        }
        
        m_UnwearButton.isEnabled = true;
        m_BtnSell.isEnabled = false;
        m_BtnSmelt.isEnabled = false;
        m_CompareButton.isEnabled = false;
        GameObject o = m_WearButton.transform.FindChild("RedDot").gameObject;
        if (o != null)
        {
            // On the worn path the red dot shows whether the actor has a better item for this slot
            // in the bag.
            if( actor.ActorHasBetterEquipmentInBag( slot ) ){
                o.SetActive( true );
            } else {
                o.SetActive( false );
            }
        }
    }
}

public void OnEnhanceClicked()
{
    Global.GetUiManager().ClosePanel(UI_NAME.EQUIPMENT_TIPS);

    // The tips panel is closed first, then the Horadric panel opens with this item and the enhance
    // function selected.
    Horadric comp = Global.GetUiManager().OpenPanel(UI_NAME.HORADRIC_PANEL,true).GetComponent<Horadric>();

    comp.OnShow(m_EquipmentGuid, -1, CommonDefine.eFunctionType.eEquipEnhance, true);
}

public void OnEmbedChlicked()
{
    Global.GetUiManager().ClosePanel(UI_NAME.EQUIPMENT_TIPS);

    Horadric comp = Global.GetUiManager().OpenPanel(UI_NAME.HORADRIC_PANEL,true).GetComponent<Horadric>();
    // Same flow as OnEnhanceClicked, with the gem embed function.
    comp.OnShow(m_EquipmentGuid, -1, CommonDefine.eFunctionType.eGemEmbed, true);
}

public void OnWearClicked()
{
    Global.GetUiManager().ClosePanel(UI_NAME.EQUIPMENT_TIPS);
    OnWearEquipment(m_EquipmentGuid);
}

public void OnCompareClicked()
{
   // Unlike the other handlers this leaves the tips panel open. ulong.MaxValue and an invalid slot
   // are passed as the no-actor and no-slot markers used elsewhere.
   GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_COMPARE,false);
   EquipmentCompare comp = go.GetComponent<EquipmentCompare>();
   comp.SetUpCompareOnly(m_EquipmentMe,ulong.MaxValue,Beltefen.EquipmentSlot.EQUIPMENT_INVALID);
}

public void OnUnwearClicked()
{
    Global.GetUiManager().ClosePanel(UI_NAME.EQUIPMENT_TIPS);
    OnUnwearEquipment(m_EquipmentGuid);
}

public void OnSellClicked()
{
    Global.GetUiManager().ClosePanel(UI_NAME.EQUIPMENT_TIPS);

    OnSellEquipment(m_EquipmentGuid);
}

public void OnSmeltClicked()
{
    Global.GetUiManager().ClosePanel(UI_NAME.EQUIPMENT_TIPS);
    OnSmeltEquipment(m_EquipmentGuid);
}

public void OnShareClicked()
{
    Global.GetUiManager().ClosePanel(UI_NAME.EQUIPMENT_TIPS);

    // Focuses the chat input so the inserted link lands in it.
    m_ChatInput.isSelected = true;

    Equipment curEquipment = Game.bag.GetEquipmentAllByGuid(m_EquipmentGuid);
    if (curEquipment != null)
    {
        string colorString = Game.equipmentmgr.GetColorBBCodeForQuality(curEquipment.m_EquipmentData.quality);
        // For example, player guid 7, equipment guid 42 and name Sword give "[url=e:7,42]" plus
        // the quality colour plus "[Sword][-][/url]", where [-] closes the colour.
        string linkString = "[url=e:" + Game.player.Guid + "," + m_EquipmentGuid.ToString() + "]" + colorString + "[" + curEquipment.m_EquipmentData.name + "][-][/url]";
        m_ChatInput.Insert(linkString);
    }

    // Runs even when the item is not found, so the chat tab is shown without a link.
    Global.GetMainUi().SetTab("battle");
    UIToggle chatToggle = GameObject.FindGameObjectWithTag("BattleTab").transform.Find("Battle/DownSidePanel/Container/Tabs/tabChat").GetComponent<UIToggle>();
    chatToggle.value = true;
}

/// <summary>
/// Supplies the three info lines the actor selector shows for each actor: fight value, a summary of
/// the worn slots, and the stat change this item would bring.
/// </summary>
string[] ReturnStringOfActorSelector(ActorData actor)
{
    string[] ss = new string[3];
    ss[0] = "战斗力：" + actor.fight_value;
    ss[1] = string.Empty;
    ss[2] = string.Empty;
    // Walks slots 0 to 9 by casting the index to EquipmentSlot, so the loop bound must match the
    // slot enum's first ten values.
    for (int i = 0; i < 10; ++i)
    {
        ulong guid = actor.GetEquipmentOnSlot((Beltefen.EquipmentSlot) i);
        string eName;
        // ulong.MaxValue marks an empty slot, drawn as the grey short slot name; a filled slot
        // takes its item's quality colour.
        if (guid == ulong.MaxValue )
        {
            eName = "[aaaaaa]" + (Game.equipmentmgr.GetEquipmentSlotShortName((Beltefen.EquipmentSlot) i)) + "[-]";
        }
        else
        {
            Equipment equip = Game.bag.GetEquipmentEquipedByGuid(guid);
            eName = Game.equipmentmgr.GetColorBBCodeForQuality(equip.m_EquipmentData.quality) + (Game.equipmentmgr.GetEquipmentSlotShortName((Beltefen.EquipmentSlot)i)) + "[-]";
        }
        // Builds a "|"-separated list: the first name starts it and later ones are appended after
        // a separator.
        if (ss[1] == string.Empty)
        {
            ss[1] = eName;
        }
        else
        {
            ss[1] = ss[1] + "|" + eName;
        }
    }

    // The deltas stay 0 when the item is not in the bag, so all three then show as red 0.
    int attack = 0, tough = 0, heal = 0;

    Equipment equipmentInBag = Game.bag.GetEquipmentInBagByGuid(m_EquipmentGuid);
    if (equipmentInBag != null)
    {
        // Works out the slot for this actor when none was set, without storing it, so each row
        // uses its own actor's slot.
        Beltefen.EquipmentSlot rowSlot = m_CurrentSlot;
        if (rowSlot == Beltefen.EquipmentSlot.EQUIPMENT_INVALID)
        {
            rowSlot = Game.equipmentmgr.GetEquipmentSlotByType(equipmentInBag.m_EquipmentData.equipmentType, actor.guid);
        }
        actor.FightValueChangedAfterEquipThisEquipment(rowSlot, equipmentInBag, out attack, out tough, out heal);
    }

    string attackString = attack.ToString();
    string toughString = tough.ToString();
    string healString = heal.ToString();
    // A positive delta is green with a plus sign; zero or negative is red. For example, 12 gives
    // "[00ff00]+12[-]", 0 gives "[ff0000]0[-]" and -5 gives "[ff0000]-5[-]".
    if (attack > 0)
    {
        attackString = "[00ff00]+" + attackString + "[-]";
    }
    else
    {
        attackString = "[ff0000]" + attackString + "[-]";
    }

    if (tough > 0)
    {
        toughString = "[00ff00]+" + toughString + "[-]";
    }
    else
    {
        toughString = "[ff0000]" + toughString + "[-]";
    }

    if (heal > 0)
    {
        healString = "[00ff00]+" + healString + "[-]";
    }
    else
    {
        healString = "[ff0000]" + healString + "[-]";
    }

    ss[2] = "攻击：" + attackString + "    坚韧：" + toughString + "    治疗：" + healString;

    return ss;
}

        /// <summary>
        /// Three outcomes. An unworn item that requires a profession goes straight to the actor of
        /// that profession. An unworn item without one opens the actor selector. A worn item opens
        /// the equipment selector to pick its replacement.
        /// </summary>
        public void OnWearEquipment(ulong EquipmentGuid)
        {
            
            Equipment equip = Game.bag.GetEquipmentAllByGuid(EquipmentGuid);
            if (equip == null)
            {
                Game.GameLogError("can not find equipment: " + EquipmentGuid);
                return;
            }

            // ulong.MaxValue in m_EquipedToActor means no actor wears the item.
            if (equip.m_EquipedToActor == ulong.MaxValue)
            {
                if (equip.m_EquipmentData.profession != Beltefen.Class.InvalidProfession)
                {
                    ActorData actor = Game.actors.FindActorByPro(equip.m_EquipmentData.profession);
                    // When no actor has the required profession, a red notification is shown and
                    // nothing is equipped.
                    if (actor == null)
                    {
                        MainUi ui = Global.GetMainUi();
                        ui.SendNotifyMessageDown("没有合适的职业", Color.red, 0.1f);
                        return;
                    }

                    Beltefen.EquipmentSlot es = Game.equipmentmgr.GetEquipmentSlotByType(equip.m_EquipmentData.equipmentType, actor.guid);
                    Game.bag.Equip(actor.guid, m_EquipmentGuid, es, m_CurrentBuild);
                }
                else
                {
                    GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.ACTOR_SELECTOR, false);
                    m_ActorSelector = go.GetComponent<ActorSelectList>();
                    // CLASS_MAX is the class filter, with single mode and one pick. Info lines
                    // come from ReturnStringOfActorSelector and the pick goes to
                    // onSelectedActorClicked.
                    Beltefen.Class c = Beltefen.Class.CLASS_MAX;
                    m_ActorSelector.OnGetInfoString += ReturnStringOfActorSelector;
                    m_ActorSelector.SetFilter("将" + equip.m_EquipmentData.name + "装备给谁？", equip.m_EquipmentData.icon, c, "single", 1, null );
                    m_ActorSelector.OnSelectItemClieked += onSelectedActorClicked;
                }
            }
            else
            {
                ActorData actor = Game.actors.FindActor(m_ActorGuid);
                if (actor != null)
                {
                    actor.ClearBatterEquipmentFlag(m_CurrentSlot);
                    GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_SELECTOR, false);
                    m_EquipmentSelector = go.GetComponent<EquipmentSelectList>(); ;
                    FilterHelper fh = new FilterHelper();
                    fh.m_class = actor.profession;
                    // Lists items of the actor's profession whose type fits the current slot; the
                    // pick returns through onSelectedItemClicked, which equips into m_CurrentSlot.
                    fh.m_type = Game.equipmentmgr.GetEquipmentTypeBySlot(m_CurrentSlot);

                    m_EquipmentSelector.SetFilter(fh, EquipmentSelectList.SourceType.e_Equip, "将" + equip.m_EquipmentData.name + "替换为：", "single", m_CurrentSlot, actor.guid, equip.m_BuildId, ulong.MaxValue, true, -1);
                    m_EquipmentSelector.OnSelectItemClieked += onSelectedItemClicked;
                }
            }


        }


        /// <summary>
        /// Does nothing when the player has no actors, the item is unknown or its wearer is not
        /// found. Otherwise it unequips the stored slot and build of the item's current wearer.
        /// </summary>
        public void OnUnwearEquipment(ulong EquipmentGuid)
        {
            // check available actor num, if none , return.
            int availableActors = Game.player.ActorCount;
            if (availableActors == 0)
            {
                return;
            }

            Equipment equip = Game.bag.GetEquipmentAllByGuid(EquipmentGuid);
            if (equip != null)
            {
                ActorData actor = Game.actors.FindActor(equip.m_EquipedToActor);
                if (actor != null)
                {
                    Game.bag.Unequip(equip.m_EquipedToActor, m_CurrentSlot, m_CurrentBuild);
                }
            }
        }

        public void OnSellEquipment(ulong EquipmentGuid)
        {
            // Sends a sell request carrying just this one guid; no local bag change is made here.
            Beltefen.SellRequest req = new Beltefen.SellRequest();
            req.guid.Add(EquipmentGuid);
            Game.network.Send(req);
        }

        public void OnSmeltEquipment(ulong EquipmentGuid)
        {
            // Same as OnSellEquipment, with a smelt request.
            Beltefen.SmeltRequest req = new Beltefen.SmeltRequest();
            req.guid.Add(EquipmentGuid);
            Game.network.Send(req);
        }
            
        public void OnShareEquipment(ulong EquipmentGuid)
        {
        }
}


}// end of namespace
