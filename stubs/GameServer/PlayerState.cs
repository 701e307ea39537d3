// Stand-in for the game's server: accounts, players and their in-memory state, plus the shared item/currency moves.

using System;
using System.Collections.Generic;

namespace GameServer
{
	using Beltefen;

	public class Account
	{
		public string Name;
		public string Password;
		public PlayerState Player;
	}

	/// <summary>Everything the server keeps about one player; the scalar fields live in a Beltefen.Player.</summary>
	public class PlayerState
	{
		public Account Account;
		public Session Online;
		public bool Created;
		public bool IsBot;
		public Player Info = new Player();
		public List<Actor> Actors = new List<Actor>();
		public Dictionary<ulong, Item> Items = new Dictionary<ulong, Item>();
		/// <summary>Bag and worn equipment; a worn piece has actor_owner set (ulong.MaxValue: in the bag, as the client reads it).</summary>
		public Dictionary<ulong, EquipItem> Equips = new Dictionary<ulong, EquipItem>();
		public Dictionary<int, Glyph> Glyphs = new Dictionary<int, Glyph>();
		/// <summary>Worn glyphs: uindex -> (hero guid, slot).</summary>
		public Dictionary<int, KeyValuePair<ulong, int>> GlyphOn = new Dictionary<int, KeyValuePair<ulong, int>>();
		public List<MonsterPet> Pets = new List<MonsterPet>();
		public List<MailData> Mails = new List<MailData>();
		/// <summary>What the player sent with PlayerSuggestion, in order.</summary>
		public List<string> Suggestions = new List<string>();
		public List<ulong> Team = new List<ulong>();
		public Dictionary<FormationType, FormationInfo> Formations = new Dictionary<FormationType, FormationInfo>();
		public Dictionary<ulong, List<UseMedicOption>> Medic = new Dictionary<ulong, List<UseMedicOption>>();
		/// <summary>Bag capacity and extensions left, by sub type (0 item, 1 equipment, 2 glyph; 3 the soul bank, bag_type 1).</summary>
		public int[] BagMax = { 100, 100, 100, 100 };
		public int[] BagExtendLeft = { 10, 10, 10, 10 };
		public RewardData Reward = new RewardData();
		public DayRefreshData Day = new DayRefreshData();
		public int BuyCoinTimes;
		public List<int>[] Talents = { new List<int>(), new List<int>() };
		public int[] TalentPoints = { 0, 0 };
		public SmithingCellData Smithing = new SmithingCellData();
		public PharmacyCellData Pharmacy = new PharmacyCellData();
		public QuestingCellData Questing = new QuestingCellData();
		public GatheringCellData Gathering = new GatheringCellData();
		public List<int> DayQuestings = new List<int>();
		/// <summary>Unix seconds: the day's quests last refreshed, the on-hook work last counted, gathering last paid, the last logout.</summary>
		public ulong QuestsRefreshed, WorkedAt, GatheredAt, LogoutTime;
		public List<int> Recipes = new List<int>();
		public Dictionary<int, int> BuildLevels = new Dictionary<int, int>();
		public HashSet<ulong> Friends = new HashSet<ulong>();
		public HashSet<ulong> Applies = new HashSet<ulong>();
		public HashSet<ulong> Blacks = new HashSet<ulong>();
		public HashSet<ulong> GiftsSent = new HashSet<ulong>();
		public Dictionary<int, PlayerAchievementData> Achieves = new Dictionary<int, PlayerAchievementData>();
		public Dictionary<MarketType, RandomStore> Stores = new Dictionary<MarketType, RandomStore>();
		public List<ArenaLog> ArenaLogs = new List<ArenaLog>();
		public int HoursWins;
		public int ArenaRank;
		public ulong PvpOpponent;
		public int BabelLevel;
		/// <summary>Babel tower: the highest difficulty won on each floor (floor → difficulty).</summary>
		public Dictionary<int, int> BabelDifficult = new Dictionary<int, int>();
		/// <summary>ControlBattle(0) holds the battle script; its remaining steps (delay ms, message or action) wait here.</summary>
		public bool BattlePaused;
		public List<KeyValuePair<int, object>> BattleSteps = new List<KeyValuePair<int, object>>();
		public BattleData Hook = new BattleData();
		public BattleData OfflineHook = new BattleData();
		public bool VipDayRewardTaken;
		public bool SignedToday;
		public bool WeekSignedToday;
		public int ChooseCfg = -1;
		public int ChooseEquipCfg = -1;
		public EquipmentSlot ChooseSlot = EquipmentSlot.EQUIPMENT_MAIN_WEAPON;
		/// <summary>The names of the UI clicks the client reported (ButtonMsg), in order.</summary>
		public List<string> Clicks = new List<string>();

