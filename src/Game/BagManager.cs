/*
 * Keeps the client's copy of the player's bag: stackable items, equipment lying in the bag and
 * equipment worn by actors, each in a dictionary keyed by a 64-bit guid. Server packets bound in
 * RegisterPacket fill and change these dictionaries. A Bag packet with is_begin clears them, item
 * and equipment packets add entries, and a closing Bag packet sets capacities and raises
 * OnDataLoaded. Equip and Unequip only send requests; the matching replies move an entry between
 * the bag and worn dictionaries, apply property changes to the actor and show stat deltas. Changes
 * go out through events, and equipment gain notices are batched by a timer that Update must
 * advance every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using dorvaVik.Network.Manager;
using dorvaVik.Network;
using Beltefen;
using System;
using DarkTonic.MasterAudio;

namespace Game
{
    /// <summary>
    /// Init binds the packet handlers to the game network, Update drives the notification timer,
    /// and Reset drops the subscribers of four events and empties every dictionary.
    /// </summary>
    public class BagManager : IManager
    {
        //背包
        //key:guid
        Dictionary<UInt64, Item> m_Items;
        /// <summary>
        /// Equipment lying in the bag, keyed by guid; IsFull compares its count with
        /// m_CurMaxEquipCount. MoveEquipmentToBag and MoveEquipmentToActor remove a guid from one
        /// of the two equipment dictionaries before adding it to the other.
        /// </summary>
        Dictionary<UInt64, Equipment> m_Equipments;
        /// <summary>
        /// Equipment worn by an actor, keyed by guid; each entry's m_EquipedToActor names the
        /// wearer and m_BuildId the build it belongs to.
        /// </summary>
        Dictionary<UInt64, Equipment> m_EquipedEquipments;
        /// <summary>
        /// Glyphs socketed in equipment, keyed by the guid of the equipment that holds them;
        /// GetAllOnEquipGlyphs rebuilds it from scratch and UpdateEquip only changes the level of
        /// an entry already present.
        /// </summary>
        Dictionary<UInt64, Item> m_OnEquipGlyphs = new Dictionary<UInt64, Item>();        
        /// <summary>
        /// Fetched through Global.GetMainUi by whichever method first finds it null, then reused.
        /// </summary>
        MainUi m_Manager;
        /// <summary>
        /// Loaded from Resources on the first CreateFlyCrystal or CreateFlyCoin call and cached for
        /// later calls.
        /// </summary>
        GameObject m_CrystalPrefab;
        GameObject m_CoinPrefab;
        /// <summary>
        /// Capacity of each sub-bag and how far it can still be extended; OnBagData sets all six
        /// and OnBagExtendData sets one pair at a time.
        /// </summary>
        public int m_CurMaxItemCount;
        public int m_MaxItemExtendCount;
        public int m_CurMaxGlyphCount;
        public int m_MaxGlyphExtendCount;
        public int m_CurMaxEquipCount;
        public int m_MaxEquipExtendCount;
        /// <summary>
        /// Source of the last shown gain notice. UInt64.MaxValue is the default and is also what
        /// the load handlers pass; a new source starts a new notice group in NotifyGainItem and
        /// re-arms the timer in OnNotifyItemList.
        /// </summary>
        private UInt64 m_LastSourceGuid = UInt64.MaxValue;
        /// <summary>
        /// Equipment gain texts waiting for delayNotify, which sends them all and clears the list
        /// when the timer fires.
        /// </summary>
        public List<string> m_NotifyPool = new List<string>();
        /// <summary>
        /// Gains from draws, boxes, purchases, mail and similar sources are queued here instead of
        /// being shown at once; this class only appends to the list.
        /// </summary>
        public List<ItemCountHelper> m_MultyPool = new List<ItemCountHelper>();
        /// <summary>
        /// Three-second delay before pooled equipment notices are sent; Update advances it with
        /// Time.deltaTime.
        /// </summary>
        public Timer m_NotifyTimer = new Timer(3.0f);
        public bool m_NextNotify = true;

        /// <summary>
        /// The glyph dictionary is created at its declaration, so all four dictionaries exist
        /// before any packet arrives.
        /// </summary>
        public BagManager()
        {
            m_Items = new Dictionary<ulong, Item>();
            m_Equipments = new Dictionary<ulong, Equipment>();
            m_EquipedEquipments = new Dictionary<ulong, Equipment>();
        }
		
        public void PostInit()
        {

        }
        /// <summary>
        /// Subscribers are dropped before the bag is emptied, so ClearBag raises nothing to old
        /// handlers; onBagDataUpdate, the capacities and the notice pools are left as they are.
        /// </summary>
        public void Reset()
        {
            onBagItemUpdate = null;
            onBagEquipmentUpdate = null;
            OnDataLoaded = null;
            OnEquipEquiped = null;
            ClearBag();
        }
        /// <summary>
        /// Registers against Game.realNetwork; RegisterPacket can also be given another INetwork.
        /// </summary>
        public void Init()
        {
            RegisterPacket(Game.realNetwork);
        }
        /// <summary>
        /// Binds one handler per packet type. OnEquipOpenSlot and OnEquipSlotReply have empty
        /// bodies, so those packets are received and ignored.
        /// </summary>
        public void RegisterPacket(INetwork network)
        {
            network.Register<BlockEquip>(OnBlockEquip);
            network.Register<BagEquip>(OnBagEquip);
            network.Register<BagItem>(OnBagItem);
            network.Register<Bag>(OnBagData);
            network.Register<EquipReply>(onEqiupReply);
            network.Register<UnequipReply>(onUnequipReply);
            network.Register<AddCommonItem>(OnAddCommonItem);
            network.Register<UpdateCommonItem>(OnUpdateCommonItem);
            network.Register<AddEquipItem>(OnAddEquipItem);
            network.Register<DelCommonItem>(OnDelCommonItem);

            network.Register<EquipOpenSlot>(OnEquipOpenSlot);
            network.Register<EquipSlotReply>(OnEquipSlotReply);
            network.Register<UpdateEquipItem>(OnUpdateEquipItem);
            network.Register<BagExtendData>(OnBagExtendData);
            network.Register<NotifyItemList>(OnNotifyItemList);
        }

        /// <summary>
        /// Turns the server's list of gained things into notices. Each guid is tried first as a bag
        /// item, then as equipment in either dictionary, and otherwise it is read as a config id.
        /// Gains from draws, boxes, purchases and the like go to m_MultyPool. Other item gains are
        /// shown at once through NotifyGainItem, while equipment gains are pooled and shown by the
        /// timer.
        /// </summary>
        private void OnNotifyItemList(dorvaVik.Network.Connection conn, NotifyItemList fd)
        {
            for (int i = 0; i < fd.items.Count; i++)
            {
                ItemAddType type = fd.items[i].type;
                // The sound depends only on the acquisition type, so it plays even when the guid
                // is later found in none of the dictionaries.
                if (type == ItemAddType.DRAW || type == ItemAddType.OPENBOX || type == ItemAddType.MARKETBUY
                    || type == ItemAddType.PVPREWARD || type == ItemAddType.STOREBUY || type == ItemAddType.MAILADD
                    || type == ItemAddType.EXCHANGE || type == ItemAddType.SELL)
                {
                    MasterAudio.PlaySound("UI_buy");
                }
              
                int count = fd.items[i].count;
                UInt64 guid = fd.items[i].guid;
                Item item = Game.bag.GetItemByGuid(guid);
                if (item != null)
                {
                    // Item entries whose count is zero or negative produce no notice and no pool
                    // entry.
                    if (count > 0)
                    {
                        // This set leaves out STOREBUY and MARKETGAMBEL, which the equipment and
                        // config-id sets include, so a store-bought item is shown at once instead
                        // of being pooled.
                        if (type == ItemAddType.DRAW || type == ItemAddType.OPENBOX ||  type == ItemAddType.MISSIONADD || type == ItemAddType.PLAYERREWARD 
                            || type == ItemAddType.MARKETBUY || type == ItemAddType.PVPREWARD || type == ItemAddType.MAILADD || type == ItemAddType.EXCHANGE || type == ItemAddType.SELL)
                        {
                            ItemCountHelper helper = new ItemCountHelper();
                            helper.guidorconfigid = guid;
                            helper.count = count;
                          
                            Game.GameLog(Game.DEBUG_LOG_MODULE.PROBLEM, "Add notify count: " + count);
                            m_MultyPool.Add(helper);
                            continue;
                        }

                        // NONE gains are silent; every other type left here gets an immediate
                        // notice.
                        if (type == ItemAddType.NONE)                        
                            continue;
                        // The [00ff00]...[-] pair is an NGUI colour tag around the item name,
                        // followed by x and the count, for example x5.
                        string s = "获得[00ff00][" + item.data.name + "][-]x" + count.ToString();                       
                        NotifyGainItem(fd.items[i].source, s);
                    }
                }
                else
                {
                    // Equipment entries are not filtered by count, unlike items.
                    Equipment equip = GetEquipmentAllByGuid(fd.items[i].guid);
                    if (equip != null)
                    {
                        if (type == ItemAddType.DRAW || type == ItemAddType.OPENBOX || type == ItemAddType.MISSIONADD || type == ItemAddType.PLAYERREWARD 
                            || type == ItemAddType.MARKETBUY || type == ItemAddType.MARKETGAMBEL || type == ItemAddType.STOREBUY || type == ItemAddType.PVPREWARD
                            || type == ItemAddType.MAILADD || type == ItemAddType.EXCHANGE || type == ItemAddType.SELL)
                        {
                            ItemCountHelper helper = new ItemCountHelper();
                            helper.guidorconfigid = equip.guid;
                            helper.count = count;
                            Game.GameLog(Game.DEBUG_LOG_MODULE.PROBLEM, "Add notify count: " + count);
                            m_MultyPool.Add(helper);
                            continue;
                        }
                        // The quality colour tag opens the name, and the [-] in the text closes
                        // it.
                        string quaColor = Game.equipmentmgr.GetColorBBCodeForQuality(equip.m_EquipmentData.quality);
                        string s = string.Empty;
                        // Equipment with identified equal to 0 is shown with a label built from
                        // its part type instead of its own name.
                        if (equip.identified == 0)
                        {
                            s = "获得" + quaColor + "[暗金" + Game.equipmentmgr.GetPartNameByType(equip.m_EquipmentData.equipmentType) + "][-]";
                        }
                        else
                        {
                            s = "获得" + quaColor + "[" + equip.m_EquipmentData.name + "][-]";
                        }                        
                        string frame = Game.equipmentmgr.GetFrameByQuality(equip.m_EquipmentData.quality);
                        string back = Game.equipmentmgr.GetBackgroundByQuality(equip.m_EquipmentData.quality);                        
                        // Equipment notices are not sent here; they wait in m_NotifyPool until
                        // delayNotify fires.
                        m_NotifyPool.Add(s);                       
                        // The timer is re-armed to three seconds when the source changes or has no
                        // source (MaxValue); another piece from the same source inside the window
                        // only adds its text, so one flush shows the whole group.
                        if (m_LastSourceGuid != fd.items[i].source || fd.items[i].source == UInt64.MaxValue)
                        {
                            m_NotifyTimer.tick += new Timer.EventHandler(delayNotify);
                            m_NotifyTimer.Restart();
                            m_LastSourceGuid = fd.items[i].source;
                            m_NotifyTimer.ResetTriggerTime(3.0f);
                        }
                    }
                    else
                    {
                        // The guid is narrowed to int and used as a config id, for example guid
                        // 666 becomes id 666.
                        int itemID = (int)guid;                        
                        if (type == ItemAddType.DRAW || type == ItemAddType.OPENBOX || type == ItemAddType.MISSIONADD || type == ItemAddType.PLAYERREWARD 
                            || type == ItemAddType.MARKETBUY || type == ItemAddType.MARKETGAMBEL || type == ItemAddType.STOREBUY || type == ItemAddType.PVPREWARD
                            || type == ItemAddType.MAILADD || type == ItemAddType.EXCHANGE || type == ItemAddType.SELL)
                        {
                            ItemCountHelper helper = new ItemCountHelper();
                            helper.guidorconfigid = guid;
                            helper.count = count;
                            Game.GameLog(Game.DEBUG_LOG_MODULE.PROBLEM, "Add notify count: " + count);
                            m_MultyPool.Add(helper);
                            continue;
                        }
                        // Six fixed ids each map to a fixed label with the count appended; 888,
                        // 555 and 999 all use the same label.
                        switch (itemID)
                        {
                            case 888:
                                string ss = "获得[00ff00][荣誉][-]x" + count.ToString();
                                NotifyGainItem(fd.items[i].source, ss);
                                break;
                            case 666:
                                string ss1 = "获得[00ff00][金币][-]x" + count.ToString();
                                NotifyGainItem(fd.items[i].source, ss1);
                                break;
                            case 777:
                                string ss2 = "获得[00ff00][钻石][-]x" + count.ToString();
                                NotifyGainItem(fd.items[i].source, ss2);
                                break;
                            case 444:
                                string ss3 = "获得[00ff00][友好点数][-]x" + count.ToString();
                                NotifyGainItem(fd.items[i].source, ss3);
                                break;
                            case 555:
                                string ss4 = "获得[00ff00][荣誉][-]x" + count.ToString();
                                NotifyGainItem(fd.items[i].source, ss4);
                                break;
                            case 999:
                                string ss5 = "获得[00ff00][荣誉][-]x" + count.ToString();
                                NotifyGainItem(fd.items[i].source, ss5);
                                break;
                            default:
                                return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies one capacity update. Only bag_type ITEM_BAG is handled, and sub_type picks which
        /// pair of fields changes; for example, sub_type EQUIP_BAG with cur_max_count 120 sets
        /// m_CurMaxEquipCount to 120.
        /// </summary>
        void OnBagExtendData(Connection conn, BagExtendData reply)
        {
            if (reply.bag_type != BagExtendType.ITEM_BAG)
            {
                return;
            }
            if (reply.sub_type == BagSubType.EQUIP_BAG)
            {
                m_CurMaxEquipCount = reply.cur_max_count;
                m_MaxEquipExtendCount = reply.max_extend_count;
            }
            else if (reply.sub_type == BagSubType.GLYPH_BAG)
            {
                m_CurMaxGlyphCount = reply.cur_max_count;
                m_MaxGlyphExtendCount = reply.max_extend_count;
            }
            else if (reply.sub_type == BagSubType.ITEM_BAG)
            {
                m_CurMaxItemCount = reply.cur_max_count;
                m_MaxItemExtendCount = reply.max_extend_count;
            }
            else
            {
                // An unknown sub_type changes nothing and raises no event.
                return;
            }
            // Raised only after one of the three pairs has been updated.
            if (onBagDataUpdate != null)
            {
                onBagDataUpdate();
            }
        }

        /// <summary>
        /// Sends one notice at once. The first notice from a new source passes 3 as the last
        /// argument, and later ones from the same source pass 0; for example, two entries from
        /// source 5 send 3 and then 0. If the main UI is still missing, nothing is sent and
        /// m_LastSourceGuid stays as it was.
        /// </summary>
        private void NotifyGainItem(UInt64 SourceGuid, string NotifyString)
        {           
            if (m_Manager == null)
            {
                m_Manager = Global.GetMainUi();
            }
            if (m_Manager != null)
            {               
                if (m_LastSourceGuid != SourceGuid)
                {
                    m_Manager.SendNotifyMessage(NotifyString, Color.white, 2, 3);
                    m_LastSourceGuid = SourceGuid;
                }
                else
                {
                    m_Manager.SendNotifyMessage(NotifyString, Color.white, 2, 0);
                }
            }
        }
        /// <summary>
        /// Only bag equipment counts, not items or glyphs. For example, a capacity of 100 with 100
        /// entries reports full. Before any capacity has arrived, m_CurMaxEquipCount is 0, so it
        /// reports full.
        /// </summary>
        public bool IsFull()
        {
            if (m_CurMaxEquipCount <= m_Equipments.Count)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Merges one server item into the bag. A known guid keeps its object and takes the new
        /// count; an unknown guid gets a new Item. Entries without config data are dropped in
        /// either case. It then sends one analytics call for the acquisition type and raises
        /// onBagItemUpdate.
        /// </summary>
        public void AddItem(Beltefen.Item item, ItemAddType type, UInt64 SourceGuid = UInt64.MaxValue)
        {
            Item it;
            if (m_Items.ContainsKey(item.guid))
            {
                it = m_Items[item.guid];
                // An existing entry with no config data is removed instead of updated, and the
                // incoming packet is discarded with it.
                if (it.data == null || it.config_index == -1)
                {
                    Game.GameLogError("item " + it.guid + " invalid item data!");
                    m_Items.Remove(item.guid);
                    return;
                }
                // The same guid arriving with a different config index is logged, leaves the entry
                // unchanged and raises no event.
                if (it.config_index != item.cfgindex)
                {
                    Game.GameLogError("item " + it.guid + " already exist in player bag");
                    return;
                }

                // The count is replaced, not added to: a stack of 5 receiving count 8 becomes 8.
                it.count = item.count;               
            }
            else
            {
                it = new Item(item);
                // add_count records how many came in with a new entry; updates to an existing
                // entry leave it unchanged.
                it.add_count = it.count;
                // The entry is inserted before the config check and removed again if that check
                // fails, so an invalid item never stays and raises no event.
                m_Items.Add(it.guid, it);
                if (it.data == null || it.config_index == -1)
                {
                    Game.GameLogError("item " + it.guid + " invalid item data!");
                    m_Items.Remove(item.guid);
                    return;
                }
            }
            // 计数GA
            if (type == ItemAddType.MISSIONADD)
            {
                // Each acquisition type sends at most one analytics call with a fixed source label
                // and quantity 1, whatever the stack count. The market and store types use
                // GABuyItem with fixed arguments, and LOADADD or any unlisted type sends nothing.
                Game.GAGetItem(it.data.name, it.data.type, 1, "完成任务");
            }
            else if (type == ItemAddType.DROPADD)
            {
                Game.GAGetItem(it.data.name, it.data.type, 1, "刷怪掉落");
            }
            else if (type == ItemAddType.SMITHINGADD)
            {
                Game.GAGetItem(it.data.name, it.data.type, 1, "锻造");
            }
            else if (type == ItemAddType.GATHERADD)
            {
                Game.GAGetItem(it.data.name, it.data.type, 1, "采集");
            }
            else if (type == ItemAddType.PHARMACYADD)
            {
                Game.GAGetItem(it.data.name, it.data.type, 1, "制药");
            }
            else if (type == ItemAddType.QUESTINGADD)
            {
                Game.GAGetItem(it.data.name, it.data.type, 1, "探索获得");
            }
            else if (type == ItemAddType.MAILADD)
            {
                Game.GAGetItem(it.data.name, it.data.type, 1, "邮件发放");
            }
            else if (type == ItemAddType.PLAYERREWARD)
            {
                Game.GAGetItem(it.data.name, it.data.type, 1, "玩家奖励");
            }
            else if (type == ItemAddType.ACTORGENERATE)
            {
                Game.GAGetItem(it.data.name, it.data.type, 1, "英雄自备");
            }
            else if (type == ItemAddType.COMPOSEED)
            {
                Game.GAGetItem(it.data.name, it.data.type, 1, "合成");
            }
            else if (type == ItemAddType.ACHIEVEREWARD)
            {
                Game.GAGetItem(it.data.name, it.data.type, 1, "达成成就");
            }
            else if (type == ItemAddType.CDKREWARD)
            {
                Game.GAGetItem(it.data.name, it.data.type, 1, "使用 兑换码");
            }
            else if (type == ItemAddType.GMADD)
            {
                Game.GAGetItem(it.data.name, it.data.type, 1, "使用 GM 指令");
            }
            else if (type == ItemAddType.MARKETGAMBEL)
            {
                Game.GABuyItem(it.data.name, it.data.type, 1, 0, "未知", string.Empty);
            }
            else if (type == ItemAddType.MARKETBUY)
            {
                Game.GABuyItem(it.data.name, it.data.type, 1, 0, "未知", string.Empty);
            }
            else if (type == ItemAddType.STOREBUY)
            {
                Game.GABuyItem(it.data.name, it.data.type, 1, 0, "未知", string.Empty);
            }

            // Raised for both new and updated entries, carrying the acquisition type.
            if (onBagItemUpdate != null)
                onBagItemUpdate(it, type);
        }

        /// <summary>
        /// Empties all four dictionaries; capacities, notice pools and events are untouched.
        /// </summary>
        public void ClearBag()
        {
            m_Items.Clear();
            m_Equipments.Clear();
            m_EquipedEquipments.Clear();
            m_OnEquipGlyphs.Clear();
        }

        /// <summary>
        /// Timer tick handler. It sends every pooled text, clears the pool, stops the timer and
        /// unsubscribes itself; unsubscribing with a new delegate works because C# delegate
        /// equality compares target and method. Without a main UI it returns early, leaving the
        /// pool and the timer running, so a later tick tries again.
        /// </summary>
        public void delayNotify()
        {           
            if (m_Manager == null)
            {
                m_Manager = Global.GetMainUi();
            }
            if (m_Manager == null)
            {
                return;
            } 
            foreach (string s in m_NotifyPool)
            {
                m_Manager.SendNotifyMessage(s, Color.white, 1, 0);
            }
            m_NotifyPool.Clear();
            m_NotifyTimer.Stop();
            m_NotifyTimer.tick -= new Timer.EventHandler(delayNotify);
        }

        /// <summary>
        /// Adds one equipment piece to the bag. A guid already in m_Equipments is rejected with a
        /// log; the worn dictionary is not checked. Pieces not coming from the initial load or from
        /// actor generation are marked new. The better-equipment check runs after insertion, then
        /// ADD is raised, then the analytics call for the type is sent.
        /// </summary>
        public void AddEquip(Beltefen.EquipItem equip, ItemAddType type, UInt64 SourceGuid = UInt64.MaxValue)
        {
            Equipment item = new Equipment(equip);
            //is there already have a equipment with same guid?
            if (m_Equipments.ContainsKey(item.guid))
            {
                Game.GameLogError("equipment " + item.guid + " already exist in player bag");
                return;
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "bag add equipment " + item.guid);
            m_Equipments.Add(item.guid, item);
            // LOADADD and ACTORGENERATE pieces are not flagged as new; every other acquisition
            // type is.
            if (type != ItemAddType.LOADADD && type != ItemAddType.ACTORGENERATE)
            {
                item.m_IsNew = true;
            }

            Game.player.CheckBetterEquipment(false);

            // The final argument is always 0 in this class.
            if (onBagEquipmentUpdate != null)
                onBagEquipmentUpdate(item, BAG_CHANGE_TYPE.ADD, type, ItemOpType.Default, 0);

            // 计数GA
            if (type == ItemAddType.MISSIONADD)
            {
                Game.GAGetItem(item.m_EquipmentData.name, "装备", 1, "完成任务");
            }
            else if (type == ItemAddType.DROPADD)
            {
                Game.GAGetItem(item.m_EquipmentData.name, "装备", 1, "刷怪掉落");
            }
            else if (type == ItemAddType.SMITHINGADD)
            {
                Game.GAGetItem(item.m_EquipmentData.name, "装备", 1, "锻造");
            }
            else if (type == ItemAddType.GATHERADD)
            {
                Game.GAGetItem(item.m_EquipmentData.name, "装备", 1, "采集");
            }
            else if (type == ItemAddType.PHARMACYADD)
            {
                Game.GAGetItem(item.m_EquipmentData.name, "装备", 1, "制药");
            }
            else if (type == ItemAddType.QUESTINGADD)
            {
                Game.GAGetItem(item.m_EquipmentData.name, "装备", 1, "探索获得");
            }
            else if (type == ItemAddType.MAILADD)
            {
                Game.GAGetItem(item.m_EquipmentData.name, "装备", 1, "邮件发放");
            }
            else if (type == ItemAddType.PLAYERREWARD)
            {
                Game.GAGetItem(item.m_EquipmentData.name, "装备", 1, "玩家奖励");
            }
            else if (type == ItemAddType.ACTORGENERATE)
            {
                Game.GAGetItem(item.m_EquipmentData.name, "装备", 1, "英雄自备");
            }
            else if (type == ItemAddType.COMPOSEED)
            {
                Game.GAGetItem(item.m_EquipmentData.name, "装备", 1, "合成");
            }
            else if (type == ItemAddType.ACHIEVEREWARD)
            {
                Game.GAGetItem(item.m_EquipmentData.name, "装备", 1, "达成成就");
            }
            else if (type == ItemAddType.CDKREWARD)
            {
                Game.GAGetItem(item.m_EquipmentData.name, "装备", 1, "使用 兑换码");
            }
            else if (type == ItemAddType.GMADD)
            {
                Game.GAGetItem(item.m_EquipmentData.name, "装备", 1, "使用 GM 指令");
            }
            else if (type == ItemAddType.MARKETGAMBEL)
            {
                Game.GABuyItem(item.m_EquipmentData.name, "装备", 1, 0, "未知", string.Empty);
            }
            else if (type == ItemAddType.MARKETBUY)
            {
                Game.GABuyItem(item.m_EquipmentData.name, "装备", 1, 0, "未知", string.Empty);
            }
            else if (type == ItemAddType.STOREBUY)
            {
                Game.GABuyItem(item.m_EquipmentData.name, "装备", 1, 0, "未知", string.Empty);
            }
        }

        /// <summary>
        /// Replaces one equipment entry with a new object built from the packet, in whichever
        /// dictionary holds it. Worn pieces also get their owner's property changes applied and the
        /// resulting stat deltas shown. An unknown guid is logged and nothing changes.
        /// </summary>
        public void UpdateEquip(UpdateEquipItem reply)
        {
            Equipment item = new Equipment(reply.equipments);
            if (!m_Equipments.ContainsKey(item.guid))
            {
                if (!m_EquipedEquipments.ContainsKey(item.guid))
                {
                    Game.GameLogError("equipment " + item.guid + " not exist in player bag");
                    return;
                }
                // The owner comes from the new object's m_EquipedToActor, read from the packet.
                ActorData actor = Game.actors.FindActor(item.m_EquipedToActor);
                if (actor != null)
                {
                    // Indices 0, 1 and 2 hold attack, defence and cure, matching the labels in
                    // ShowPropertyChange(int,...). For example, attack 120 before and 135 after
                    // shows +15 in green.
                    int[] beforeFightValues = new int[3];
                    beforeFightValues[0] = actor.CalculateAttack();
                    beforeFightValues[1] = actor.CalculateDefence();
                    beforeFightValues[2] = actor.CalculateCure();
                    foreach (PropertyChange pc in reply.changes)
                    {
                        actor.SetProperty(pc.type, pc.value);
                    }
                    int[] afterFightValues = new int[3];
                    afterFightValues[0] = actor.CalculateAttack();
                    afterFightValues[1] = actor.CalculateDefence();
                    afterFightValues[2] = actor.CalculateCure();

                    for (int i = 0; i < afterFightValues.Length; i++)
                    {
                        ShowPropertyChange(i, beforeFightValues[i], afterFightValues[i]);
                    }
                    // The guid is known to be in m_EquipedEquipments at this point, so the indexer
                    // does not throw.
                    Equipment oldEquip = m_EquipedEquipments[reply.equipments.guid];
                    if (oldEquip != null)
                    {
                        // The build id from the old object is copied onto the new one before it
                        // replaces the old object.
                        item.m_BuildId = oldEquip.m_BuildId;
                    }
                    m_EquipedEquipments[reply.equipments.guid] = item;
                    actor.CalculateBuildProperty();

                    // A glyph is present when its id is at least 0 and its level above 0. Its
                    // cached level is changed only if GetAllOnEquipGlyphs has already put this
                    // guid into m_OnEquipGlyphs.
                    if (item.m_GlyphGemId >= 0 && item.m_GlyphGemLv > 0)
                    {
                        if (m_OnEquipGlyphs.ContainsKey(item.guid))
                        {
                            m_OnEquipGlyphs[item.guid].level = item.m_GlyphGemLv;
                        }
                    }
                }
            }
            else
            {
                // Bag pieces are replaced without stat deltas; build properties are recalculated
                // only if m_EquipedToActor resolves to an actor.
                m_Equipments[reply.equipments.guid] = item;
                ActorData actor = Game.actors.FindActor(item.m_EquipedToActor);
                if (actor != null)
                {
                    actor.CalculateBuildProperty();
                }
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "bag update equipment " + item.guid);
            // Raised for both branches with DUMMYADD and the packet's op_type.
            if (onBagEquipmentUpdate != null)
                onBagEquipmentUpdate(item, BAG_CHANGE_TYPE.EQUIP_UPDATE, ItemAddType.DUMMYADD, reply.op_type, 0);
        }

        /// <summary>
        /// Replaces a known item with a new object built from the packet. Unlike AddItem, there is
        /// no config check and add_count is not set, and an unknown guid is logged and ignored.
        /// </summary>
        public void UpdateCommonItem(Beltefen.Item item)
        {
            Item tmp = new Item(item);
            //is there already have a item with same guid?
            if (!m_Items.ContainsKey(tmp.guid))
            {
                Game.GameLogError("item " + tmp.guid + " not exist in player bag");
                return;
            }

            m_Items[tmp.guid] = tmp;
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "bag update item " + tmp.guid);
            if (onBagItemUpdate != null)
                onBagItemUpdate(tmp, ItemAddType.DUMMYADD);
        }


        /// <summary>
        /// Adds one piece to the worn dictionary during loading. A duplicate guid only logs a
        /// warning, and nothing is flagged new or sent to analytics.
        /// </summary>
        public void AddEquipedEquipment(Beltefen.EquipItem equip)
        {
            Equipment item = new Equipment(equip);
            //is there already have a equipment with same guid?
            if (m_EquipedEquipments.ContainsKey(item.guid))
            {
                Game.GameLogWarning("equiped equipment " + item.guid + " already exist in player bag");
                return;
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "bag add equiped equipment " + item.guid);
            m_EquipedEquipments.Add(item.guid, item);
            if (onBagEquipmentUpdate != null)
                onBagEquipmentUpdate(item, BAG_CHANGE_TYPE.ADD_EQUIPED, ItemAddType.DUMMYADD, ItemOpType.Default, 0);
        }

        /// <summary>
        /// Removes a guid from bag equipment and from bag items, checking each separately; the worn
        /// dictionary is not touched. Each event runs after removal, so its handler gets an object
        /// that is no longer stored.
        /// </summary>
        public void DelItem(UInt64 guid)
        {
            if (m_Equipments.ContainsKey(guid))
            {
                Equipment item = m_Equipments[guid];
                m_Equipments.Remove(guid);
                if (onBagEquipmentUpdate != null)
                    onBagEquipmentUpdate(item, BAG_CHANGE_TYPE.DEL, ItemAddType.DUMMYADD, ItemOpType.Default, 0);

                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "bag remove Equipitem " + guid);
                Game.player.CheckBetterEquipment(false);
            }

            if (m_Items.ContainsKey(guid))
            {
                Item item = m_Items[guid];
                m_Items.Remove(item.guid);
                if (onBagItemUpdate != null)
                    onBagItemUpdate(item, ItemAddType.DUMMYADD);

                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "bag remove item " + guid);
            }
        }

        /// <summary>
        /// Does nothing if the guid is not worn. A piece with build id -1 loses its actor link,
        /// while a piece in a build keeps it. Dictionary.Add throws if the guid is already in the
        /// bag.
        /// </summary>
        public void MoveEquipmentToBag(UInt64 guid)
        {
            if (m_EquipedEquipments.ContainsKey(guid))
            {
                Equipment equipment = m_EquipedEquipments[guid];
                m_EquipedEquipments.Remove(guid);
                if (equipment.m_BuildId == -1)
                {
                    equipment.m_EquipedToActor = UInt64.MaxValue;
                }
                m_Equipments.Add(guid, equipment);
            }
        }
        /// <summary>
        /// Does nothing if the guid is not in the bag; otherwise it records the actor and moves the
        /// entry. Add throws if the guid is already in the worn dictionary.
        /// </summary>
        public void MoveEquipmentToActor(UInt64 guid, UInt64 actor)
        {
            if (m_Equipments.ContainsKey(guid))
            {
                Equipment equipment = m_Equipments[guid];
                m_Equipments.Remove(guid);
                equipment.m_EquipedToActor = actor;
                m_EquipedEquipments.Add(guid, equipment);
            }
        }

        /// <summary>
        /// Walks a copy of the dictionary so that entries can be removed during the loop. It
        /// removes whole entries whose data.id matches, up to count of them, in enumeration order,
        /// without lowering any stack count. For example, count 2 with three matching stacks
        /// removes two. Because c is checked after the increment, a count of 0 still removes one
        /// entry. No event is raised, and the result is always true.
        /// </summary>
        public bool DelItemByCfgIndex(int cfgindex, int count)
        {
            uint c = 0;
            foreach (var item in new List<KeyValuePair<UInt64, Item>>(m_Items))
            {
                if (item.Value.data.id == cfgindex)
                {
                    m_Items.Remove(item.Key);
                    c++;
                    if (c >= count)
                        break;
                }
            }
            return true;
        }


        /// <summary>
        /// Returns null for an unknown guid.
        /// </summary>
        public Item GetItemByGuid(UInt64 guid)
        {
            if (!m_Items.ContainsKey(guid))
            {
                return null;
            }
            return m_Items[guid];
        }

        /// <summary>
        /// Looks in the bag first, then in worn equipment; null if in neither.
        /// </summary>
        public Equipment GetEquipmentAllByGuid(UInt64 guid)
        {
            if (m_Equipments.ContainsKey(guid))
            {
                return m_Equipments[guid];
            }
            else if (m_EquipedEquipments.ContainsKey(guid))
            {
                return m_EquipedEquipments[guid];
            }
            return null;
        }

        public Equipment GetEquipmentInBagByGuid(UInt64 guid)
        {
            if (m_Equipments.ContainsKey(guid))
            {
                return m_Equipments[guid];
            }
            return null;
        }

        public Equipment GetEquipmentEquipedByGuid(UInt64 guid)
        {
            if (m_EquipedEquipments.ContainsKey(guid))
            {
                return m_EquipedEquipments[guid];
            }
            return null;
        }

        /// <summary>
        /// Only returns glyphs cached by the last GetAllOnEquipGlyphs call.
        /// </summary>
        public Item GetGlyphOnEquiped(UInt64 guid)
        {
            if (m_OnEquipGlyphs.ContainsKey(guid))
            {
                return m_OnEquipGlyphs[guid];
            }
            return null;
        }

        /// <summary>
        /// Spawns the flying-crystal effect as an NGUI child of parent, at the world position of
        /// from. If an object tagged TitleBar exists, the flight target is its
        /// CrystalTitleShadow/CrystalIcon child.
        /// </summary>
        public void CreateFlyCrystal(GameObject from, GameObject parent)
        {
            if (m_CrystalPrefab == null)
            {
                m_CrystalPrefab = Resources.Load("FlyCrystal") as GameObject;
            }
            if (m_CrystalPrefab != null)
            {
                GameObject go = NGUITools.AddChild(parent, m_CrystalPrefab);
                if (go != null)
                {
                    go.transform.position = from.transform.position;
                    FlyCrystal fly = go.GetComponent<FlyCrystal>();
                    if (fly != null)
                    {
                        GameObject title = GameObject.FindGameObjectWithTag("TitleBar");
                        if (title != null)
                        {
                            GameObject target = title.transform.Find("CrystalTitleShadow/CrystalIcon").gameObject;
                            fly.SetTarget(target.transform.position); // target
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as CreateFlyCrystal but with its own prefab and the GoldTitleShadow/GoldIcon
        /// target; the spawned object also uses the FlyCrystal component.
        /// </summary>
        public void CreateFlyCoin(GameObject from, GameObject parent)
        {
            if (m_CoinPrefab == null)
            {
                m_CoinPrefab = Resources.Load("FlyCoin") as GameObject;
            }
            if (m_CoinPrefab != null)
            {
                GameObject go = NGUITools.AddChild(parent, m_CoinPrefab);
                if (go != null)
                {
                    go.transform.position = from.transform.position;
                    FlyCrystal fly = go.GetComponent<FlyCrystal>();
                    if (fly != null)
                    {
                        GameObject title = GameObject.FindGameObjectWithTag("TitleBar");
                        if (title != null)
                        {
                            GameObject target = title.transform.Find("GoldTitleShadow/GoldIcon").gameObject;
                            fly.SetTarget(target.transform.position); // target
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when wearing the piece would raise attack plus defence for the actor; the
        /// cure delta is ignored. For example, +10 attack and -4 defence give 6, so true. A null
        /// actor, or a profession other than the actor's and other than InvalidProfession, gives
        /// false.
        /// </summary>
        public bool IsBetterEquipment(ActorData actor, Equipment equipment)
        {
            if (actor != null)
            {
                if (equipment.m_EquipmentData.profession != actor.profession && equipment.m_EquipmentData.profession != Class.InvalidProfession)
                {
                    return false;
                }
                int deltaAttack, deltaDefence, deltaCure;
                // Rings are tried in the left slot, then the right; either one raising the sum is
                // enough.
                if (equipment.m_EquipmentData.equipmentType == EquipmentType.EQUIPMENT_TYPE_RING)
                {
                    actor.FightValueChangedAfterEquipThisEquipment(EquipmentSlot.EQUIPMENT_LEFT_RING, equipment, out deltaAttack, out deltaDefence, out deltaCure);
                    if (deltaAttack + deltaDefence > 0)
                    {
                        return true;
                    }
                    actor.FightValueChangedAfterEquipThisEquipment(EquipmentSlot.EQUIPMENT_RIGHT_RING, equipment, out deltaAttack, out deltaDefence, out deltaCure);
                    if (deltaAttack + deltaDefence > 0)
                    {
                        return true;
                    }
                }
                else
                {
                    // Other types are tested in the single slot that the equipment manager gives
                    // for the type and the actor.
                    actor.FightValueChangedAfterEquipThisEquipment(Game.equipmentmgr.GetEquipmentSlotByType(equipment.m_EquipmentData.equipmentType, actor.guid), equipment, out deltaAttack, out deltaDefence, out deltaCure);
                    if (deltaAttack + deltaDefence > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns "equipment" for either equipment dictionary, the item's data.type for items, and
        /// "none" otherwise; OnShowItemTips switches on this result.
        /// </summary>
        public string GetType(ulong guid)
        {
            if (m_Equipments.ContainsKey(guid) || m_EquipedEquipments.ContainsKey(guid))
                return "equipment";
            if (m_Items.ContainsKey(guid))
                return m_Items[guid].data.type;

            return "none";
        }

        /// <summary>
        /// Sets the build and owner on the entry wherever it lives; it does not move the entry
        /// between dictionaries.
        /// </summary>
        public void SetEquipmentBuildId(UInt64 guid, int build, UInt64 actorGuid)
        {
            Equipment equip = GetEquipmentAllByGuid(guid);
            if (equip != null)
            {
                equip.m_BuildId = build;
                equip.m_EquipedToActor = actorGuid;
            }
        }

        void OnEquipOpenSlot(Connection conn, EquipOpenSlot reply)
        {
        }

        void OnEquipSlotReply(Connection conn, EquipSlotReply reply)
        {
        }

        void OnUpdateEquipItem(Connection conn, UpdateEquipItem reply)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================UpdateEquipItem");
            UpdateEquip(reply);
        }

        void OnUpdateCommonItem(Connection conn, UpdateCommonItem reply)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================OnUpdateCommonItem");
            UpdateCommonItem(reply.item);
        }

        void OnDelCommonItem(Connection conn, DelCommonItem ComItem)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================OnDelCommonItem");
            DelItem(ComItem.guid);
        }
        /// <summary>
        /// Every item in the packet shares the packet's Type and source_guid.
        /// </summary>
        void OnAddCommonItem(Connection conn, AddCommonItem ComItem)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================OnAddCommonItem");
            foreach (Beltefen.Item data in ComItem.items)
            {
                AddItem(data, ComItem.Type, ComItem.source_guid);
            }
        }

        void OnAddEquipItem(Connection conn, AddEquipItem EquipItem)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================OnAddEquipItem");
            AddEquip(EquipItem.equipments, EquipItem.Type, EquipItem.source_guid);
        }

        /// <summary>
        /// Fills worn equipment during the bag load.
        /// </summary>
        void OnBlockEquip(Connection conn, BlockEquip bag)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================OnBlockEquip");
            foreach (EquipItem data in bag.equiped_equipments)
            {
                AddEquipedEquipment(data);
            }
        }

        /// <summary>
        /// Bag equipment from the load uses LOADADD, so it is not flagged new and sends no
        /// analytics.
        /// </summary>
        void OnBagEquip(Connection conn, BagEquip bag)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================OnBagEquip");
            foreach (EquipItem data in bag.equipments)
            {
                AddEquip(data, ItemAddType.LOADADD, UInt64.MaxValue);
            }
        }
        void OnBagItem(Connection conn, BagItem bag)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================OnBagItem");
            foreach (Beltefen.Item data in bag.items)
            {
                AddItem(data, ItemAddType.LOADADD, UInt64.MaxValue);
            }
        }
        /// <summary>
        /// Bag loading is framed by two Bag packets. The one with is_begin clears everything; item
        /// and equipment packets then fill the dictionaries; the closing one sets the six capacity
        /// fields and raises OnDataLoaded.
        /// </summary>
        void OnBagData(Connection conn, Beltefen.Bag bag)
        {
            if (bag.is_begin)
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================OnBagData begin");
                ClearBag();
            }
            else
            {
                m_CurMaxEquipCount = bag.cur_max_equip_count;
                m_CurMaxItemCount = bag.cur_max_item_count;
                m_CurMaxGlyphCount = bag.cur_max_glyph_count;
                m_MaxEquipExtendCount = bag.max_extend_equip_count;
                m_MaxItemExtendCount = bag.max_extend_item_count;
                m_MaxGlyphExtendCount = bag.max_extend_glyph_count;
                if (OnDataLoaded != null)
                {
                    OnDataLoaded();
                }
                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================OnBagData end");
            }
        }

        /// <summary>
        /// Applies a confirmed equip. If the slot already holds this guid, it returns. Otherwise
        /// the new piece moves to the worn dictionary and the previous piece, if any, returns to
        /// the bag; UInt64.MaxValue means an empty slot. It then updates the slot, raises
        /// EQUIP_REPLY, shows stat deltas, recalculates build properties, raises
        /// OnEquipEquiped(true, ...), reruns the better-equipment check and plays the equipment's
        /// sound.
        /// </summary>
        void onEqiupReply(Connection conn, EquipReply reply)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "equip to " + reply.actor_guid + " succeed");
            ActorData actor = Game.actors.FindActor(reply.actor_guid);

            ulong oldEquip = actor.GetEquipmentOnSlot(reply.equipment_slot);
            if (oldEquip == reply.equipment_guid)
            {
                return;
            }
            MoveEquipmentToActor(reply.equipment_guid, reply.actor_guid);
            if (oldEquip != UInt64.MaxValue)
            {
                MoveEquipmentToBag(oldEquip);
            }
            actor.SetEquipmentOnSlot(reply.equipment_slot, reply.equipment_guid);

            Equipment eqp = null;
            // The indexer relies on MoveEquipmentToActor having just put the guid into
            // m_EquipedEquipments; a missing key throws KeyNotFoundException.
            eqp = m_EquipedEquipments[reply.equipment_guid];
            if (onBagEquipmentUpdate != null)
                onBagEquipmentUpdate(eqp, BAG_CHANGE_TYPE.EQUIP_REPLY, ItemAddType.DUMMYADD, ItemOpType.Default, 0);
            if (m_Manager == null)
            {
                m_Manager = Global.GetMainUi();
            }
            // A blank message goes through the downward notice channel before the stat lines.
            m_Manager.SendNotifyMessageDown("  ", Color.white, 0.1f);


            int[] beforeFightValues = new int[3];
            beforeFightValues[0] = actor.CalculateAttack();
            beforeFightValues[1] = actor.CalculateDefence();
            beforeFightValues[2] = actor.CalculateCure();
            // Stats are read before and after the server's property changes are applied, so the
            // deltas shown are the effect of this equip.
            foreach (PropertyChange pc in reply.changes)
            {
                actor.SetProperty(pc.type, pc.value);
            }
            int[] afterFightValues = new int[3];
            afterFightValues[0] = actor.CalculateAttack();
            afterFightValues[1] = actor.CalculateDefence();
            afterFightValues[2] = actor.CalculateCure();

            for (int i = 0; i < afterFightValues.Length; i++)
            {
                ShowPropertyChange(i, beforeFightValues[i], afterFightValues[i]);
            }
            actor.CalculateBuildProperty();
            if (OnEquipEquiped != null)
            {
                OnEquipEquiped(true, eqp.config_index, reply.actor_guid);
            }

            Game.player.CheckBetterEquipment(false);
            Game.equipmentmgr.PlaySoundForEquipment(eqp.m_EquipmentData);
        }

        /// <summary>
        /// Shows one property delta, labelled by the attribute manager. Nothing is shown while any
        /// notify panel is open, and a zero delta is logged as an error. A positive delta is green
        /// with +, and a negative one is red with the sign from ToString.
        /// </summary>
        private void ShowPropertyChange(PropertyType type, int oldValue, int newValue)
        {
            if (Global.GetUiManager().HasAnyNotifyOpened())
            {
                return;
            }
            int diff = newValue - oldValue;
            if (diff == 0)
            {
                Game.GameLogError("property " + type + "change 0!");
                return;
            }
            Color c = Color.red;
            string so = string.Empty;
            if (diff > 0)
            {
                c = Color.green;
                so = Game.attributemng.GetAttributeCName((int)type) + "：+" + diff.ToString();
            }
            else
            {
                c = Color.red;
                so = Game.attributemng.GetAttributeCName((int)type) + "：" + diff.ToString();
            }

            if (m_Manager == null)
            {
                m_Manager = Global.GetMainUi();
            }
            m_Manager.SendNotifyMessageDown(so, c, 0.1f);
        }

        /// <summary>
        /// Same display for the three fight values: 0, 1 and 2 pick fixed labels and any other
        /// index returns. A zero delta is silent. For example, old 50 and new 42 shows the defence
        /// label followed by -8 in red.
        /// </summary>
        private void ShowPropertyChange(int type, int oldValue, int newValue)
        {
            if (Global.GetUiManager().HasAnyNotifyOpened())
            {
                return;
            }

            int diff = newValue - oldValue;
            if (diff == 0)
            {
                return;
            }
            string s = string.Empty;
            switch (type)
            {
                case 0:
                    s = "攻击";
                    break;
                case 1:
                    s = "坚韧";
                    break;
                case 2:
                    s = "治疗";
                    break;
                default:
                    return;
            }
            Color c = Color.red;
            string so = string.Empty;
            if (diff > 0)
            {
                c = Color.green;
                so = s + "：+" + diff.ToString();
            }
            else
            {
                c = Color.red;
                so = s + "：" + diff.ToString();
            }

            if (m_Manager == null)
            {
                m_Manager = Global.GetMainUi();
            }
            m_Manager.SendNotifyMessageDown(so, c, 0.1f);
        }

        /// <summary>
        /// Applies a confirmed unequip: it moves the piece in the slot back to the bag, empties the
        /// slot with UInt64.MaxValue, raises UNEQUIP_REPLY, shows stat deltas, recalculates build
        /// properties, raises OnEquipEquiped(false, ...), reruns the better-equipment check and
        /// plays the sound.
        /// </summary>
        void onUnequipReply(Connection conn, UnequipReply reply)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "unequip from " + reply.actor_guid + " by equip pos " + reply.equipment_slot + " succeed");

            ActorData actor = Game.actors.FindActor(reply.actor_guid);
            ulong curEquipments = actor.GetEquipmentOnSlot(reply.equipment_slot);
            MoveEquipmentToBag(curEquipments);
            actor.SetEquipmentOnSlot(reply.equipment_slot, UInt64.MaxValue);

            // The lookup relies on MoveEquipmentToBag having just moved the guid into
            // m_Equipments.
            Equipment eqp = m_Equipments[curEquipments];
            if (onBagEquipmentUpdate != null)
                onBagEquipmentUpdate(eqp, BAG_CHANGE_TYPE.UNEQUIP_REPLY, ItemAddType.DUMMYADD, ItemOpType.Default, 0);
            if (m_Manager == null)
            {
                m_Manager = Global.GetMainUi();
            }
            m_Manager.SendNotifyMessageDown("  ", Color.white, 0.1f);

            int[] beforeFightValues = new int[3];
            beforeFightValues[0] = actor.CalculateAttack();
            beforeFightValues[1] = actor.CalculateDefence();
            beforeFightValues[2] = actor.CalculateCure();
            foreach (PropertyChange pc in reply.changes)
            {
                actor.SetProperty(pc.type, pc.value);
            }
            int[] afterFightValues = new int[3];
            afterFightValues[0] = actor.CalculateAttack();
            afterFightValues[1] = actor.CalculateDefence();
            afterFightValues[2] = actor.CalculateCure();

            for (int i = 0; i < afterFightValues.Length; i++)
            {
                ShowPropertyChange(i, beforeFightValues[i], afterFightValues[i]);
            }
            actor.CalculateBuildProperty();
            if (OnEquipEquiped != null)
            {
                OnEquipEquiped(false, eqp.config_index, reply.actor_guid);
            }

            Game.player.CheckBetterEquipment(false);            
            Game.equipmentmgr.PlaySoundForEquipment(eqp.m_EquipmentData);
        }

        /// <summary>
        /// Only sends a request; the dictionaries and slots change when the reply arrives. A
        /// buildId of -1 or the actor's active build number sends a plain equip request; any other
        /// build id sends a build-specific request carrying it. Nothing is sent for an unknown
        /// actor.
        /// </summary>
        public void Equip(ulong ActorGuid, ulong itemGuid, EquipmentSlot slot, int buildId)
        {
            ActorData actor = Game.actors.FindActor(ActorGuid);
            if (actor != null)
            {
                if (buildId == -1 || buildId == actor.m_ActiveEquipBuildNum)
                {
                    EquipRequest reply = new EquipRequest();
                    reply.actor_guid = ActorGuid;
                    reply.equipment_guid = itemGuid;
                    reply.equipment_slot = slot;
                    Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "equip msg send guid " + itemGuid);
                    Game.network.Send(reply);
                }
                else
                {
                    EquipBuildEquipRequest reply1 = new EquipBuildEquipRequest();
                    reply1.actor_guid = ActorGuid;
                    reply1.equipment_guid = itemGuid;
                    reply1.equipment_slot = slot;
                    reply1.equipment_build_id = buildId;
                    Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "equipbuild equip msg send guid " + itemGuid);
                    Game.network.Send(reply1);
                }
            }
        }

        /// <summary>
        /// Sends a plain unequip only when buildId equals the actor's active build number, and
        /// otherwise a build-specific request with that id. Nothing is sent for an unknown actor,
        /// and local state waits for the reply.
        /// </summary>
        public void Unequip(ulong ActorGuid, EquipmentSlot part, int buildId)
        {
            ActorData actor = Game.actors.FindActor(ActorGuid);
            if (actor != null)
            {
                if (buildId == actor.m_ActiveEquipBuildNum)
                {
                    UnequipRequest reply = new UnequipRequest();
                    reply.actor_guid = ActorGuid;
                    reply.equipment_slot = part;
                    Game.network.Send(reply);
                }
                else
                {
                    EquipBuildUnequipRequest reply1 = new EquipBuildUnequipRequest();
                    reply1.actor_guid = ActorGuid;
                    reply1.equipment_slot = part;
                    reply1.equipment_build_id = buildId;
                    Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "equipbuild unequip msg send slot " + part);
                    Game.network.Send(reply1);
                }
            }
        }

        /// <summary>
        /// Pooled equipment notices are only sent while this is called each frame.
        /// </summary>
        public void Update()
        {
            m_NotifyTimer.Update(Time.deltaTime);
        }

        public void OnNotifyNext(GameObject me)
        {
            m_NextNotify = true;
        }
        /// <summary>
        /// Every call in this class passes 0 as param.
        /// </summary>
        public delegate void BagEquipmentUpdateHandler(Equipment equipment, BAG_CHANGE_TYPE type, ItemAddType addType, ItemOpType optType, int param);

        public delegate void BagItemUpdateHandler(Item item, ItemAddType type);

        public delegate void BagDataUpdateHandler();

        public delegate void DataLoadedHandler();

        public delegate void EquipedNotify(bool isEquip, int equipConfigId, UInt64 actorGuid);
        /// <summary>
        /// BCT_ADD and UPDATE share ADD's value and BCT_UPDATE shares EQUIP_UPDATE's, so a handler
        /// cannot tell them apart and one switch cannot list both names of a pair.
        /// </summary>
        public enum BAG_CHANGE_TYPE
        {
            ADD,
            ADD_EQUIPED,
            EQUIP_REPLY,
            UNEQUIP_REPLY,
            EQUIP_UPDATE,
            DEL,
            BCT_ADD = ADD,
            BCT_UPDATE = EQUIP_UPDATE,
            UPDATE = ADD,
        }
        /// <summary>
        /// onBagDataUpdate is raised by OnBagExtendData; Reset clears the other four events.
        /// </summary>
        public event BagDataUpdateHandler onBagDataUpdate;
        public event BagItemUpdateHandler onBagItemUpdate;
        public event BagEquipmentUpdateHandler onBagEquipmentUpdate;
        public event DataLoadedHandler OnDataLoaded;
        public event EquipedNotify OnEquipEquiped;
        #region bag helper
        /// <summary>
        /// Filters bag items by data.type "potion". Entries with no config data are logged and
        /// skipped.
        /// </summary>
        public List<Item> GetAllPotion()
        {
            List<Item> ret = new List<Item>();
            foreach (var item in m_Items)
            {
                if (item.Value.data == null)
                {
                    Game.GameLogError("null data for " + item.Key);
                    continue;
                }
                //有些特殊物品没有数据，忽略
                if (item.Value.data != null && item.Value.data.type == "potion")
                {
                    ret.Add(item.Value);
                }
            }
            return ret;
        }

        public List<Item> GetAllSkillBook()
        {
            List<Item> ret = new List<Item>();
            foreach (var item in m_Items)
            {
                if (item.Value.data == null)
                {
                    Game.GameLogError("null data for " + item.Key);
                    continue;
                }
                //有些特殊物品没有数据，忽略
                if (item.Value.data != null && item.Value.data.type == "skill_book")
                {
                    ret.Add(item.Value);
                }
            }
            return ret;
        }

        public List<Item> GetAllBox()
        {
            List<Item> ret = new List<Item>();
            foreach (var item in m_Items)
            {
                if (item.Value.data == null)
                {
                    Game.GameLogError("null data for " + item.Key);
                    continue;
                }
                //有些特殊物品没有数据，忽略
                if (item.Value.data != null && item.Value.data.type == "box")
                {
                    ret.Add(item.Value);
                }
            }
            return ret;
        }

        public List<Item> GetAllGlyphGem()
        {
            List<Item> ret = new List<Item>();
            foreach (var item in m_Items)
            {
                if (item.Value.data == null)
                {
                    Game.GameLogError("null data for " + item.Key);
                    continue;
                }
                //有些特殊物品没有数据，忽略
                if (item.Value.data != null && item.Value.data.type == "glyph_gem")
                {
                    ret.Add(item.Value);
                }
            }
            return ret;
        }

        /// <summary>
        /// Same as GetAllPotion, further narrowed to potions whose itemClass equals type.
        /// </summary>
        public List<Item> GetPotionByType(int type)
        {
            List<Item> ret = new List<Item>();
            foreach (var pair in m_Items)
            {
                if (pair.Value.data == null)
                {
                    Game.GameLogError("null data for " + pair.Key);
                    continue;
                }
                //有些特殊物品没有数据，忽略
                if (pair.Value.data != null && pair.Value.data.type == "potion")
                {
                    if (pair.Value.data.itemClass == type) ret.Add(pair.Value);
                }
            }
            return ret;
        }

        //获取所有符文
        public List<Item> GetAllGem()
        {
            List<Item> ret = new List<Item>();
            foreach (var pair in m_Items)
            {
                if (pair.Value.data.type == "gem")
                {
                    ret.Add(pair.Value);
                }
            }
            return ret;
        }

        //获取所有符印
        public List<Item> GetAllRune()
        {
            List<Item> ret = new List<Item>();
            foreach (var pair in m_Items)
            {
                if (pair.Value.data.type == "rune")
                {
                    ret.Add(pair.Value);
                }
            }
            return ret;
        }

        /// <summary>
        /// These two filters match data.type "soul" and "soul_part" in the same way.
        /// </summary>
        public List<Item> GetAllSoul()
        {
            List<Item> ret = new List<Item>();
            foreach (var pair in m_Items)
            {
                if (pair.Value.data.type == "soul")
                {
                    ret.Add(pair.Value);
                }
            }
            return ret;
        }

        public List<Item> GetAllSoulPart()
        {
            List<Item> ret = new List<Item>();
            foreach (var pair in m_Items)
            {
                if (pair.Value.data.type == "soul_part")
                {
                    ret.Add(pair.Value);
                }
            }
            return ret;
        }

        //获取某种物品数量
        public int GetItemCount(int id)
        {
            int c = 0;
            foreach (var pair in m_Items)
            {
                if (pair.Value.data.id == id)
                {
                    c += (int)pair.Value.count;
                }
            }
            return c;
        }

        //获取所有的材料
        public List<Item> GetAllMaterial()
        {
            List<Item> ret = new List<Item>();
            int count = 0;
            foreach (var pair in m_Items)
            {
                if (pair.Value.data.type == "material")
                {
                    ret.Add(pair.Value);
                }
                count++;
            }
            return ret;
        }

        //获取所有物体，除符文
        public List<Item> GetAllItem()
        {
            List<Item> ret = new List<Item>();
            foreach (var pair in m_Items)
            {
                if (pair.Value.data.type == "glyph_gem")
                {
                    continue;
                }
                ret.Add(pair.Value);
            }
            return ret;
        }

        //获取所有装备栏符文
        public List<Item> GetAllOnEquipGlyphs()
        {
            m_OnEquipGlyphs.Clear();
            List<Item> ret = new List<Item>();
            foreach (var pair in m_Equipments)
            {
                if (pair.Value.m_GlyphGemId >= 0 && pair.Value.m_GlyphGemLv > 0)
                {
                    Item i = new Item(pair.Key, 1, pair.Value.m_GlyphGemLv, pair.Value.m_GlyphGemId);
                    ret.Add(i);
                    m_OnEquipGlyphs.Add(i.guid, i);
                }
            }
            foreach (var pair in m_EquipedEquipments)
            {
                if (pair.Value.m_GlyphGemId >= 0 && pair.Value.m_GlyphGemLv > 0)
                {
                    Item i = new Item(pair.Key, 1, pair.Value.m_GlyphGemLv, pair.Value.m_GlyphGemId);
                    ret.Add(i);
                    m_OnEquipGlyphs.Add(i.guid, i);
                }
            }
            return ret;
        }

        //背包装备
        public List<Equipment> GetAllEquipmentInBag()
        {
            List<Equipment> ret = new List<Equipment>();
            foreach (var pair in m_Equipments)
            {
                ret.Add(pair.Value);
            }
            return ret;
        }

        public List<Equipment> GetAllEquipmentOnBody()
        {
            List<Equipment> ret = new List<Equipment>();
            foreach (var pair in m_EquipedEquipments)
            {
                ret.Add(pair.Value);
            }
            return ret;
        }

        public List<Equipment> GetAllEquipmentInBagAndOnBody()
        {
            List<Equipment> ret = new List<Equipment>();
            foreach (var pair in m_Equipments)
            {
                ret.Add(pair.Value);
            }
            foreach (var pair in m_EquipedEquipments)
            {
                ret.Add(pair.Value);
            }

            return ret;
        }

        /// <summary>
        /// Returns the highest enhance level over bag and worn equipment, or 0 when there is none.
        /// </summary>
        public int GetMaxEnhancedLevel()
        {
            int maxL = 0;
            foreach (var pair in m_Equipments)
            {
                if (pair.Value.m_EnhanceLevel > maxL)
                {
                    maxL = pair.Value.m_EnhanceLevel;
                }
            }
            foreach (var pair in m_EquipedEquipments)
            {
                if (pair.Value.m_EnhanceLevel > maxL)
                {
                    maxL = pair.Value.m_EnhanceLevel;
                }
            }
            return maxL;
        }

        /// <summary>
        /// Counts pieces of the given type in the bag and on actors together.
        /// </summary>
        public int GetEquipmentCountByTyoe(EquipmentType type)
        {
            int count = 0;
            foreach (var pair in m_Equipments)
            {
                if (pair.Value.m_EquipmentData.equipmentType == type)
                {
                    count++;
                }
            }
            foreach (var pair in m_EquipedEquipments)
            {
                if (pair.Value.m_EquipmentData.equipmentType == type)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// used for bag tips
        /// CfgID can be the id
        /// return the total count for the item
        /// </summary>
        public int GetItemCountByID(int CfgID)
        {
            int c = 0;
            foreach (var pair in m_Items)
            {
                if (pair.Value.config_index == CfgID)
                {
                    c += (int)pair.Value.count;
                }
            }
            return c;
        }

        /// <summary>
        /// Returns the guid of the first item with this config index in dictionary enumeration
        /// order, or UInt64.MaxValue if there is none.
        /// </summary>
        public UInt64 GetItemGuidByID(int CfgID)
        {
            foreach (var pair in m_Items)
            {
                if (pair.Value.config_index == CfgID)
                {
                    return pair.Key;
                }
            }
            return UInt64.MaxValue;
        }

        /// <summary>
        /// Opens the tips panel that fits the guid's kind. Unidentified equipment gets the simple
        /// tips, and identified equipment gets the full tips plus the operation panel when op is
        /// set. Listed item types share the item tips, and souls have their own. Anything else,
        /// including "none" and unlisted types, has its guid read as an int: 666 and 777 open token
        /// tips with count, and other ids open nothing.
        /// </summary>
        public void OnShowItemTips(UInt64 guid, bool op = false, int count = -1, UI_NAME sourceUI = UI_NAME.UI_NAME_MAX)
        {
            UiManager ui = Global.GetUiManager();
            string type = GetType(guid);
            switch (type)
            {
                case "equipment":
                    {
                        Equipment equipemnt = GetEquipmentAllByGuid(guid);

                        if (equipemnt.identified == 0)
                        {
                            EquipSimpleTips equipTips = ui.OpenPanel(UI_NAME.EQUIP_SIMPLE_TIPS, false).GetComponent<EquipSimpleTips>();
                            equipTips.ShowTips(equipemnt.m_EquipmentData, guid, false, true);
                        }
                        else
                        {
                            EquipmentTips equipTips = ui.OpenPanel(UI_NAME.EQUIPMENT_TIPS, false).GetComponent<EquipmentTips>();
                            equipTips.ShowTips(equipemnt, op, true, false, false, sourceUI);
                            if (op)
                            {
                                equipTips.ShowOperation(equipemnt);
                            }
                        }
                    }
                    break;
                case "potion":
                case "material":
                case "skill_book":
                case "box":
                case "gem":
                case "glyph_gem":
                case "token":
                    {
                        Item item = GetItemByGuid(guid);
                        ItemTips itemTips = ui.OpenPanel(UI_NAME.ITEM_TIPS, false).GetComponent<ItemTips>();
                        itemTips.ShowTips(item.data, guid, item.level, op);
                    }
                    break;
                case "soul":
                    {
                        Item item = GetItemByGuid(guid);
                        SoulTips soulTips = ui.OpenPanel(UI_NAME.SOUL_TIPS, false).GetComponent<SoulTips>();
                        soulTips.ShowTips(item.data, item.guid, op);
                    }
                    break;
                default:
                    switch ((int)guid)
                    {
                        case 888:
                            break;
                        case 666://show good tips
                            OnShowTokenTips("gold", count, op);
                            break;
                        case 777://show crytal tips
                            OnShowTokenTips("crystal", count, op);
                            break;
                        case 444:
                            break;
                        case 555:
                            break;
                        case 999:
                            break;
                        default:
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// Opens tips for a config id that has no bag instance. Item data is tried first and shown
        /// with guid UInt64.MaxValue and level -1. Equipment data comes next and is shown through a
        /// temporary Equipment built from the id. Otherwise 666 and 777 open token tips, and op and
        /// count are used only by souls and tokens.
        /// </summary>
        public void OnShowItemTips(int cfgid, bool op = false, int count = -1)
        {
            UiManager ui = Global.GetUiManager();
            ItemData tempData = Game.itemmgr.GetItemData(cfgid);
            if (tempData != null)
            {
                switch (tempData.type)
                {
                    case "potion":
                    case "material":
                    case "skill_book":
                    case "box":
                    case "gem":
                    case "glyph_gem":
                    case "token":
                        {
                            ItemTips itemTips = ui.OpenPanel(UI_NAME.ITEM_TIPS, false).GetComponent<ItemTips>();
                            itemTips.ShowTips(tempData, UInt64.MaxValue, -1, false);
                        }
                        break;
                    case "soul":
                        {
                            SoulTips soulTips = ui.OpenPanel(UI_NAME.SOUL_TIPS, false).GetComponent<SoulTips>();
                            soulTips.ShowTips(tempData, UInt64.MaxValue, op);
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                EquipmentData equipData = Game.equipmentmgr.GetEquipmentData(cfgid);
                if (equipData != null)
                {
                    Equipment equipItem = new Equipment(cfgid);
                    EquipmentTips equipTips = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_TIPS, false).GetComponent<EquipmentTips>();
                    equipTips.ShowTips(equipItem, false, false, false, false, UI_NAME.UI_NAME_MAX);
                }
                else
                {
                    switch (cfgid)
                    {
                        case 888:
                            break;
                        case 666://show good tips
                            OnShowTokenTips("gold", count, op);
                            break;
                        case 777://show crytal tips
                            OnShowTokenTips("crystal", count, op);
                            break;
                        case 444:
                            break;
                        case 555:
                            break;
                        case 999:
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Only the four listed names open the token tips panel; any other name is ignored.
        /// </summary>
        public void OnShowTokenTips(string uiName, int tokenNum, bool ShowOpPanel = false)
        {
            UiManager ui = Global.GetUiManager();
            if (uiName == "gold" || uiName == "crystal" || uiName == "honor" || uiName == "brave")
            {
                TokenTips tips = ui.OpenPanel(UI_NAME.TOKENREWARD_TIPS, false).GetComponent<TokenTips>();
                tips.ShowTips(uiName, tokenNum, ShowOpPanel);
            }
        }

        /// <summary>
        /// Nothing opens when the reward data or the UI manager is null.
        /// </summary>
        public void OnShowMonthSignRewardTips_Normal(SignRewardData signRewardData)
		{
			UiManager ui = Global.GetUiManager();
			if(signRewardData != null && ui != null)
			{
				SignRewardTips_Normal tips = ui.OpenPanel(UI_NAME.SIGNREWARDTIPS_NORMAL, false).GetComponent<SignRewardTips_Normal>();
                tips.Show(signRewardData);
			}
		}
        public void OnShowMonthSignRewardTips_Resign(SignRewardData signRewardData)
        {
            UiManager ui = Global.GetUiManager();
            if (signRewardData != null && ui != null)
            {
                SignRewardTips_Resign tips = ui.OpenPanel(UI_NAME.SIGNREWARDTIPS_RESIGN, false).GetComponent<SignRewardTips_Resign>();
                tips.Show(signRewardData);
            }
        }

        /// <summary>
        /// Same as the normal overload but passes bResign on to the panel.
        /// </summary>
        public void OnShowMonthSignRewardTips_Normal(SignRewardData signRewardData, bool bResign)
        {
            UiManager ui = Global.GetUiManager();
            if (signRewardData != null && ui != null)
            {
                SignRewardTips_Normal tips = ui.OpenPanel(UI_NAME.SIGNREWARDTIPS_NORMAL, false).GetComponent<SignRewardTips_Normal>();
                tips.Show(signRewardData, bResign);
            }
        }
        #endregion
    }
}
