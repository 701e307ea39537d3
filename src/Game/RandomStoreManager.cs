/*
 * Mirrors the server's random store stalls on the client. The server pushes a RandomStore packet
 * per market type; OnUpdate replaces every item and equipment entry of that type, records its
 * refresh data and raises onMarketRefresh, while AddItem and AddEquip raise onMarketUpdate per
 * entry. A successful operation reply removes one entry through DelItem, which for the gamble
 * equipment market also rechecks whether a high-quality piece remains. Items and equipment live in
 * separate dictionaries keyed by guid, read through the getters.
 */
using UnityEngine;
using Beltefen;
using System.Collections.Generic;
using dorvaVik.Network;

namespace Game
{
    /// <summary>
    /// A store item together with the rule value sent alongside it in the packet and the market it
    /// belongs to.
    /// </summary>
    public class ItemInMarket
    {
        public Item m_Item;
        public int m_Rule;
        public MarketType market_type;
    };


    public class EquipmentInMarket
    {
        public Equipment m_Equipment;
        public int m_Rule;
        public MarketType market_type;
    };


    public class RandomStoreManager : IManager
    {
        public delegate void MarketUpdateHandler(MarketType type);
        /// <summary>
        /// isLucky is true when the gamble equipment market holds a piece whose quality is above
        /// QUALITY_MAGICAL.
        /// </summary>
        public delegate void MarketRefreshHandler(MarketType type, bool isLucky = false);
        public event MarketUpdateHandler onMarketUpdate;
        public event MarketRefreshHandler onMarketRefresh;

        Dictionary<ulong, ItemInMarket> m_Items = new Dictionary<ulong, ItemInMarket>();
        Dictionary<ulong, EquipmentInMarket> m_Equipments = new Dictionary<ulong, EquipmentInMarket>();

        /// <summary>
        /// Per-market refresh state, indexed by the market type's integer value; OnUpdate only
        /// accepts values 0 to 8.
        /// </summary>
        public int[] m_RefreshTime = new int[9];
        public ulong[] m_StartTime = new ulong[9];
        public int[] m_RefreshCount = new int[9];

        public Timer m_NotifyTimer = new Timer(3f);

        public void PostInit()
        {
        }
        public void Reset()
        {
            // Only update subscribers are dropped; onMarketRefresh handlers and the stored stock
            // remain.
            onMarketUpdate = null;
        }
        public void Init()
        {
            RegisterPacket(Game.realNetwork);
        }

        public void RegisterPacket(INetwork network)
        {
            network.Register<RandomStore>(OnUpdate);
            network.Register<RandomStoreOpResult>(OnStoreOpResult);
        }

        void OnStoreOpResult(dorvaVik.Network.Connection conn, RandomStoreOpResult reply)
        {
            Result result = (Result)(int)reply.result;
            // Any non-OK result leaves the store unchanged.
            if (result == Result.S_OK)
            {
                DelItem(reply.guid);
            }
        }

        public void DelItem(ulong guid)
        {
            // UInt64.MaxValue is treated as no entry and ignored without the missing-guid log.
            if (guid == System.UInt64.MaxValue)
            {
                return;
            }

            // Items are checked before equipment, and a guid is removed from at most one of them.
            if (m_Items.ContainsKey(guid))
            {
                MarketType type = m_Items[guid].market_type;
                m_Items.Remove(guid);
                if (onMarketUpdate != null) onMarketUpdate(type);
            }
            else if (m_Equipments.ContainsKey(guid))
            {
                MarketType type = m_Equipments[guid].market_type;
                m_Equipments.Remove(guid);
                if (onMarketUpdate != null) onMarketUpdate(type);
                if (type == MarketType.e_gambel_equip_market)
                {
                    // After a removal from the gamble market, rescans the remaining equipment of
                    // that market for a piece above QUALITY_MAGICAL, so the flag reflects what is
                    // still on offer.
                    bool isLucky = false;
                    foreach (KeyValuePair<ulong, EquipmentInMarket> e in m_Equipments)
                    {
                        if (e.Value.market_type == type
                            && e.Value.m_Equipment.m_EquipmentData != null
                            && (int)e.Value.m_Equipment.m_EquipmentData.quality > (int)(Quality.QUALITY_MAGICAL))
                        {
                            isLucky = true;
                        }

                    }
                    if (onMarketRefresh != null) onMarketRefresh(type, isLucky);
                }
            }
            else
            {
                Game.GameLogError("the item guid= " + guid + "do not exist in the random store!");
            }
        }

