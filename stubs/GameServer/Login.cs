// Stand-in for the game's server: login, character creation, the 9-stage data load and the small player records.

using System;
using System.Collections.Generic;

namespace GameServer
{
	using Beltefen;

	public static class Login
	{
		/// <summary>The client version the client sends (LoginSceneManager.AskLogin); another value makes every login E_LOGIN_VERSION.</summary>
		public static string Version = "0.1.29";

		public static void Register()
		{
			Server.On<LoginRequest>(OnLogin);
			Server.On<DataLoadRequest>(OnDataLoad);
			Server.On<NamingPlayer>(OnNaming);
			Server.On<ChooseActor>(OnChooseActor);
			Server.On<CreatePlayer>(OnCreatePlayer);
			Server.On<Beltefen.NewbieGuide>((s, m) =>
			{
				if (m.guide_content >= 0 && m.guide_content < 64)
					s.P.Info.guide_bitmap |= 1UL << m.guide_content;
			});
			Server.On<MainThreadQuest>((s, m) => s.P.Info.main_thread_step = m.step);
			Server.On<ButtonMsg>((s, m) => { lock (s.P.Clicks) s.P.Clicks.Add(m.msg); });
			Server.On<PlayerSuggestion>((s, m) =>
			{
				s.P.Suggestions.Add(m.suggestion ?? string.Empty);
				Console.WriteLine("  suggestion: " + m.suggestion);
			});
			Server.On<GameMasterCommand>(OnGameMaster);
		}

		/// <summary>
		/// S_OK for a known account with a created player, E_LOGIN_NOPLAYER for a new account (created here) or one
		/// without a player yet, E_LOGIN_PASSWORD for a wrong password, E_LOGIN_VERSION for another client version,
		/// E_LOGIN_NOACCOUNT for an empty account name.
		/// </summary>
		static void OnLogin(Session s, LoginRequest m)
		{
			LoginReply reply = new LoginReply { version = Version };
			Account acc;
			if (m.version != Version)
				reply.result = Result.E_LOGIN_VERSION;
			else if (string.IsNullOrEmpty(m.account))
				reply.result = Result.E_LOGIN_NOACCOUNT;
			else if (World.Accounts.TryGetValue(m.account, out acc))
			{
				if (acc.Password != (m.password ?? string.Empty))
					reply.result = Result.E_LOGIN_PASSWORD;
				else
				{
					Bind(s, acc);
					reply.result = acc.Player.Created ? Result.S_OK : Result.E_LOGIN_NOPLAYER;
				}
			}
			else
			{
				acc = new Account { Name = m.account, Password = m.password ?? string.Empty };
				acc.Player = World.NewPlayer(acc);
				World.Accounts[acc.Name] = acc;
				Bind(s, acc);
				reply.result = Result.E_LOGIN_NOPLAYER;
			}
			Console.WriteLine("  account " + m.account + ": " + (reply.result == Result.S_OK ? "S_OK" : reply.result.ToString()));
			s.Send(reply);
		}

		static void Bind(Session s, Account acc)
		{
			if (acc.Player.Online != null && acc.Player.Online != s)
				acc.Player.Online.Conn.Disconnect(0);
			s.Account = acc;
			acc.Player.Online = s;
			acc.Player.BattlePaused = false;
			acc.Player.BattleSteps.Clear();
		}

		static Result CheckName(PlayerState p, string name)
		{
			if (string.IsNullOrEmpty(name) || name.Length < 2 || name.Length > 8)
				return Result.E_UNDESIRABLE_LENGTH_NAME;
			PlayerState other = World.FindByName(name);
			if (other != null && other != p)
				return Result.E_USED_NAME;
			return Result.E_OK;
		}

		static void OnNaming(Session s, NamingPlayer m)
		{
			s.Send(new NamingPlayerReply { result = CheckName(s.P, m.name) });
		}

		static void OnChooseActor(Session s, ChooseActor m)
		{
			if (s.P.Created)
				return;
			s.P.ChooseCfg = m.cfgid >= 0 && m.cfgid < (int)Class.CLASS_MAX ? m.cfgid : 0;
			s.P.ChooseEquipCfg = m.equipment_config_id;
			s.P.ChooseSlot = m.slot;
		}

