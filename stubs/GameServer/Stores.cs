// Stand-in for the game's server: shops (random and fixed markets, coin purchase), draws, and the unpaid charge path.

using System;
using System.Collections.Generic;

namespace GameServer
{
	using Beltefen;

	/// <summary>
	/// Random markets hold up to 6 offers made from t_market_random_item rows (the row id is the offer's price
	/// rule); fixed markets sell t_market_static_item rows. Real-money charges are never paid: PayInfo and a
	/// charge item answer a failed PayResult and give nothing.
	/// </summary>
	public static class Stores
	{
		public static void Register()
		{
			Server.On<RefreshRandomStore>(OnRefresh);
			Server.On<BuyRandomStoreItem>(OnBuyRandom);
			Server.On<BuyStaticItem>(OnBuyStatic);
			Server.On<BuyStoreItem>(OnBuyStoreItem);
			Server.On<RequestDraw>(OnDraw);
			Server.On<PayInfo>(OnPayInfo);
		}

		/// <summary>
		/// A receipt the SDK reported: a product that no t_store_item charge row sells is E_PAY_ITEM_NOT_EXIST; any
		/// other is E_PAY_VERIFY_FAILED, since no order is ever verified as paid here. Nothing is granted.
		/// </summary>
		static void OnPayInfo(Session s, PayInfo m)
		{
			Result r = Result.E_PAY_ITEM_NOT_EXIST;
			foreach (Dictionary<string, string> row in Tables.Get("t_store_item"))
				if (Tables.Str(row, "group_type", string.Empty) == "charge" && Tables.Str(row, "product_id", null) == m.productid)
					r = Result.E_PAY_VERIFY_FAILED;
			s.Send(new PayResult { result = (int)r, orderId = m.orderid ?? string.Empty, productId = m.productid ?? string.Empty, currencyType = string.Empty, paymentType = string.Empty });
		}

		/// <summary>A fresh offer list for market type (rows taken in turn, starting at an offset per market and refresh).</summary>
		static RandomStore Generate(PlayerState p, MarketType type, int refreshCount)
		{
			RandomStore store = new RandomStore { market_type = type, refresh_time = 36000, refresh_count = refreshCount };
			List<Dictionary<string, string>> rows = Tables.Get("t_market_random_item");
			for (int i = 0; i < Math.Min(6, rows.Count); i++)
			{
				Dictionary<string, string> row = rows[((int)type * 6 + refreshCount * 6 + i) % rows.Count];
				int rule = Tables.Int(row, "id", 0);
				int cfg = Tables.Int(row, "effect_value", 0);
				if (Tables.Str(row, "class_group", string.Empty) == "equip")
				{
					EquipItem e = World.NewEquip(cfg);
					e.market_type = type;
					if (type == MarketType.e_gambel_equip_market)
						e.identify = 0;
					store.equips.Add(e);
					store.equip_market_rule.Add(rule);
				}
				else
				{
					store.items.Add(new Item { guid = World.NewGuid(), cfgindex = cfg, count = Math.Max(1, Tables.Int(row, "effect_count", 1)), level = 1, market_type = type });
					store.item_market_rule.Add(rule);
				}
			}
			p.Stores[type] = store;
			return store;
		}

		/// <summary>Every market's current offers (sent with the PLAYER load stage).</summary>
		public static void SendAll(Session s)
		{
			for (MarketType t = MarketType.e_crystal_item_market; t < MarketType.e_market_max; t++)
			{
				RandomStore store;
				if (!s.P.Stores.TryGetValue(t, out store))
					store = Generate(s.P, t, 0);
				s.Send(store);
			}
		}

		/// <summary>New offers for t_market[type].refresh_crystal crystals (10 when the table has no row), doubled by
		/// each refresh already made today, as the store shows it; 10 refreshes a day.</summary>
		static void OnRefresh(Session s, RefreshRandomStore m)
		{
			if (m.market_type < MarketType.e_crystal_item_market || m.market_type >= MarketType.e_market_max)
				return;
			RandomStore old;
			int done = s.P.Stores.TryGetValue(m.market_type, out old) ? old.refresh_count : 0;
			if (done >= 10)
			{
				s.Op(Result.E_LIMIT_COUNT, LogicOpType.StoreOp, ItemOpType.Default);
				return;
			}
			long cost = (long)Tables.Int(Tables.Row("t_market", "id", (int)m.market_type), "refresh_crystal", 10) << done;
			if (cost > 0 && !World.Pay(s, "crystal", cost))
			{
				s.Op(Result.E_CRYSTAl_NOT_ENOUGH, LogicOpType.StoreOp, ItemOpType.Default);
				return;
			}
			int count = done + 1;
			s.Send(Generate(s.P, m.market_type, count));
		}