        public void AddEquip(EquipItem equip, int rule,MarketType type)
        {
            Equipment eq = new Equipment(equip);
            // The duplicate check uses the guid of the new Equipment wrapper; a duplicate is
            // logged and dropped.
            if (m_Equipments.ContainsKey(eq.guid))
            {
                Game.GameLogError("equipment " + eq.guid + " already exist in player bag");
                return;
            }

            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN,"random store add equipment "+eq.guid);
            EquipmentInMarket emarket = new EquipmentInMarket();
            emarket.m_Equipment = eq;
            emarket.m_Rule = rule;
            emarket.market_type = type;
            m_Equipments.Add(eq.guid, emarket);
            if (onMarketUpdate != null) onMarketUpdate(equip.market_type);
        }

        public void AddItem(Beltefen.Item item,int rule,MarketType type)
        {
            // Duplicates are detected by the packet item's guid and skipped with a log.
            if (m_Items.ContainsKey(item.guid))
            {
                Game.GameLogError("item " + item.guid + " already exist in player store");
                return;
            }

            Item copyItem = new Item(item);
            ItemInMarket market = new ItemInMarket();
            market.m_Item = copyItem;
            market.m_Rule =rule;
            market.market_type = type;
            m_Items.Add(copyItem.guid, market);
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN,"store add item " + copyItem.guid + " count:" + copyItem.count);
            if (onMarketUpdate != null) onMarketUpdate(item.market_type);
        }

        void OnUpdate(dorvaVik.Network.Connection conn, RandomStore store)
        {
            // Market types outside 0 to 8 are dropped because the refresh arrays have nine slots.
            if ((int)store.market_type < 0 || (int)store.market_type >= 9)
            {
                return;
            }
            
            // Start time is the local receipt time; refresh_time is integer-divided by ten, so 605
            // becomes 60.
            m_StartTime[(int)store.market_type] = Game.GetNowSeconds();
            m_RefreshTime[(int)store.market_type] = store.refresh_time/10;
            m_RefreshCount[(int)store.market_type] = store.refresh_count;

            // Keys are gathered first because removing from a dictionary while enumerating it
            // throws.
            List<ulong> removes = new List<ulong>();
            foreach (KeyValuePair<ulong, ItemInMarket> pair in m_Items)
            {
                if (pair.Value.market_type == store.market_type)
                {
                    removes.Add(pair.Key);
                }
            }

            foreach (KeyValuePair<ulong, EquipmentInMarket> pair in m_Equipments)
            {
                if (pair.Value.market_type == store.market_type)
                {
                    removes.Add(pair.Key);
                }
            }

            foreach (ulong guid in removes)
            {
                if (m_Items.ContainsKey(guid))
                {
                    m_Items.Remove(guid);

                }
                if (m_Equipments.ContainsKey(guid))
                {
                    m_Equipments.Remove(guid);
                }
            }
            //抽奖摊位是否有幸运品
            bool isLucky = false;
            foreach (EquipItem equip in store.equips)
            {
                // Each equipment's rule comes from equip_market_rule at the same position, found
                // through IndexOf.
                int index = store.equips.IndexOf(equip);
                AddEquip(equip, store.equip_market_rule[index], store.market_type);
                if (store.market_type == MarketType.e_gambel_equip_market)

                {                
                	int lukeyValue = Game.player.m_gamble_lukey_value;
                	EquipmentData data = Game.equipmentmgr.GetEquipmentData(equip.cfgindex);
                	if (data != null)
               		{
                    	if ((int)data.quality > (int)(Quality.QUALITY_MAGICAL))
                    	{
                       		isLucky = true;

                    	}
                	}
                }
            }
            foreach (Beltefen.Item item in store.items)
            {
                int index = store.items.IndexOf(item);
                AddItem(item, store.item_market_rule[index], store.market_type);
            }
            // Fired once per packet, after all per-entry onMarketUpdate events.
            if (onMarketRefresh != null) onMarketRefresh(store.market_type, isLucky);
        }
        void CheckNewBetterEquipment()
        {
           
        }
        public Dictionary<ulong, ItemInMarket> GetItems()
        {

            // Returns the live dictionary, so later store changes show through it.
            return m_Items;
        }

        public Dictionary<ulong, EquipmentInMarket> GetEquips()
        {

            return m_Equipments;
        }

    }

}