		public ulong Guid
		{
			get { return Info.guid; }
		}

		public Actor FindActor(ulong guid)
		{
			return Actors.Find(a => a.guid == guid);
		}

		public Item FindItemByCfg(int cfg)
		{
			foreach (Item it in Items.Values)
				if (it.cfgindex == cfg)
					return it;
			return null;
		}

		public int FightValue()
		{
			int sum = 0;
			foreach (Actor a in Actors)
				sum += a.fight_value;
			return sum;
		}

		/// <summary>The Player message as the client loads it (lists filled from the state).</summary>
		public Player ToMessage()
		{
			Info.actors.Clear();
			Info.items.Clear();
			Info.equips.Clear();
			Info.equip_equips.Clear();
			foreach (Actor a in Actors)
				Info.actors.Add(a.guid);
			foreach (ulong g in Items.Keys)
				Info.items.Add(g);
			foreach (EquipItem e in Equips.Values)
			{
				if (e.actor_owner == ulong.MaxValue)
					Info.equips.Add(e.guid);
				else
					Info.equip_equips.Add(e.guid);
			}
			Info.battle_talent_left_points = TalentPoints[0];
			Info.product_talent_left_points = TalentPoints[1];
			return Info;
		}
	}

	/// <summary>All accounts and players of this run, guid allocation and the object factories.</summary>
	public static class World
	{
		/// <summary>Server id 1: the client reads it from the top 11 bits of the player guid.</summary>
		const ulong ServerBits = 1UL << 53;
		static ulong _nextPlayer = 1;
		static ulong _nextGuid = 1000;
		public static readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>(StringComparer.Ordinal);
		public static readonly Dictionary<ulong, PlayerState> Players = new Dictionary<ulong, PlayerState>();

		public static ulong NewGuid()
		{
			return _nextGuid++;
		}

		public static PlayerState Find(ulong guid)
		{
			PlayerState p;
			return Players.TryGetValue(guid, out p) ? p : null;
		}

		public static PlayerState FindByName(string name)
		{
			foreach (PlayerState p in Players.Values)
				if (p.Created && p.Info.name == name)
					return p;
			return null;
		}

		/// <summary>A new account's player: no name and no hero yet (CreatePlayer fills them in).</summary>
		public static PlayerState NewPlayer(Account account)
		{
			PlayerState p = new PlayerState();
			p.Account = account;
			Player i = p.Info;
			i.guid = ServerBits | _nextPlayer++;
			i.name = string.Empty;
			i.title = string.Empty;
			i.level = 1;
			// t_military_rank starts at id 1: the profile and the title bar show the player's row.
			i.military_rank = 1;
			i.coin = 5000;
			i.diamonds = 500;
			i.hprevert_limit = 50;
			i.arena_challenge_times = 5;
			i.smithinglist_size = 5;
			i.pharmacylist_size = 5;
			i.questing_size = 5;
			i.fight_type = BattleType.MAP_FIGHT;
			i.max_friend_cout = 30;
			i.babel_challenge_times = 3;
			i.refreshmonstertime = 3;
			i.recently_server_id = 1;
			i.Cur_BattleType = BattleType.MAP_FIGHT;
			// The farm counts are the attempts used today (the client shows base + VIP extra - used).
			i.cow_farm_count = 0;
			i.rain_bow_count = 0;
			p.Day.cow_farm_count = 0;
			p.Day.rain_bow_farm_count = 0;
			p.Day.pvp_challenge_times = 5;
			p.Day.babel_challenge_times = 3;
			p.Smithing.curdata = IdleCell();
			p.Pharmacy.curdata = IdleCell();
			p.Questing.curdata = IdleCell();
			p.Hook.guid = i.guid;
			p.Hook.start_time = p.QuestsRefreshed = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			p.OfflineHook.guid = i.guid;
			p.OfflineHook.is_offline = 1;
			p.Formations[FormationType.PVP_FIGHT_FORMA] = new FormationInfo { formation_type = FormationType.PVP_FIGHT_FORMA };
			p.Formations[FormationType.COMMON_FORMA] = new FormationInfo { formation_type = FormationType.COMMON_FORMA };
			foreach (Dictionary<string, string> row in Tables.Get("t_onhook_questing"))
				if (p.DayQuestings.Count < 5)
					p.DayQuestings.Add(Tables.Int(row, "id", 0));
			Players[i.guid] = p;
			return p;
		}