		static void OnBuyRandom(Session s, BuyRandomStoreItem m)
		{
			RandomStore store;
			int rule = -1;
			Item item = null;
			EquipItem equip = null;
			if (s.P.Stores.TryGetValue(m.market_type, out store))
			{
				int i = store.items.FindIndex(x => x.guid == m.guid);
				if (i >= 0)
				{
					item = store.items[i];
					rule = i < store.item_market_rule.Count ? store.item_market_rule[i] : -1;
				}
				i = store.equips.FindIndex(x => x.guid == m.guid);
				if (i >= 0)
				{
					equip = store.equips[i];
					rule = i < store.equip_market_rule.Count ? store.equip_market_rule[i] : -1;
				}
			}
			Dictionary<string, string> row = Tables.Row("t_market_random_item", "id", rule);
			string priceType = Tables.Str(row, "price_type", "coin");
			Result r = Result.S_OK;
			if (item == null && equip == null)
				r = Result.E_ITEM_NOT_EXIST;
			else if (equip != null && BagFull(s.P))
				r = Result.E_BAG_FULL;
			else if (!World.Pay(s, priceType, Tables.Int(row, "price_value", 100)))
				r = World.ShortOf(priceType);
			s.Send(new RandomStoreOpResult { result = (int)r, guid = m.guid });
			if (r != Result.S_OK)
			{
				s.Op(r, LogicOpType.StoreOp, ItemOpType.Default);
				return;
			}
			List<NotifyItem> notify = new List<NotifyItem>();
			if (equip != null)
			{
				store.equips.Remove(equip);
				ItemAddType why = m.market_type == MarketType.e_gambel_equip_market ? ItemAddType.MARKETGAMBEL : ItemAddType.MARKETBUY;
				equip.market_type = MarketType.e_market_invalid;
				s.P.Equips[equip.guid] = equip;
				s.Send(new AddEquipItem { equipments = equip, Type = why, source_guid = ulong.MaxValue });
				notify.Add(new NotifyItem { guid = equip.guid, count = 1, type = why, source = ulong.MaxValue });
			}
			else
			{
				store.items.Remove(item);
				World.AddItem(s, item.cfgindex, item.count, ItemAddType.MARKETBUY, notify);
			}
			World.Notify(s, notify);
			s.Op(Result.S_OK, LogicOpType.StoreOp, ItemOpType.Default);
		}

		static bool BagFull(PlayerState p)
		{
			int n = 0;
			foreach (EquipItem e in p.Equips.Values)
				if (e.actor_owner == ulong.MaxValue)
					n++;
			return n >= p.BagMax[1];
		}

		/// <summary>Buys count x t_market_static_item[cfg_index] (open rows only) for price_value x count of price_type.</summary>
		static void OnBuyStatic(Session s, BuyStaticItem m)
		{
			Dictionary<string, string> row = Tables.Row("t_market_static_item", "id", m.cfg_index);
			int count = Math.Max(1, m.count);
			string priceType = Tables.Str(row, "price_type", "coin");
			Result r = Result.S_OK;
			if (row == null || Tables.Int(row, "open", 1) != 1)
				r = Result.E_CFGDATA_NOT_EXIST;
			else if (Tables.Int(row, "gen_level", 0) > s.P.Info.level)
				r = Result.E_LEVEL_IS_NOT_ENOUGH;
			else if (Tables.Str(row, "class_group", string.Empty) == "equip" && BagFull(s.P))
				r = Result.E_BAG_FULL;
			else if (!World.Pay(s, priceType, (long)Tables.Int(row, "price_value", 0) * count))
				r = World.ShortOf(priceType);
			if (r != Result.S_OK)
			{
				s.Op(r, LogicOpType.StoreOp, ItemOpType.Default);
				return;
			}
			List<NotifyItem> notify = new List<NotifyItem>();
			int cfg = Tables.Int(row, "effect_value", 0);
			int each = Math.Max(1, Tables.Int(row, "effect_count", 1));
			string group = Tables.Str(row, "class_group", string.Empty);
			if (group == "equip")
				for (int n = 0; n < count * each; n++)
					World.AddEquip(s, cfg, ItemAddType.STOREBUY, notify);
			else if (group == "soul")
				Souls.AddGlyph(s, cfg);
			else
				World.Give(s, cfg, count * each, ItemAddType.STOREBUY, notify);
			World.Notify(s, notify);
			s.Op(Result.S_OK, LogicOpType.StoreOp, ItemOpType.Default);
		}

