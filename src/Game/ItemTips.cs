/*
 * Shows the detail popup for a non-equipment item and turns its buttons into bag actions sent to
 * the server. ShowTips resets the view, fills the common header, and then branches on the item's
 * type string. Each branch fills one content panel and enables and labels some of the left, middle
 * and right buttons; the item data is kept in m_Item and the bag guid in m_Guid. OnLeftClicked,
 * OnMidClicked and OnRightClicked branch on m_Item.type again to choose sell, use, open-all,
 * compose or embed, so ShowTips must have run with a non-null item before any button handler. Use
 * and embed can go through an actor or equipment selector panel, whose events this component
 * subscribes to and later removes.
 */
using System;
using UnityEngine;
using Beltefen;
using System.Collections.Generic;
using Game;
using static CommonDefine;
using ProtoBuf;

namespace Game
{
    public class ItemTips : MonoBehaviour
    {
        public UILabel m_TName;
        public UISprite m_Frame;
        public UISprite m_Icon;
        public UISprite m_Back;

        public UIWidget m_OpPanel;
        public UILabel m_Type;
        public UILabel m_MidType;
        public UILabel m_RightType;
        public UILabel m_LeftType;
        public UIButton m_MidBtn;
        public UIButton m_RightBtn;
        public UIButton m_LeftBtn;


        /// <summary>
        /// One content panel per eTipsType, indexed by its value: 0 material, 1 gem, 2 potion, 3
        /// skill book, 4 box and token, 5 legend gem. ResetContant walks the indices below eTTMax,
        /// which is 6, so the array must hold at least six entries.
        /// </summary>
        public UIWidget[] m_Contant = new UIWidget[6];

        /// <summary>
        /// Bag guid of the item being shown, or UInt64.MaxValue when ShowTips was given no guid.
        /// Every sell, use, compose and embed request reads it.
        /// </summary>
        public ulong m_Guid;

        /// <summary>
        /// Only the order of the values and the eTTMax count matter here, because they index
        /// m_Contant.
        /// </summary>
        enum eTipsType
        {
            eMat,
            eGem,
            ePotion,
            eBook,
            eBox,
            eGlyphGem,
            eTTMax
        }

        /// <summary>
        /// Set by ShowTips and read by every button handler to pick the action. It is null until
        /// the first ShowTips call with a non-null item.
        /// </summary>
        private ItemData m_Item;

        /*为gem*/
        public UILabel m_GemLevel;
        public UILabel m_MainDesc;
        public UILabel m_AssistDesc;
        public UILabel m_BaseDesc;

        /*为Potion*/
        public UILabel m_PotionLevel;
        public UILabel m_Duration;
        public UILabel m_ColdDown;
        public UILabel m_PotionDescription;

        /// <summary>
        /// Kept so onActorClicked can remove its own handler from the selector that OnUseClicked
        /// opened.
        /// </summary>
        private ActorSelectList m_ActorSelector;

        /*为material*/
        public UILabel m_MatLevel;
        public UILabel m_MatDescription;
        /*为skillbook*/
        public UILabel m_BookLevel;
        public UILabel m_Value;
        public UILabel m_BookDescription;

        /*为box*/
        public UILabel m_BoxLevel;
        public UILabel m_BoxDescription;

        /*为GlyphGem*/
        public UILabel m_GlyphLevel;
        public UILabel m_GlyphLescription;
        public UILabel m_SlotDesc;

        /// <summary>
        /// Kept so the selector callbacks can unsubscribe both handlers added in OnEmbed.
        /// </summary>
        private EquipmentSelectList m_EquipmentSelector;
        // Use this for initialization
        void Start () {
          
        }

        // Update is called once per frame
        void Update () {
          
        }