		public static OnHookCurCell IdleCell()
		{
			return new OnHookCurCell { onhookid = -1 };
		}

		/// <summary>Fills in a created player: name, the first hero with its chosen equipment (and its stats), a starter bag and a welcome mail.</summary>
		public static Actor CreateFirstHero(PlayerState p, string name, int gender, int icon)
		{
			p.Created = true;
			p.Info.name = name;
			p.Info.gender = gender;
			p.Info.head = icon;
			int cfg = p.ChooseCfg >= 0 ? p.ChooseCfg : 0;
			Actor hero = NewActor(p, cfg);
			if (p.ChooseEquipCfg > 0)
			{
				EquipItem e = NewEquip(p.ChooseEquipCfg);
				e.actor_owner = hero.guid;
				int slot = (int)p.ChooseSlot;
				if (slot < 0 || slot >= hero.equipments.Count)
					slot = (int)EquipmentSlot.EQUIPMENT_MAIN_WEAPON;
				hero.equipments[slot] = e.guid;
				p.Equips[e.guid] = e;
			}
			Bags.SyncActiveBuild(hero);
			Bags.Restat(p, hero);
			p.Actors.Add(hero);
			p.Team.Add(hero.guid);
			StarterBag(p);
			foreach (Dictionary<string, string> row in Tables.Get("t_glyph"))
			{
				int uindex = Tables.Int(row, "index", -1);
				if (uindex >> 16 == cfg && p.Glyphs.Count == 0)   // the first of the hero's class (class << 16 | soul)
					p.Glyphs[uindex] = Souls.NewGlyph(uindex);
			}
			foreach (Dictionary<string, string> row in Tables.Get("t_monster_type"))
				if (p.Pets.Count == 0)
					p.Pets.Add(new MonsterPet { id = Tables.Int(row, "id", 1), character = 1, loyalvalue = 100 });
			MailData mail = new MailData();
			mail.mailid = NewGuid();
			mail.starttime = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			mail.mail_ownerid = p.Guid;
			mail.mail_fromid = 0;
			mail.mail_fromname = "GM";
			mail.mail_title = "Welcome";
			mail.mail_content = "Welcome!";
			mail.items.Add(new ItemHelper { itemid = (int)ItemCurrency.ItemCurrency_Coins, itemcount = 1000 });
			p.Mails.Add(mail);
			return hero;
		}