		/// <summary>
		/// A t_store_item "sell" row with effect_type "coin" buys coins (effect_count_&lt;level step&gt;) for rmb_price
		/// crystals and counts buy_coin_times; any other id is a real-money charge and is answered unpaid.
		/// </summary>
		static void OnBuyStoreItem(Session s, BuyStoreItem m)
		{
			Dictionary<string, string> row = null;
			foreach (Dictionary<string, string> r in Tables.Get("t_store_item"))
				if (Tables.Int(r, "id", -1) == m.item_id && Tables.Str(r, "group_type", string.Empty) == "sell")
					row = r;
			if (row == null || Tables.Str(row, "effect_type", string.Empty) != "coin")
			{
				s.Send(new PayResult { result = (int)Result.E_PAY_VERIFY_FAILED, orderId = string.Empty, productId = m.item_id.ToString(), currencyType = string.Empty, paymentType = string.Empty });
				return;
			}
			double price;
			double.TryParse(Tables.Str(row, "rmb_price", "0"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out price);
			int step = Math.Min(6, Math.Max(0, s.P.Info.level / 10));
			if (!World.Pay(s, "crystal", (long)price))
			{
				s.Op(Result.E_CRYSTAl_NOT_ENOUGH, LogicOpType.StoreOp, ItemOpType.Default);
				return;
			}
			World.AddCoin(s, Tables.Int(row, "effect_count_" + step, Tables.Int(row, "effect_count_0", 0)), CoinAddType.BuyItem);
			s.P.BuyCoinTimes++;
			s.Send(new ChargeStoreData { buy_coin_times = s.P.BuyCoinTimes });
			s.Op(Result.S_OK, LogicOpType.StoreOp, ItemOpType.Default);
		}

		/// <summary>
		/// Draws 1 (or 10) pieces of equipment, taken in turn from t_equip, at the prices the draw panel shows:
		/// crystal draws cost 200 (1800) crystals, a gold draw 2500 coins doubled by each gold draw made today,
		/// friend draws 200 (1800) friend points.
		/// </summary>
		static void OnDraw(Session s, RequestDraw m)
		{
			PlayerState p = s.P;
			int n = m.is_ten ? 10 : 1;
			int cost = m.is_ten ? 9 : 1;
			if (BagFull(p))
			{
				s.Op(Result.E_BAG_FULL, LogicOpType.ItemOp, ItemOpType.Draw);
				return;
			}
			switch (m.type)
			{
				case DrawType.Crystal:
					if (!World.Pay(s, "crystal", 200 * cost))
					{
						s.Op(Result.E_CRYSTAl_NOT_ENOUGH, LogicOpType.ItemOp, ItemOpType.Draw);
						return;
					}
					break;
				case DrawType.Gold:
					if (!World.Pay(s, "coin", (2500L << p.Day.gold_draw_times) * cost))
					{
						s.Op(Result.E_COIN_NOT_ENOUGH, LogicOpType.ItemOp, ItemOpType.Draw);
						return;
					}
					p.Day.gold_draw_times++;
					p.Info.gold_draw_times = p.Day.gold_draw_times;
					s.Send(p.Day);
					break;
				default:
					if (p.Info.friend_value < 200 * cost)
					{
						s.Op(Result.E_FRIEND_NOT_ENOUGH, LogicOpType.ItemOp, ItemOpType.Draw);
						return;
					}
					p.Info.friend_value -= 200 * cost;
					s.Send(new FriendValueUp { friend_value = p.Info.friend_value });
					break;
			}
			List<Dictionary<string, string>> rows = Tables.Get("t_equip");
			List<NotifyItem> notify = new List<NotifyItem>();
			for (int i = 0; i < n && rows.Count > 0; i++)
				World.AddEquip(s, Tables.Int(rows[(p.Info.random_stroe_rp++ + i) % rows.Count], "id", 0), ItemAddType.DRAW, notify);
			if (rows.Count == 0)
				World.Give(s, (int)ItemCurrency.ItemCurrency_Coins, 100 * n, ItemAddType.DRAW, notify);
			World.Notify(s, notify);
			s.Op(Result.S_OK, LogicOpType.ItemOp, ItemOpType.Draw);
		}
	}
}