        /// <summary>
        /// Fills the popup for item e. guid defaults to UInt64.MaxValue, meaning the item is not
        /// tied to a bag entry, and level defaults to -1, meaning no level override. showOp decides
        /// whether the operation panel is visible. A null item returns before anything changes, so
        /// the previous contents and m_Guid stay in place.
        /// </summary>
        public void ShowTips(ItemData e, UInt64 guid = UInt64.MaxValue, int level = -1, bool showOp = false)
        {
            if(e == null)
            {
                return;
            }
            // Hides all content panels and buttons first, so only the branch below decides what is
            // visible.
            ResetContant();
            m_TName.text = e.name;
            m_TName.color = equipmentmgr.GetColorForQuality((Quality)e.quality);
            m_Icon.spriteName = e.icon;
            // Legend gems show only the icon, with no quality frame or background.
            if ("glyph_gem" == e.type)
            {
                m_Frame.gameObject.SetActive(false);
                m_Back.gameObject.SetActive(false);
            }
            else
            {
                m_Frame.gameObject.SetActive(true);
                m_Back.gameObject.SetActive(true);
                m_Frame.spriteName = equipmentmgr.GetFrameByQuality((Quality)e.quality);
                m_Back.spriteName = equipmentmgr.GetBackgroundByQuality((Quality)e.quality);
            }
            
            m_Item = e;
            if(e.type == "gem")
            {
                // Quality is zero-based, so quality 0 shows as level 1.
                m_GemLevel.text = (e.quality + 1).ToString() + "级";
                GemData gdata = itemmgr.GetGemData(e.extra_data_id);
                if (gdata != null)
                {
                    // A type of "-1" or a value that is not positive means the base attribute is
                    // absent, and the label is cleared.
                    if (gdata.base_attri_type_0 != "-1" && gdata.base_attri_value_0 > 0)
                    {
                        string strDesc = attributemng.GetTipsAttributeDescription(gdata.base_attri_type_0, gdata.base_attri_value_0);
                        m_BaseDesc.text = strDesc;
                    }
                    else
                    {
                        m_BaseDesc.text = string.Empty;
                    }
                    // 主属性 用策划配置的valueEx字段 5
                    int index = 5;
                    // Applies the same absence rule to slot 5 of the part attribute arrays. Slot 6
                    // is read below, so both arrays must hold at least seven entries.
                    if (gdata.part_attri_type[index] != "-1" && gdata.part_attri_value[index] > 0)
                    {
                        string strDesc = attributemng.GetTipsAttributeDescription(gdata.part_attri_type[index], gdata.part_attri_value[index]);
                        m_MainDesc.text = strDesc;
                    }
                    else
                    {
                        m_MainDesc.text = "无";
                    }

                    // 辅助属性 用策划配置的valueEx字段 6
                    index = 6;
                    if (gdata.part_attri_type[index] != "-1" && gdata.part_attri_value[index] > 0)
                    {
                        string strDesc = attributemng.GetTipsAttributeDescription(gdata.part_attri_type[index], gdata.part_attri_value[index]);
                        m_AssistDesc.text = strDesc;
                    }
                    else
                    {
                        m_AssistDesc.text = "无";
                    }
                   
                }
                // The panel and buttons are enabled even when no gem data was found, and in that
                // case the three description labels keep their text from an earlier item.
                m_Contant[1].gameObject.SetActive(true);
                m_Type.text = "宝石";
                // button
                m_LeftBtn.gameObject.SetActive(true);
                m_LeftType.text = "[b]卖出[/b]";
                m_RightBtn.gameObject.SetActive(true);
                m_RightType.text = "[b]合成[/b]";
            }
            else if(e.type == "potion")
            {
                m_PotionDescription.text = e.description;
                ImpactData data = skillmgr.GetImpact(e.skill);
                if (data != null)
                {
                    // The duration is in milliseconds and is divided with integer division, so
                    // 2500 shows as 2 seconds.
                    m_Duration.text = (data.m_Duration / 1000).ToString() + "秒";
                }
                else
                {
                    m_Duration.text = string.Empty;
                    GameLogError("no skill for potion " + e.name);
                }
                

                // Items of class 1 show a fixed cooldown text. Other items take it from the
                // impact's duration, or get an empty label and an error log if the impact is
                // missing.
                if (e.itemClass == 1)
                {
                    m_ColdDown.text = "30秒";
                }
                else if (data != null)
                {
                    m_ColdDown.text = (data.m_Duration / 1000).ToString() + "秒";
                }
                else
                {
                    m_ColdDown.text = string.Empty;
                    GameLogError("no skill for potion " + e.name);
                }

                m_LeftBtn.gameObject.SetActive(true);
                m_LeftType.text = "[b]卖出[/b]";
                m_RightBtn.gameObject.SetActive(true);
                m_RightType.text = "[b]使用[/b]";
                m_Type.text = "药水";
                m_Contant[2].gameObject.SetActive(true);
            }
            else if(e.type == "material")
            {
                m_MatDescription.text = e.description;
                // Material, skill book, box and token show the zero-based quality plus one, with
                // no unit.
                m_MatLevel.text = (e.quality + 1).ToString();
                m_Contant[0].gameObject.SetActive(true);
                m_Type.text = "材料";
                m_MidBtn.gameObject.SetActive(true);
                m_MidType.text = "[b]卖出[/b]";
            }
            else if(e.type == "skill_book")
            {
                m_BookLevel.text = (e.quality + 1).ToString();
                m_BookDescription.text = e.description;
                // Shows the first entry of attriId, so that array must not be empty.
                m_Value.text = (e.attriId[0]).ToString();
                m_Contant[3].gameObject.SetActive(true);
                m_Type.text = "技能书";
                m_MidBtn.gameObject.SetActive(true);
                m_MidType.text = "[b]卖出[/b]";
            }
            else if (e.type == "box")
            {
                m_BoxLevel.text = (e.quality + 1).ToString();
                m_BoxDescription.text = e.description;
                m_Contant[4].gameObject.SetActive(true);
                // The two open buttons appear only when the guid points to an item still in the
                // bag. A tip with no guid shows no buttons for a box.
                if (guid != UInt64.MaxValue)
                {
                    Item box = bag.GetItemByGuid(guid);
                    if (box != null)
                    {
                        m_LeftBtn.gameObject.SetActive(true);
                        m_LeftType.text = "[b]打开全部[/b]";
                        m_RightBtn.gameObject.SetActive(true);
                        m_RightType.text = "[b]打开一个[/b]";
                    }
                }
                
                m_Type.text = "宝箱";
            }
            else if (e.type == "token")
            {
                m_BoxLevel.text = (e.quality + 1).ToString();
                m_BoxDescription.text = e.description;
                m_Contant[4].gameObject.SetActive(true);
                m_LeftBtn.gameObject.SetActive(true);
                m_LeftType.text = "[b]卖出[/b]";
                m_RightBtn.gameObject.SetActive(true);
                m_RightType.text = "[b]使用[/b]";
                m_Type.text = "兑换道具";
            }
            else if (e.type == "glyph_gem")
            {
                LegendAttribute data = equipmentmgr.GetLegendAttrData(e.extra_data_id);
                // The level is chosen in order: 1 by default, then the bag item's level, then any
                // level argument other than -1. For example, a bag gem at level 3 with level -1
                // shows "3/max", and the same call with level 5 shows "5/max".
                int lvl = 1;
                if (guid != UInt64.MaxValue)
                {
                    Item glyph = bag.GetItemByGuid(guid);
                    if (glyph != null)
                    {
                        lvl = glyph.level;
                    }
                }

                if (level != -1)
                {
                    lvl = level;
                }
                // Without legend data for this id the level and description stay unset.
                if (data != null)
                {
                    m_GlyphLevel.text = lvl.ToString() + "/" + data.m_max_level.ToString();
                    m_GlyphLescription.text = data.GetLegendDescription(lvl, true);
                }
                m_Contant[5].gameObject.SetActive(true);
                m_LeftBtn.gameObject.SetActive(true);
                m_LeftType.text = "[b]分解[/b]";
                m_RightBtn.gameObject.SetActive(true);
                m_RightType.text = "[b]镶嵌[/b]";
                // The slot kind comes from data.m_common. An unlisted code keeps the default label
                // set on this line.
                string curType = "攻击";
                if(data.m_common == "A")
                {
                    curType = "攻击";
                }
                else if(data.m_common == "D")
                {
                    curType = "防御";
                }
                else if(data.m_common == "C")
                {
                    curType = "策略";
                }
                else if(data.m_common == "M")
                {
                    curType = "效率";
                }
                else if(data.m_common == "S")
                {
                    curType = "技能";
                }
                m_SlotDesc.text = "能镶嵌到" + curType + "宝石孔";
                m_Type.text = "传奇宝石";
            }
            else
            {

            }

            // Only showOp decides whether the operation panel is visible, whatever buttons the
            // branches enabled.
            m_OpPanel.gameObject.SetActive(showOp);
            // Stored last, and only reached when e was non-null.
            m_Guid = guid;
        }