		/// <summary>
		/// A few pieces of equipment (class-neutral ones first) and 5 each of the first items of the tables, so bag
		/// jobs have something to work on.
		/// </summary>
		static void StarterBag(PlayerState p)
		{
			List<int> pieces = new List<int>();
			foreach (Dictionary<string, string> row in Tables.Get("t_equip"))
				if (Tables.Int(row, "profession", -1) < 0 && pieces.Count < 3)
					pieces.Add(Tables.Int(row, "id", 0));
			foreach (Dictionary<string, string> row in Tables.Get("t_equip"))
				if (!pieces.Contains(Tables.Int(row, "id", 0)) && pieces.Count < 3)
					pieces.Add(Tables.Int(row, "id", 0));
			foreach (int cfg in pieces)
			{
				EquipItem e = NewEquip(cfg);
				p.Equips[e.guid] = e;
			}
			// For the bag jobs: a plain piece of each hero's own class (to equip) and one unidentified piece (to identify).
			foreach (Actor a in p.Actors)
				foreach (Dictionary<string, string> row in Tables.Get("t_equip"))
					if (Tables.Int(row, "profession", -1) == (int)a.profession && Tables.Int(row, "quality", -1) == 0)
					{
						EquipItem e = NewEquip(Tables.Int(row, "id", 0));
						p.Equips[e.guid] = e;
						break;
					}
			foreach (Dictionary<string, string> row in Tables.Get("t_equip"))
				if (Tables.Int(row, "profession", -1) < 0 && !pieces.Contains(Tables.Int(row, "id", 0)))
				{
					EquipItem e = NewEquip(Tables.Int(row, "id", 0));
					e.identify = 0;
					p.Equips[e.guid] = e;
					break;
				}
			int n = 0;
			foreach (Dictionary<string, string> row in Tables.Get("t_item"))
			{
				if (n++ >= 3)
					break;
				Item it = new Item { guid = NewGuid(), cfgindex = Tables.Int(row, "id", 0), count = 5, level = 1, market_type = MarketType.e_market_invalid };
				p.Items[it.guid] = it;
			}
			// For the bag and Horadric jobs: a piece with gem holes, one with a legendary gem socket, three alike plain pieces (an exchange), 5 of each
			// gem, legendary gem and box and of the first enhance material.
			foreach (Dictionary<string, string> row in Tables.Get("t_equip"))
				if (Tables.Int(row, "gem_slot_count", 0) > 0)
				{
					EquipItem e = NewEquip(Tables.Int(row, "id", 0));
					p.Equips[e.guid] = e;
					break;
				}
			foreach (Dictionary<string, string> row in Tables.Get("t_equip"))
				if (Tables.Int(row, "glyph_gem_slot", -1) >= 0)
				{
					EquipItem e = NewEquip(Tables.Int(row, "id", 0));
					p.Equips[e.guid] = e;
					break;
				}
			for (int k = 0; k < 3 && pieces.Count > 0; k++)
			{
				EquipItem e = NewEquip(pieces[0]);
				p.Equips[e.guid] = e;
			}
			int stone = Tables.Int(Tables.Row("t_equip_enhance", "id", 1), "consume_item", -1);
			foreach (Dictionary<string, string> row in Tables.Get("t_item"))
			{
				string type = Tables.Str(row, "type", string.Empty);
				int id = Tables.Int(row, "id", 0);
				if ((type == "gem" || type == "glyph_gem" || type == "box" || id == stone) && p.FindItemByCfg(id) == null)
				{
					Item it = new Item { guid = NewGuid(), cfgindex = id, count = 5, level = 1, market_type = MarketType.e_market_invalid };
					p.Items[it.guid] = it;
				}
			}
		}

		public static EquipItem NewEquip(int cfg)
		{
			EquipItem e = new EquipItem();
			e.guid = NewGuid();
			e.cfgindex = cfg;
			e.identify = 1;
			e.actor_owner = ulong.MaxValue;
			e.market_type = MarketType.e_market_invalid;
			e.legend_attr_id = -1;
			int holes = Tables.Int(Tables.Row("t_equip", "id", cfg), "gem_slot_count", 0);
			for (int i = 0; i < holes; i++)
				e.slots.Add(new EquipItem.EquipSlot { state = 0, cfgindex = -1 });
			return e;
		}

		/// <summary>A level-1 hero of class cfg (t_actor id = class), with naked stats from t_actor_attribute.</summary>
		public static Actor NewActor(PlayerState p, int cfg)
		{
			Actor a = new Actor();
			a.guid = NewGuid();
			a.cfgindex = cfg;
			Dictionary<string, string> row = Tables.Row("t_actor", "id", cfg);
			a.name = Tables.Str(row, "name", "Hero" + cfg);
			a.head = cfg >= 0 && cfg < 4 ? new string[] { "bar_head", "sor_head", "mon_head", "hun_head" }[cfg] : "no_head";   // the portrait, as ActorManager.GetHeadByProfession names it
			a.gender = cfg == 0 || cfg == 2 ? 1 : 0;
			a.level = 1;
			a.profession = (Class)cfg;
			a.join_id = p.Actors.Count;
			a.max_equip_buildnum = 4;
			a.cdset = new CDSet();
			a.learn_actorskills = new ActorSkillSet();
			a.setting_actorskills = new ActorSkillSet();
			for (int i = 0; i < (int)EquipmentSlot.EQUIPMENT_MAX; i++)
				a.equipments.Add(ulong.MaxValue);
			for (int i = 0; i < (int)PropertyType.PROPERTY_MAX_MAX; i++)
				a.battle_propertys.Add(0);
			SetLevelStats(a);
			a.hp_now = a.battle_propertys[(int)PropertyType.HPFinal];
			foreach (Dictionary<string, string> r in Tables.Get("t_actor_skill_release"))
				if (Tables.Int(r, "profession", -1) == cfg && Tables.Int(r, "level", -1) >= 0 && Tables.Int(r, "level", -1) <= a.level)
					a.learn_actorskills.skills.Add(new ActorSkill { skillgroupid = Tables.Int(r, "skillgroupid", -1), skilllevel = 1 });
			for (int i = 0; i < 3; i++)
			{
				ActorSkill s = i < a.learn_actorskills.skills.Count ? a.learn_actorskills.skills[i] : null;
				a.setting_actorskills.skills.Add(new ActorSkill { skillgroupid = s == null ? -1 : s.skillgroupid, skilllevel = s == null ? 0 : s.skilllevel });
			}
			return a;
		}