		/// <summary>CreatePlayerReply, then the hero's equipment (BlockEquip), AddActor, the team and the starter bag.</summary>
		static void OnCreatePlayer(Session s, CreatePlayer m)
		{
			PlayerState p = s.P;
			if (p.Created)
			{
				s.Send(new CreatePlayerReply { result = Result.E_PLAYER_EXIT });
				return;
			}
			Result check = CheckName(p, m.name);
			if (check != Result.E_OK)
			{
				s.Send(new CreatePlayerReply { result = check == Result.E_USED_NAME ? Result.E_PLAYER_CREATE_FAILED : check });
				return;
			}
			HashSet<ulong> before = new HashSet<ulong>(p.Equips.Keys);
			HashSet<ulong> beforeItems = new HashSet<ulong>(p.Items.Keys);
			Actor hero = World.CreateFirstHero(p, m.name, m.gender, m.icon_index);
			s.Send(new CreatePlayerReply { result = Result.E_OK });
			BlockEquip worn = new BlockEquip { guid = p.Guid };
			foreach (EquipItem e in p.Equips.Values)
				if (!before.Contains(e.guid) && e.actor_owner != ulong.MaxValue)
					worn.equiped_equipments.Add(e);
			s.Send(worn);
			s.Send(new AddActor { owner_guid = p.Guid, actor = hero });
			Actors.SendSkills(s, hero);
			CommonFormationUpdate team = new CommonFormationUpdate();
			team.commonactors.AddRange(p.Team);
			s.Send(team);
			foreach (EquipItem e in p.Equips.Values)
				if (!before.Contains(e.guid) && e.actor_owner == ulong.MaxValue)
					s.Send(new AddEquipItem { equipments = e, Type = ItemAddType.ACTORGENERATE, source_guid = ulong.MaxValue });
			AddCommonItem items = new AddCommonItem { Type = ItemAddType.LOADADD, source_guid = ulong.MaxValue };
			foreach (Item it in p.Items.Values)
				if (!beforeItems.Contains(it.guid))
					items.items.Add(it);
			if (items.items.Count > 0)
				s.Send(items);
			MailDataList mails = new MailDataList();
			mails.mails.AddRange(p.Mails);
			s.Send(mails);
			Souls.SendGlyphSet(s);
			MonsterPetList pets = new MonsterPetList();
			pets.pet.AddRange(p.Pets);
			s.Send(pets);
		}