        /// <summary>
        /// Hides all six content panels and all three buttons. ShowTips calls it before enabling
        /// the ones for the current type.
        /// </summary>
        public void ResetContant()
        {
            for (int i = 0; i < (int)eTipsType.eTTMax; i++ )
            {
                m_Contant[i].gameObject.SetActive(false);
            }
            m_RightBtn.gameObject.SetActive(false);
            m_MidBtn.gameObject.SetActive(false);
            m_LeftBtn.gameObject.SetActive(false);

        }


        public void OnCloseClicked()
        {
            UiManager ui = Global.GetUiManager();
            ui.ClosePanel(UI_NAME.ITEM_TIPS);
        }


        /// <summary>
        /// Handler for the actor selector that OnUseClicked opens. It sends a use request for the
        /// stored bag item, targeted at the first selected actor, with a count of 1; the list must
        /// not be empty and m_Guid must still be in the bag. It then unsubscribes itself so a later
        /// selector does not fire it twice, and closes the selector.
        /// </summary>
        void onActorClicked(List<UInt64> actors)
        {
            UseItemRequest useItemRequest = new UseItemRequest();
            Item curItem = bag.GetItemByGuid(m_Guid);
            useItemRequest.cfgindex = curItem.config_index;
            useItemRequest.actor_guid = actors[0];
            useItemRequest.user_data = 1;
            network.Send(useItemRequest);


            m_ActorSelector.OnSelectItemClieked -= new ActorSelectList.ActorClickedHandler(onActorClicked);
            UiManager ui = Global.GetUiManager();
            ui.ClosePanel(UI_NAME.ACTOR_SELECTOR);
        }