		/// <summary>Naked stats and fight value for the actor's level (plain numbers when the table has no row).</summary>
		public static void SetLevelStats(Actor a)
		{
			Dictionary<string, string> row = null;
			foreach (Dictionary<string, string> r in Tables.Get("t_actor_attribute"))
				if (Tables.Int(r, "profession", -1) == (int)a.profession && Tables.Int(r, "level", -1) == a.level)
					row = r;
			List<int> p = a.battle_propertys;
			p[(int)PropertyType.Strength] = Tables.Int(row, "Strength", 10 + a.level);
			p[(int)PropertyType.Agility] = Tables.Int(row, "Agility", 10 + a.level);
			p[(int)PropertyType.Intelligence] = Tables.Int(row, "Intelligence", 10 + a.level);
			p[(int)PropertyType.Spirit] = Tables.Int(row, "Spirit", 10 + a.level);
			p[(int)PropertyType.HPBase] = Tables.Int(row, "HPBase", 100 + 20 * a.level);
			p[(int)PropertyType.HPFinal] = p[(int)PropertyType.HPBase];
			p[(int)PropertyType.HPNow] = p[(int)PropertyType.HPBase];
			p[(int)PropertyType.PhysicalDamage] = 10 + 2 * a.level;
			p[(int)PropertyType.Defence] = 5 + a.level;
			a.fight_value = 100 * a.level;
		}

		/// <summary>t_skill id of (group, level), or -1.</summary>
		public static int SkillId(int group, int level)
		{
			foreach (Dictionary<string, string> r in Tables.Get("t_skill"))
				if (Tables.Int(r, "skill_group_id", -2) == group && Tables.Int(r, "level", -2) == level)
					return Tables.Int(r, "id", -1);
			return -1;
		}

		/// <summary>The actor's skill ids: its level's normal attack (t_actor_attribute) and its three set skills.</summary>
		public static List<int> ActorSkillIds(Actor a)
		{
			List<int> ids = new List<int>();
			foreach (Dictionary<string, string> r in Tables.Get("t_actor_attribute"))
				if (Tables.Int(r, "profession", -1) == (int)a.profession && Tables.Int(r, "level", -1) == a.level)
					ids.Add(SkillId(Tables.Int(r, "skillgroupid", -1), Tables.Int(r, "skilllevel", 1)));
			foreach (ActorSkill s in a.setting_actorskills.skills)
				ids.Add(s.skillgroupid < 0 ? -1 : SkillId(s.skillgroupid, Math.Max(1, s.skilllevel)));
			return ids;
		}

		/// <summary>Three offline players with one hero each, so friends, arena and rankings have someone to show.</summary>
		public static void CreateBots()
		{
			string[] names = { "Aldric", "Brenna", "Corwin" };
			for (int i = 0; i < names.Length; i++)
			{
				Account acc = new Account { Name = "#bot" + i, Password = Guid.NewGuid().ToString() };
				PlayerState p = NewPlayer(acc);
				acc.Player = p;
				p.IsBot = true;
				p.ChooseCfg = i % 4;
				CreateFirstHero(p, names[i], i % 2, i);
				p.Info.level = 5 + 5 * i;
				foreach (Actor a in p.Actors)
				{
					a.level = p.Info.level;
					SetLevelStats(a);
				}
				p.Formations[FormationType.PVP_FIGHT_FORMA].actors.Add(new FormationActor { actor_guid = p.Actors[0].guid });
			}
		}

		// ---- shared moves: currencies, items, equipment (each sends what the client needs) ----

		/// <summary>param: for a monster's drop (DropAdd) its battle index, which the client's battle field keys the drop by.</summary>
		public static void AddCoin(Session s, long delta, CoinAddType why, int param = 0)
		{
			s.P.Info.coin += delta;
			s.Send(new CoinUp { coin = (int)s.P.Info.coin, type = why, param = param });
		}