		/// <summary>Pushes the stage's data messages, then DataLoadReply for the same stage.</summary>
		static void OnDataLoad(Session s, DataLoadRequest m)
		{
			PlayerState p = s.P;
			switch (m.data_to_load)
			{
				case DataLoadEnum.BAG:
					s.Send(new Bag { guid = p.Guid, is_begin = true });
					BagItem items = new BagItem { guid = p.Guid };
					items.items.AddRange(p.Items.Values);
					s.Send(items);
					BagEquip bag = new BagEquip { guid = p.Guid };
					BlockEquip worn = new BlockEquip { guid = p.Guid };
					foreach (EquipItem e in p.Equips.Values)
						(e.actor_owner == ulong.MaxValue ? bag.equipments : worn.equiped_equipments).Add(e);
					s.Send(bag);
					s.Send(worn);
					Souls.SendGlyphSet(s);
					s.Send(new Bag
					{
						guid = p.Guid, is_begin = false,
						cur_max_item_count = p.BagMax[0], cur_max_equip_count = p.BagMax[1], cur_max_glyph_count = p.BagMax[2],
						max_extend_item_count = Bags.MaxCount(p, 0), max_extend_equip_count = Bags.MaxCount(p, 1), max_extend_glyph_count = Bags.MaxCount(p, 2)
					});
					s.Send(new BagExtendData { guid = p.Guid, bag_type = 1, cur_max_count = p.BagMax[3], max_extend_count = Bags.MaxCount(p, 3) });
					break;
				case DataLoadEnum.ACTOR:
					PlayerActorsList list = new PlayerActorsList { guid = p.Guid };
					list.actors.AddRange(p.Actors);
					s.Send(list);
					foreach (KeyValuePair<ulong, List<UseMedicOption>> kv in p.Medic)
					{
						MedicOptionSetting medic = new MedicOptionSetting { guid = kv.Key };
						medic.Setting.AddRange(kv.Value);
						s.Send(medic);
					}
					break;
				case DataLoadEnum.MONSTERPET:
					MonsterPetList pets = new MonsterPetList();
					pets.pet.AddRange(p.Pets);
					s.Send(pets);
					break;
				case DataLoadEnum.PLAYER:
					s.Send(p.ToMessage());
					Talents.SendTalents(s);
					Rewards.RefreshSignCounts(p);
					s.Send(p.Reward);
					s.Send(p.Day);
					s.Send(new ChargeStoreData { buy_coin_times = p.BuyCoinTimes });
					Onhook.SendAll(s);
					Stores.SendAll(s);
					s.Send(Battles.BabelDifficult(p));
					break;
				case DataLoadEnum.SCENE:
					MapScenes scenes = new MapScenes();
					foreach (Dictionary<string, string> row in Tables.Get("t_scene"))
						scenes.scenes.Add(new MapScene { id = Tables.Int(row, "id", 0), state = Invasion.StateOf(Tables.Int(row, "id", 0)) });
					s.Send(scenes);
					break;
				case DataLoadEnum.FORMATION:
					FormationListUpdate forms = new FormationListUpdate();
					forms.formation_list.AddRange(p.Formations.Values);
					s.Send(forms);
					CommonFormationUpdate team = new CommonFormationUpdate();
					team.commonactors.AddRange(p.Team);
					s.Send(team);
					break;
				case DataLoadEnum.MAIL:
					MailDataList mails = new MailDataList();
					mails.mails.AddRange(p.Mails);
					s.Send(mails);
					break;
				case DataLoadEnum.SERVERTIME:
					s.Send(new ServerTime { time = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
					break;
				case DataLoadEnum.OFFLINEHOOKDATA:
					Onhook.SendOffline(s);
					break;
			}
			s.Send(new DataLoadReply { data_to_load = m.data_to_load });
		}

		/// <summary>The debug commands the client's chat and item maker send: addcoin, adddiamond, additem, addequip, addsoul,
		/// alvup, lvup (player level), killedbossid, addactor. An id not in its table (t_equip, t_glyph) gives nothing.</summary>
		static void OnGameMaster(Session s, GameMasterCommand m)
		{
			string[] w = (m.name ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries);
			int a = w.Length > 1 && int.TryParse(w[1], out a) ? a : 1;
			int b = w.Length > 2 && int.TryParse(w[2], out b) ? b : 1;
			List<NotifyItem> notify = new List<NotifyItem>();
			switch (w.Length > 0 ? w[0] : string.Empty)
			{
				case "addcoin":
					World.AddCoin(s, a, CoinAddType.GMReward);
					break;
				case "adddiamond":
					World.AddDiamonds(s, a, TokenAddType.TokenGMReward);
					break;
				case "additem":
					World.Give(s, a, b, ItemAddType.DROPADD, notify);
					break;
				case "addequip":
					if (Tables.Row("t_equip", "id", a) != null)
						World.AddEquip(s, a, ItemAddType.DROPADD, notify);
					break;
				case "addsoul":
					if (Tables.Row("t_glyph", "index", a) != null)
						Souls.AddGlyph(s, a);
					break;
				case "alvup":
					foreach (Actor actor in s.P.Actors)
					{
						actor.level = Math.Min(80, actor.level + a);   // the top level of t_actor_attribute and AddActorExp
						Bags.SendLevelUp(s, actor);
					}
					break;
				case "lvup":
					s.P.Info.level += a;
					s.Send(new LevelUp { level = s.P.Info.level, exp = s.P.Info.exp, battle_talent_left_points = s.P.TalentPoints[0], product_talent_left_points = s.P.TalentPoints[1] });
					Rewards.LevelReached(s, s.P.Info.level - a, s.P.Info.level);
					break;
				case "killedbossid":
					s.P.Info.kill_boss_scene_id = a;
					PlayerInfo info = new PlayerInfo { attribute_name = "bkid" };
					info.attribute_value.Add(a);
					s.Send(info);
					break;
				case "addexp":
					World.AddPlayerExp(s, a);
					break;
				case "addactor":
					Actor hero = World.NewActor(s.P, s.P.Actors.Count % (int)Class.CLASS_MAX);
					s.P.Actors.Add(hero);
					s.Send(new AddActor { owner_guid = s.P.Guid, actor = hero });
					break;
			}
			World.Notify(s, notify);
		}
	}
}
