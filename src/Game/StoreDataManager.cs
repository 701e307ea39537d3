/*
 * Parses store item and market configuration tables into lookup dictionaries. StoreItemData turns
 * one row into a store entry: charge rows take their description from the row, and sell rows of
 * item or equipment type take icon, name and description from the item or equipment managers. Init
 * requests t_store_item, the two market item tables and t_market. The t_store_item callback also
 * creates m_RefreshCost, which the t_market callback only adds to, so those two must complete in
 * that order. Single-item getters return null or -1 on a miss, and the dictionary getters hand out
 * the live dictionaries.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Beltefen;

namespace Game
{
	public class StoreItemData
	{
		public int m_Id;
		public string m_GroupType;
		public string m_EffectType;
		public int m_EffectValue;
		/// <summary>
		/// Seven counts, read from the columns effect_count_0 to effect_count_6.
		/// </summary>
		public int[] m_EffectCount = new int[7];
		public int m_ExtraCount;
		public string m_ItemName;
		public string m_ProductId;
		public string m_Description;
		public string m_PriceType;
		public int m_DayLimit;
		public int m_Limit;
		public string m_Icon;
		public string m_Tip;
		public string m_Quality;
		public int m_Switch;

		/// <summary>
		/// Prices per currency, index-aligned with m_CashFlag: rmb_price, twd_price, hkd_price,
		/// sgd_price, myd_price.
		/// </summary>
		public double[] m_NewPrice = new double[5];

		public string[] m_CashFlag = new string[5];//[0]人民币 [1]台币 [2]港币 [3]新加坡 [4]马来西亚林吉特

        public StoreItemData(Dictionary<string, string> data)
        {
            m_Id = System.Convert.ToInt32(data["id"]);
            m_GroupType = data["group_type"];
            m_EffectType = data["effect_type"];
            for (int i = 0; i < 7; i++)
            {
                // Every column read in this constructor must exist. A missing key or non-numeric
                // text throws, and the store loader's catch then stops loading the remaining rows.
                m_EffectCount[i] = System.Convert.ToInt32(data["effect_count_" + i]);
            }

            m_EffectValue = System.Convert.ToInt32(data["effect_value"]);
			m_ItemName = data["item_name"];
			m_Icon = data["icon"];
			m_Tip = data["tip"];
			m_PriceType = data["price_type"];
			m_ProductId = data["product_id"];
			m_Switch = System.Convert.ToInt32(data["switch"]);

			m_NewPrice[0] = System.Convert.ToDouble(data["rmb_price"]);
			m_NewPrice[1] = System.Convert.ToDouble(data["twd_price"]);
			m_NewPrice[2] = System.Convert.ToDouble(data["hkd_price"]);
			m_NewPrice[3] = System.Convert.ToDouble(data["sgd_price"]);
			m_NewPrice[4] = System.Convert.ToDouble(data["myd_price"]);

			//不同符号
			m_CashFlag[0] = "¥RMB ";
			// These labels are fixed in code and are not read from the table.
			m_CashFlag[1] = "TWD  ";
			m_CashFlag[2] = "HKD  ";
			m_CashFlag[3] = "SGD  ";
			m_CashFlag[4] = "MYR  ";

            m_DayLimit = System.Convert.ToInt32(data["day_limit"]);
            m_Limit = System.Convert.ToInt32(data["limit"]);

            // Only charge and sell rows get a description; rows of any other group type leave
            // m_Description null and are dropped by the loader.
            if (m_GroupType == "charge")
            {
                m_Description = data["desc"];
            }
            else if (m_GroupType == "sell")
            {
                // Sell rows of gem, potion or material type treat m_EffectValue as an item id and
                // replace the CSV name, icon and description with the item table's. Equip rows do
                // the same from the equipment table and also set m_Quality. These lookups run
                // during construction; if a lookup returns null, an error is logged and the CSV
                // values stay.
                if (m_EffectType == "gem" || m_EffectType == "potion" || m_EffectType == "material")
                {
                    ItemData tempData = Game.itemmgr.GetItemData(m_EffectValue);
                    if (tempData != null)
                    {
                        m_Icon = tempData.icon;
                        m_Description = tempData.description;
                        m_ItemName = tempData.name;
                    }
                    else
                    {
                        Game.GameLogError("StoreItemData data load failed:cfgid=" + m_Id);
                    }
                }
                else if (m_EffectType == "equip")
                {
                    EquipmentData tempData = Game.equipmentmgr.GetEquipmentData(m_EffectValue);
                    if (tempData != null)
                    {
                        m_Icon = tempData.icon;
                        m_Description = tempData.description;
                        m_ItemName = tempData.name;
                        m_Quality = Game.equipmentmgr.GetBackgroundByQuality(tempData.quality);
                    }
                    else
                    {
                        Game.GameLogError("StoreItemData data load failed:cfgid=" + m_Id);
                    }
                }
            }
        }
	}

	public class StoreDataManager : IManager
	{

		/// <summary>
		/// All five dictionaries stay null until their load callbacks run, and the getters
		/// dereference them directly.
		/// </summary>
		private Dictionary<int, StoreItemData> m_ChargeItems = null;
		private Dictionary<int, StoreItemData> m_SellItems = null;
		private Dictionary<int, MarketRandomItemData> m_RandomItems = null;
		private Dictionary<int, MarketStaticItemData> m_StaticItems = null;
		private Dictionary<int, int> m_RefreshCost = null;

		public StoreDataManager()
		{

		}
		public void PostInit()
		{
		}
		public void Reset()
		{
		}
		public void Init()
		{
			Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_store_item", CallbackForLoadCsv_store_item);
			Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_market_random_item", CallbackForLoadCsv_market_random_item);
			Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_market_static_item", CallbackForLoadCsv_market_static_item);
			Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_market", CallbackForLoadCsv_t_market);
		}

		public StoreItemData GetChargeItemData(int id)
		{
			if(!m_ChargeItems.ContainsKey(id))
				return null;
			else
				return m_ChargeItems[id];
		}

		/// <summary>
		/// Keyed by the MarketType's integer value; -1 means there is no refresh cost row for that
		/// market.
		/// </summary>
		public int GetRefreshCost(MarketType type)
		{
			if(!m_RefreshCost.ContainsKey((int)type))
				return -1;
			else
				return m_RefreshCost[(int)type];
		}

		/// <summary>
		/// Returns the live dictionary, so changes made by the caller affect every later lookup.
		/// </summary>
		public Dictionary<int, StoreItemData> GetChargeItemDic()
		{
			return m_ChargeItems;
		}

		public StoreItemData GetSellItemData(int id)
		{
			if(!m_SellItems.ContainsKey(id))
				return null;
			else
				return m_SellItems[id];
		}

		public MarketRandomItemData GetRandomItemData(int id)
		{
			if(!m_RandomItems.ContainsKey(id))
				return null;
			else
				return m_RandomItems[id];
		}

		public MarketStaticItemData GetStaticItemData(int id)
		{
			if(!m_StaticItems.ContainsKey(id))
				return null;
			else
				return m_StaticItems[id];
		}

		public Dictionary<int, StoreItemData> GetSellItemDic()
		{
			return m_SellItems;
		}

		public Dictionary<int, MarketStaticItemData> GetStaticDic()
		{
			return m_StaticItems;
		}

		/// <summary>
		/// 加载商店商品套餐回调
		/// </summary>
		/// <param name="StoreDataDB"></param>
		private void CallbackForLoadCsv_store_item(List<Dictionary<string, string>> StoreDataDB)
		{
			// m_RefreshCost is created here rather than in the t_market callback, and it is
			// emptied whenever this table reloads.
			m_ChargeItems = new Dictionary<int, StoreItemData>();
			m_SellItems = new Dictionary<int, StoreItemData>();
			m_RefreshCost = new Dictionary<int, int>();
			try
			{
				foreach (Dictionary<string, string> data in StoreDataDB)
				{
					if (data.Count == 0)
						continue;

                    StoreItemData dataItem = new StoreItemData(data);

                    // Rows of any other group type are constructed and then discarded.
                    if(dataItem.m_GroupType == "charge")
                    {
                        if (!m_ChargeItems.ContainsKey(dataItem.m_Id))
                        {
                            // Charge rows with switch 0 are left out after the duplicate check, so
                            // a disabled row does not block a later row with the same id. Sell
                            // rows have no such switch filter.
                            if (dataItem.m_Switch == 0)
                                continue;

                            m_ChargeItems.Add(dataItem.m_Id, dataItem);
                        }
                        else
                        {
                            Game.GameLogError("load store item data " + dataItem.m_Id + " already exist");
                        }
                    }
                    else if(dataItem.m_GroupType == "sell")
                    {
                        if (!m_SellItems.ContainsKey(dataItem.m_Id))
                        {
                            m_SellItems.Add(dataItem.m_Id, dataItem);
                        }
                        else
                        {
                            Game.GameLogError("load store item data " + dataItem.m_Id + " already exist");
                        }
                    }
				}
			}
			catch (System.Exception e)
			{
				Game.GameLogError("store item data load failed:" + e.ToString());
			}
		}

        /// <summary>
        /// 加载商店随机商品回调
        /// </summary>
        /// <param name="RandomStoreDataDB"></param>
        private void CallbackForLoadCsv_market_random_item(List<Dictionary<string, string>> RandomStoreDataDB)
        {
            m_RandomItems = new Dictionary<int, MarketRandomItemData>();
            try
            {
				foreach(Dictionary<string, string> data in RandomStoreDataDB)
				{
					if (data.Count == 0)
						continue;

					MarketRandomItemData dataItem = new MarketRandomItemData(data);
					// Duplicate ids keep the first row and log the later ones.
					if(!m_RandomItems.ContainsKey(dataItem.m_Id))
					{
						m_RandomItems.Add(dataItem.m_Id, dataItem);
					}
					else
					{
						Game.GameLogError("load store item data " + dataItem.m_Id + " already exist");
					}
				}
			}
			catch(System.Exception e)
			{
				Game.GameLogError("store item data load failed:" + e.ToString());
			}
        }

		/// <summary>
        /// 加载商店消耗品回调
		/// </summary>
		/// <param name="ConsumeStoreDataDB"></param>
		private void CallbackForLoadCsv_market_static_item(List<Dictionary<string, string>> ConsumeStoreDataDB)
		{
			m_StaticItems = new Dictionary<int, MarketStaticItemData>();
			try
			{
				foreach(Dictionary<string, string> data in ConsumeStoreDataDB)
				{
					if (data.Count == 0)
						continue;

					MarketStaticItemData dataItem = new MarketStaticItemData(data);
					// Closed rows are dropped before the duplicate check, so a closed row never
					// blocks an open row that shares its id.
					if(!dataItem.m_Open)
					{
						continue;
					}
					if(!m_StaticItems.ContainsKey(dataItem.m_Id))
					{
						m_StaticItems.Add(dataItem.m_Id, dataItem);
					}
					else
					{
						Game.GameLogError("load consume market item data " + dataItem.m_Id + " already exist");
					}
				}
			}
			catch(System.Exception e)
			{
				Game.GameLogError("consume market item data load failed:" + e.ToString());
			}
		}

        /// <summary>
        /// 加载商店表回调
        /// </summary>
		/// <param name="MarketDB"></param>
        private void CallbackForLoadCsv_t_market(List<Dictionary<string, string>> MarketDB)
        {
            // Adds to the m_RefreshCost made by CallbackForLoadCsv_store_item instead of creating
            // its own, so that callback has to run first. Duplicate market ids keep the first
            // cost.
            try
            {
                foreach (Dictionary<string, string> data in MarketDB)
                {
                    if (data.Count == 0)
                        continue;

					int id = System.Convert.ToInt32(data["id"]);
					int refreshCrystal = System.Convert.ToInt32(data["refresh_crystal"]);
                    if (!m_RefreshCost.ContainsKey(id))
                    {
                        m_RefreshCost.Add(id, refreshCrystal);
                    }
                    else
                    {
                        Game.GameLogError("load consume market id" + id + " already exist");
                    }
                }
            }
            catch (System.Exception e)
            {
                Game.GameLogError("market data load failed:" + e.ToString());
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load store data ok");
        }
	}
}