		public static void AddDiamonds(Session s, long delta, TokenAddType why)
		{
			s.P.Info.diamonds += delta;
			s.Send(new TokenUp { token = (int)s.P.Info.diamonds, type = why });
		}

		/// <summary>Pays a price named by a table's price_type ("coin", "crystal", "honor", "brave"); false if short.</summary>
		public static bool Pay(Session s, string priceType, long amount)
		{
			Player i = s.P.Info;
			switch (priceType)
			{
				case "crystal":
					if (i.diamonds < amount)
						return false;
					AddDiamonds(s, -amount, TokenAddType.TokenBuyItem);
					return true;
				case "honor":
					if (i.honor < amount)
						return false;
					i.honor -= amount;
					s.Send(new HonorUp { honor = (int)i.honor });
					return true;
				case "brave":
				case "token":
					if (i.babel_token < amount)
						return false;
					i.babel_token -= amount;
					s.Send(new BabelTokenUp { babeltoken = (int)i.babel_token });
					return true;
				default:
					if (i.coin < amount)
						return false;
					AddCoin(s, -amount, CoinAddType.BuyItem);
					return true;
			}
		}

		public static Result ShortOf(string priceType)
		{
			switch (priceType)
			{
				case "crystal":
					return Result.E_CRYSTAl_NOT_ENOUGH;
				case "honor":
					return Result.E_HONOR_NOT_ENOUGH;
				case "brave":
				case "token":
					return Result.E_BRAVE_NOT_ENOUGH;
				default:
					return Result.E_COIN_NOT_ENOUGH;
			}
		}

		/// <summary>Adds count of item cfg (one stack per cfg) and sends AddCommonItem with the stack's new total.</summary>
		public static Item AddItem(Session s, int cfg, int count, ItemAddType why, List<NotifyItem> notify)
		{
			Item it = s.P.FindItemByCfg(cfg);
			if (it == null)
			{
				it = new Item { guid = NewGuid(), cfgindex = cfg, count = 0, level = 1, market_type = MarketType.e_market_invalid };
				s.P.Items[it.guid] = it;
			}
			it.count += count;
			AddCommonItem msg = new AddCommonItem { Type = why, source_guid = ulong.MaxValue };
			msg.items.Add(it);
			s.Send(msg);
			if (notify != null)
				notify.Add(new NotifyItem { guid = it.guid, count = count, type = why, source = ulong.MaxValue });
			return it;
		}

		public static EquipItem AddEquip(Session s, int cfg, ItemAddType why, List<NotifyItem> notify)
		{
			EquipItem e = NewEquip(cfg);
			s.P.Equips[e.guid] = e;
			s.Send(new AddEquipItem { equipments = e, Type = why, source_guid = ulong.MaxValue });
			if (notify != null)
				notify.Add(new NotifyItem { guid = e.guid, count = 1, type = why, source = ulong.MaxValue });
			return e;
		}

		/// <summary>Takes count from a stack: UpdateCommonItem, or DelCommonItem when it runs out.</summary>
		public static bool TakeItem(Session s, Item it, int count)
		{
			if (it == null || it.count < count)
				return false;
			it.count -= count;
			if (it.count <= 0)
			{
				s.P.Items.Remove(it.guid);
				s.Send(new DelCommonItem { guid = it.guid });
			}
			else
				s.Send(new UpdateCommonItem { item = it });
			return true;
		}

		/// <summary>Gives any id: currency ids (444..999), a t_equip id, or an item id.</summary>
		public static void Give(Session s, int id, int count, ItemAddType why, List<NotifyItem> notify)
		{
			Player i = s.P.Info;
			if (count <= 0 || id <= 0)
				return;
			switch ((ItemCurrency)id)
			{
				case ItemCurrency.ItemCurrency_Coins:
					AddCoin(s, count, CoinAddType.Reward);
					break;
				case ItemCurrency.ItemCurrency_Diadoms:
					AddDiamonds(s, count, TokenAddType.TokenReward);
					break;
				case ItemCurrency.ItemCurrency_Honor:
					i.honor += count;
					s.Send(new HonorUp { honor = (int)i.honor });
					break;
				case ItemCurrency.ItemCurrency_BabelToken:
					i.babel_token += count;
					s.Send(new BabelTokenUp { babeltoken = (int)i.babel_token });
					break;
				case ItemCurrency.ItemCurrency_FriendValue:
					i.friend_value += count;
					s.Send(new FriendValueUp { friend_value = i.friend_value });
					break;
				case ItemCurrency.ItemCurrency_Prestige:
					i.prestige += count;
					s.Send(new MilitaryRankDataChanged { military_rank = -1, take_mrank_reward_today = -1, donate_today = -1, player_prestige = i.prestige });
					break;
				default:
					if (Tables.Row("t_item", "id", id) == null && Tables.Row("t_equip", "id", id) != null)
					{
						for (int n = 0; n < count; n++)
							AddEquip(s, id, why, notify);
					}
					else
						AddItem(s, id, count, why, notify);
					return;
			}
			if (notify != null)
				notify.Add(new NotifyItem { guid = (ulong)id, count = count, type = why, source = ulong.MaxValue });
		}