        /// <summary>
        /// Right button. Potion and box are used; a gem opens composition only if the gem module is
        /// unlocked, and otherwise shows the unlock notice; a legend gem starts embedding. Other
        /// types do nothing.
        /// </summary>
        public void OnRightClicked()
        {
            if(m_Item.type == "potion")
            {
                OnUseClicked();
            }
            else if(m_Item.type == "gem")
            {
                string strNotice;
                if (Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.GEM, out strNotice))
                {
                    OnComposeClicked();
                }
                else
                {
                    Global.GetMainUi().SendNotifyMessage(strNotice);
                    return;
                }
            }
            else if(m_Item.type == "box")
            {
                OnUseClicked();
            }
            else if (m_Item.type == "glyph_gem")
            {
                OnEmbed();
            }
            else if(m_Item.type == "skill_book"
                || m_Item.type == "material")
            {

            }
            else if(m_Item.type == "token")
            {
            }
        }
        /// <summary>
        /// Middle button. Box and token are used, and skill book and material are sold. ShowTips
        /// shows this button only for skill books and materials.
        /// </summary>
        public void OnMidClicked()
        {
            if (m_Item.type == "potion")
            {
            }
            else if (m_Item.type == "gem")
            {
            }
            else if (m_Item.type == "box")
            {
                OnUseClicked();
            }
            else if (m_Item.type == "glyph_gem")
            {
            }
            else if (m_Item.type == "skill_book")
            {
                OnSellClicked();
            }
            else if (m_Item.type == "material")
            {
                OnSellClicked();
            }
            else if (m_Item.type == "token")
            {
                OnUseClicked();
            }
        }
        /// <summary>
        /// Left button. Potion, gem and legend gem are sold, and a box opens its whole stack. Other
        /// types do nothing.
        /// </summary>
        public void OnLeftClicked()
        {
            if (m_Item.type == "potion")
            {
                OnSellClicked();
            }
            else if (m_Item.type == "gem")
            {
                OnSellClicked();
            }
            else if (m_Item.type == "box")
            {
                OnOpenAll();
            }
            else if (m_Item.type == "glyph_gem")
            {
                OnSellClicked();
            }
            else if (m_Item.type == "skill_book")
            {

            }
            else if (m_Item.type == "material")
            {

            }
            else if (m_Item.type == "token")
            {
            }
        }


        /// <summary>
        /// Sends a sale for the one stored guid and closes without waiting for a reply.
        /// </summary>
        public void OnSellClicked()
        {
            SellRequest sellRequest = new SellRequest();
            sellRequest.guid.Add(m_Guid);
            network.Send(sellRequest);

            OnCloseClicked();
        }
        

        /// <summary>
        /// Opens the composition panel in gem-compose mode for the stored gem. If the panel
        /// component or the bag item is missing, nothing is passed to it, and this popup closes
        /// either way.
        /// </summary>
        public void OnComposeClicked()
        {
            UiManager ui = Global.GetUiManager();
            Horadric horadric = ui.OpenPanel(UI_NAME.HORADRIC_PANEL, false).GetComponent<Horadric>();
            Item gem = bag.GetItemByGuid(m_Guid);
            if (horadric != null && gem != null)
            {
                horadric.OnShow(m_Guid, gem.config_index, eFunctionType.eGemCompose, true, true);
            }
            OnCloseClicked();
        }

        /// <summary>
        /// Uses the whole stack at once by sending the stack count as user_data. If the box is no
        /// longer in the bag no request is sent, but the popup still closes.
        /// </summary>
        public void OnOpenAll()
        {
            Item box = bag.GetItemByGuid(m_Guid);
            if (box != null)
            {
                UseItemRequest useItemRequest = new UseItemRequest();
                useItemRequest.cfgindex = box.config_index;
                useItemRequest.src_guid = box.guid;
                useItemRequest.user_data = box.count;
                network.Send(useItemRequest);

            }

            OnCloseClicked();
        }