		/// <summary>Gives a reward row's typed entries ("gold"/"coin", "crystal", "honor", "token", "item", "equip", "soul").</summary>
		public static void GiveTyped(Session s, string type, int value, int count, ItemAddType why, List<NotifyItem> notify)
		{
			switch (type)
			{
				case "gold":
				case "coin":
					Give(s, (int)ItemCurrency.ItemCurrency_Coins, count > 0 ? count : value, why, notify);
					break;
				case "crystal":
					Give(s, (int)ItemCurrency.ItemCurrency_Diadoms, count > 0 ? count : value, why, notify);
					break;
				case "honor":
					Give(s, (int)ItemCurrency.ItemCurrency_Honor, count > 0 ? count : value, why, notify);
					break;
				case "token":
				case "brave":
					Give(s, (int)ItemCurrency.ItemCurrency_BabelToken, count > 0 ? count : value, why, notify);
					break;
				case "equip":
					for (int n = 0; n < Math.Max(1, count); n++)
						AddEquip(s, value, why, notify);
					break;
				case "soul":
					Souls.AddGlyph(s, value);
					break;
				case "item":
					AddItem(s, value, Math.Max(1, count), why, notify);
					break;
			}
		}

		/// <summary>
		/// Sends the "you got" list, then OpResult(S_OK, ItemOp, DelayNotify): the client collects the list and
		/// shows it when such an OpResult arrives.
		/// </summary>
		public static void Notify(Session s, List<NotifyItem> notify)
		{
			if (notify.Count == 0)
				return;
			NotifyItemList msg = new NotifyItemList();
			msg.items.AddRange(notify);
			s.Send(msg);
			s.Op(Result.S_OK, LogicOpType.ItemOp, ItemOpType.DelayNotify);
		}

		/// <summary>Player experience; level-ups follow t_guide (level, exp) or 100 x level.</summary>
		public static void AddPlayerExp(Session s, int exp, int param = 0)
		{
			Player i = s.P.Info;
			i.exp += exp;
			bool up = false;
			int from = i.level;
			while (true)
			{
				int need = Tables.Int(Tables.Row("t_guide", "level", i.level), "exp", 100 * i.level);
				if (need <= 0 || i.exp < need || i.level >= 60)
					break;
				i.exp -= need;
				i.level++;
				s.P.TalentPoints[0]++;
				s.P.TalentPoints[1]++;
				up = true;
			}
			if (up)
			{
				s.Send(new LevelUp { level = i.level, exp = i.exp, battle_talent_left_points = s.P.TalentPoints[0], product_talent_left_points = s.P.TalentPoints[1] });
				Rewards.LevelReached(s, from, i.level);
			}
			else
				s.Send(new ExpUp { exp = i.exp, param = param });
		}

		/// <summary>Hero experience; level-ups follow t_actor_attribute.exp of the class or 100 x level.</summary>
		public static void AddActorExp(Session s, Actor a, int exp)
		{
			a.exp += exp;
			bool up = false;
			while (a.level < 80)
			{
				int need = 100 * a.level;
				foreach (Dictionary<string, string> r in Tables.Get("t_actor_attribute"))
					if (Tables.Int(r, "profession", -1) == (int)a.profession && Tables.Int(r, "level", -1) == a.level)
						need = Tables.Int(r, "exp", need);
				if (need <= 0 || a.exp < need)
					break;
				a.exp -= need;
				a.level++;
				up = true;
			}
			if (up)
				Bags.SendLevelUp(s, a);
			else
				s.Send(new ActorExpUp { guid = a.guid, exp = a.exp });
		}
	}
}