        public void OnUseClicked()
        {
            if(m_Item.type == "potion")
            {
                // These three potion ids need a target actor, so the request is left to
                // onActorClicked instead of being sent here.
                if(m_Item.id == 100005143 || m_Item.id == 100005144 || m_Item.id == 100005145)
                {
                    Item curItem = bag.GetItemByGuid(m_Guid);
                    UiManager ui = Global.GetUiManager();
                    m_ActorSelector = ui.OpenPanel(UI_NAME.ACTOR_SELECTOR, false).GetComponent<ActorSelectList>();
                    m_ActorSelector.SetFilter("将" + curItem.data.name + "谁使用？", curItem.data.icon, Class.CLASS_MAX, "single", 1);
                    // Adds one subscription per call; onActorClicked removes it again.
                    m_ActorSelector.OnSelectItemClieked += new ActorSelectList.ActorClickedHandler(onActorClicked);                    
                }
                else
                {
                    UseItemRequest useItemRequest = new UseItemRequest();
                    Item curItem = bag.GetItemByGuid(m_Guid);
                    useItemRequest.cfgindex = curItem.config_index;
                    useItemRequest.src_guid = curItem.guid;
                    useItemRequest.user_data = 1;
                    network.Send(useItemRequest);
                }
                
            }
            else 
            {
                // Sends a use of one unit of the stored bag item. The item must still be in the
                // bag, or the lookup result is null when its fields are read.
                UseItemRequest useItemRequest = new UseItemRequest();
                Item curItem = bag.GetItemByGuid(m_Guid);
                useItemRequest.cfgindex = curItem.config_index;
                useItemRequest.src_guid = curItem.guid;
                useItemRequest.user_data = 1;
                network.Send(useItemRequest);
            }
            // Closes this popup at once, including when the actor selector was just opened.
            OnCloseClicked();
        }

        /// <summary>
        /// Opens the equipment selector filtered for legend gem embedding with this gem's guid, and
        /// subscribes to its pick and close events. It hides this popup instead of closing it, so
        /// its state stays available to the callbacks.
        /// </summary>
        public void OnEmbed()
        {
            m_EquipmentSelector = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_SELECTOR, false).GetComponent<EquipmentSelectList>();
            m_EquipmentSelector.SetFilter(new FilterHelper(), EquipmentSelectList.SourceType.e_glyph_embed,
            "选择要镶嵌的装备！", "single", EquipmentSlot.EQUIPMENT_INVALID, ulong.MaxValue, -1, m_Guid);
            m_EquipmentSelector.OnSelectItemClieked += onSelectedItemClicked;
            m_EquipmentSelector.OnCloseClicked += onSelectCloseClicked;
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Called with the chosen equipment. With a stored guid and the equipment found, it sends
        /// the embed request, including whether the equipment is worn by an actor, and opens that
        /// equipment's tips. If the equipment is not found it returns at once, so this popup stays
        /// hidden and both handlers stay subscribed.
        /// </summary>
        void onSelectedItemClicked(UInt64 guid, int slot)
        {
            if (m_Guid != UInt64.MaxValue)
            {
                Equipment equip = bag.GetEquipmentAllByGuid(guid);
                if (equip == null)
                    return;
                EquipSlotEmbed embedMsg = new EquipSlotEmbed();
                embedMsg.guid = guid;
                embedMsg.embed_guid = m_Guid;
                embedMsg.index = 9999;
                embedMsg.is_equiped = equip.IsEquipedToActor();
                network.Send(embedMsg);
                bag.OnShowItemTips(guid,true);
            }
            // Shows this object again before closing it through the UI manager.
            this.gameObject.SetActive(true);
            if (m_EquipmentSelector != null)
            {
                // Removing both handlers keeps repeated embeds from stacking them on the selector.
                m_EquipmentSelector.OnSelectItemClieked -= onSelectedItemClicked;
                m_EquipmentSelector.OnCloseClicked -= onSelectCloseClicked;
            }
            Global.GetUiManager().ClosePanel(UI_NAME.EQUIPMENT_SELECTOR);
            OnCloseClicked();
        }

        /// <summary>
        /// The selector was closed without a choice: removes both handlers and shows this popup
        /// again, so the gem's tips stay open.
        /// </summary>
        void onSelectCloseClicked()
        {
            if (m_EquipmentSelector != null)
            {
                m_EquipmentSelector.OnSelectItemClieked -= onSelectedItemClicked;
                m_EquipmentSelector.OnCloseClicked -= onSelectCloseClicked;
            }
            this.gameObject.SetActive(true);
        }
    }
}
