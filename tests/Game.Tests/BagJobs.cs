// Job tests of the bag: bag and equipment and the Horadric cube, through the game's own panels and managers.
using System;
using System.Collections.Generic;
using Beltefen;
using Game;
using Start;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class BagJobs
	{
		static string NewAccount()
		{
			return "b" + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		static bool Run(Func<bool> done, double seconds = 20)
		{
			return GameStart.Run(null, done, seconds);
		}

		/// <summary>Raises the player to level through the game's debug command (modules such as smelting and the cube open by level).</summary>
		static void LevelTo(int level)
		{
			Game.Game.player.GameMasterCommand("lvup " + (level - Game.Game.player.Level));
			Assert.True(Run(() => Game.Game.player.Level == level), GameStart.Tail());
			// The level rewards' results come after the level; let them arrive.
			Run(() => false, 1);
		}

		static ItemInBank SlotOf(Bank bank, ulong guid)
		{
			return Array.Find(bank.m_ItemArray, s => s.m_Guid == guid);
		}

		static Bank OpenBank()
		{
			// As the town's bank building does (TownManager.OnBankClicked).
			Bank bank = Global.GetUiManager().OpenPanel(UI_NAME.BANK, true).GetComponent<Bank>();
			bank.OnShow();
			// The page is rebuilt on the next frame.
			int frame = Time.frameCount;
			Run(() => Time.frameCount > frame + 1, 5);
			return bank;
		}

		/// <summary>The operation results PlayerManager hands on (their notify lines are muted while the newbie guide runs).</summary>
		static List<Result> WatchResults(ItemOpType only = ItemOpType.Default)
		{
			List<Result> results = new List<Result>();
			Game.Game.player.OnOperationResult += (r, logic, op) =>
			{
				// Given an operation, late results of others (the level rewards') are left out.
				if (only == ItemOpType.Default || op == only)
					results.Add(r);
			};
			return results;
		}

		[Fact]
		public void BankEquipThenSellTwo()
		{
			GameStart.Veteran("b");
			LevelTo(4);
			BagManager bag = Game.Game.bag;
			ActorData hero = Game.Game.player.GetActor(0);
			Bank bank = OpenBank();
			int pieces = bag.GetAllEquipmentInBag().Count;
			Assert.Equal(pieces + "/" + bag.m_CurMaxEquipCount, bank.m_Count.text);

			// The hero's own class piece: its tips, "wear".
			Equipment own = bag.GetAllEquipmentInBag().Find(e => e.m_EquipmentData.profession == hero.profession);
			EquipmentSlot slot = Game.Game.equipmentmgr.GetEquipmentSlotByType(own.m_EquipmentData.equipmentType, hero.guid);
			ulong before = hero.GetEquipmentOnSlot(slot);
			SlotOf(bank, own.guid).OnClick();
			EquipmentTips tips = GameStart.Shown<EquipmentTips>();
			Assert.Equal(own.m_EquipmentData.name, tips.m_EquipmentName.text);
			Assert.True(tips.m_OperationBar.m_WearButton.isEnabled);
			// Compare it with what the hero wears there.
			tips.m_OperationBar.OnCompareClicked();
			EquipmentCompare compare = GameStart.Shown<EquipmentCompare>();
			Assert.Equal(own.m_EquipmentData.name, compare.m_Me.m_EquipmentName.text);
			Assert.Equal(hero.name + "装备的" + Game.Game.equipmentmgr.GetSlotName(slot), compare.m_WhoWearWhere.text);
			Assert.Equal(bag.GetEquipmentAllByGuid(before).m_EquipmentData.name, compare.m_OnBody.m_EquipmentName.text);
			compare.OnCompareClosed();
			tips.m_OperationBar.OnWearClicked();
			Assert.True(Run(() => hero.GetEquipmentOnSlot(slot) == own.guid), GameStart.Tail());
			Assert.Null(GameStart.Shown<EquipmentTips>());
			Assert.NotNull(bag.GetEquipmentEquipedByGuid(own.guid));
			// What was worn there went back to the bag; the page shows it instead of the new piece.
			int nowInBag = pieces - 1 + (before == ulong.MaxValue ? 0 : 1);
			Assert.True(Run(() => bank.m_Count.text == nowInBag + "/" + bag.m_CurMaxEquipCount), bank.m_Count.text);
			Assert.Null(SlotOf(bank, own.guid));

			// Sell two plain pieces from their tips.
			long coin = Game.Game.player.Coin;
			List<Equipment> plain = bag.GetAllEquipmentInBag().FindAll(e => e.identified != 0 && e.m_EquipmentData.quality == Quality.QUALITY_NORMAL);
			for (int i = 0; i < 2; i++)
			{
				SlotOf(bank, plain[i].guid).OnClick();
				Assert.True(GameStart.Shown<EquipmentTips>().m_OperationBar.m_BtnSell.isEnabled);
				GameStart.Shown<EquipmentTips>().m_OperationBar.OnSellClicked();
				ulong sold = plain[i].guid;
				Assert.True(Run(() => bag.GetEquipmentAllByGuid(sold) == null), GameStart.Tail());
			}
			int price = plain[0].m_EquipmentData.coins + plain[1].m_EquipmentData.coins;
			Assert.True(Run(() => Game.Game.player.Coin == coin + price), "coin " + Game.Game.player.Coin + " was " + coin);
			Assert.True(Run(() => bank.m_Count.text == (nowInBag - 2) + "/" + bag.m_CurMaxEquipCount), bank.m_Count.text);
		}
		[Fact]
		public void ItemTipsUseSellOpenThenBagExtensionToItsLimit()
		{
			GameStart.ToMain(NewAccount(), "pw");
			BagManager bag = Game.Game.bag;
			Bank bank = OpenBank();
			bank.OnItemTabClicked();
			Game.Item potion = bag.GetAllPotion().Find(i => i.data.id == 1);
			Assert.True(Run(() => SlotOf(bank, potion.guid) != null));

			// Use one from its tips (right button), then sell the rest (left button).
			SlotOf(bank, potion.guid).OnClick();
			ItemTips tips = GameStart.Shown<ItemTips>();
			Assert.Equal(potion.data.name, tips.m_TName.text);
			Assert.Equal("[b]使用[/b]", tips.m_RightType.text);
			tips.OnRightClicked();
			Assert.True(Run(() => bag.GetItemByGuid(potion.guid).count == 4), GameStart.Tail());
			long coin = Game.Game.player.Coin;
			SlotOf(bank, potion.guid).OnClick();
			GameStart.Shown<ItemTips>().OnLeftClicked();
			Assert.True(Run(() => bag.GetItemByGuid(potion.guid) == null && Game.Game.player.Coin == coin + 4 * potion.data.coins), GameStart.Tail());
			Assert.Null(SlotOf(bank, potion.guid));

			// Open a whole stack of boxes from their tips ("open all"): each gives its gold and loot.
			Game.Item box = bag.GetAllBox()[0];
			int boxes = box.count;
			coin = Game.Game.player.Coin;
			int pieces = bag.GetAllEquipmentInBag().Count;
			Assert.True(Run(() => SlotOf(bank, box.guid) != null));
			SlotOf(bank, box.guid).OnClick();
			Assert.Equal("[b]打开全部[/b]", GameStart.Shown<ItemTips>().m_LeftType.text);
			GameStart.Shown<ItemTips>().OnLeftClicked();
			Assert.True(Run(() => bag.GetItemByGuid(box.guid) == null && bag.GetAllEquipmentInBag().Count == pieces + boxes), GameStart.Tail());
			Assert.True(Run(() => Game.Game.player.Coin == coin + 100 * boxes), GameStart.Tail());

			// Extend the equipment bag: +5 for 50 crystals each, until the top capacity, where the bank stops offering it.
			bank.OnEquipmentTabClicked();
			Assert.True(Run(() => bank.m_Count.text == bag.GetAllEquipmentInBag().Count + "/" + bag.m_CurMaxEquipCount), bank.m_Count.text);
			int max = bag.m_MaxEquipExtendCount;
			int extended = 0, tries = 0;
			Game.Game.player.OnOperationResult += (r, logic, op) =>
			{
				if (op != ItemOpType.ExtendBank) return;
				tries++;
				if (r == Result.S_OK) extended++;
			};
			while (bag.m_CurMaxEquipCount < max)
			{
				int cur = bag.m_CurMaxEquipCount;
				bank.OnBagExtendClicked();
				ExtendBagTips extend = GameStart.Shown<ExtendBagTips>();
				Assert.Equal(bag.GetAllEquipmentInBag().Count + "/" + cur, extend.m_Current.text);
				extend.OnOkClick();
				Assert.True(Run(() => bag.m_CurMaxEquipCount == cur + 5), GameStart.Tail());
				Assert.True(Run(() => bank.m_Count.text.EndsWith("/" + (cur + 5))), bank.m_Count.text);
			}
			Assert.True(Run(() => extended == 10), "extended " + extended);
			bank.OnBagExtendClicked();
			Assert.Null(GameStart.Shown<ExtendBagTips>());
			Run(() => false, 0.5);
			Assert.Equal(10, tries);
		}

		[Fact]
		public void IdentifySmeltAndSellByQuality()
		{
			GameStart.ToMain(NewAccount(), "pw");
			LevelTo(4);
			BagManager bag = Game.Game.bag;
			Bank bank = OpenBank();
			List<Result> results = WatchResults();
			List<Result> identify = WatchResults(ItemOpType.Identify);

			// An unidentified piece opens the simple tips; identify it (a second try is refused by the tips: nothing is sent).
			Equipment unknown = bag.GetAllEquipmentInBag().Find(e => e.identified == 0);
			SlotOf(bank, unknown.guid).OnClick();
			EquipSimpleTips simple = GameStart.Shown<EquipSimpleTips>();
			Assert.Null(GameStart.Shown<EquipmentTips>());
			Assert.Equal(Game.Game.equipmentmgr.GetEquipmentTypeName(unknown.m_EquipmentData.equipmentType), simple.m_EquipName.text);
			simple.OnIdentify();
			// The update comes before the operation's result: wait for both.
			Assert.True(Run(() => bag.GetEquipmentAllByGuid(unknown.guid).identified == 1 && identify.Count == 1), GameStart.Tail());
			simple.OnIdentify();
			Run(() => false, 0.5);
			Assert.Single(identify);
			SlotOf(bank, unknown.guid).OnClick();
			Assert.Equal(unknown.m_EquipmentData.name, GameStart.Shown<EquipmentTips>().m_EquipmentName.text);

			// Smelt it from its tips: it goes, a material comes.
			Assert.True(GameStart.Shown<EquipmentTips>().m_OperationBar.m_BtnSmelt.isEnabled);
			int ore = bag.GetItemCount(101);
			GameStart.Shown<EquipmentTips>().m_OperationBar.OnSmeltClicked();
			Assert.True(Run(() => bag.GetEquipmentAllByGuid(unknown.guid) == null && bag.GetItemCount(101) == ore + 1), GameStart.Tail());

			// The filter panel: all plain (white) pieces, sold at once.
			bank.OnSellSmeltClicked();
			BankFilterPanel filter = GameStart.Shown<BankFilterPanel>();
			int plain = bag.GetAllEquipmentInBag().FindAll(e => e.m_EquipmentData.quality == Quality.QUALITY_NORMAL).Count;
			Assert.True(plain >= 2);
			filter.OnFilterOptionColorToggleWhite();
			Assert.Equal(plain.ToString(), filter.m_ColorCount[0].text);
			filter.SellFiltered();
			Assert.Null(GameStart.Shown<BankFilterPanel>());
			Assert.True(Run(() => bag.GetAllEquipmentInBag().FindAll(e => e.m_EquipmentData.quality == Quality.QUALITY_NORMAL).Count == 0), GameStart.Tail());
			Assert.True(Run(() => bank.m_Count.text == bag.GetAllEquipmentInBag().Count + "/" + bag.m_CurMaxEquipCount), bank.m_Count.text);

			// Nothing chosen: the request goes out empty and the server's refusal is shown.
			bank.OnSellSmeltClicked();
			GameStart.Shown<BankFilterPanel>().SmeltFiltered();
			Assert.True(Run(() => results.Contains(Result.E_ITEM_NOT_EXIST)), GameStart.Tail());
		}

		[Fact]
		public void ReplaceUnwearBuildsAndAWrongSlot()
		{
			GameStart.Veteran("b");
			BagManager bag = Game.Game.bag;
			ActorData hero = Game.Game.player.GetActor(0);
			EquipmentSlot weapon = EquipmentSlot.EQUIPMENT_MAIN_WEAPON;
			ulong legend = hero.GetEquipmentOnSlot(weapon);
			Assert.NotEqual(ulong.MaxValue, legend);

			// The worn piece's tips as the hero screen opens them for a slot (ActorEquipmentInfo.OnEquipmentInActorInfoClicked).
			Equipment worn = bag.GetEquipmentAllByGuid(legend);
			Assert.True(worn.IsEquipedToActor());
			EquipmentTips tips = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_TIPS, false).GetComponent<EquipmentTips>();
			tips.ShowTips(worn, true, false, false, false, UI_NAME.UI_NAME_MAX);
			tips.ShowOperation(worn, hero.guid, weapon, hero.m_ActiveEquipBuildNum);
			Assert.Equal("装备于" + hero.name, tips.m_EquipedTo.text);
			Assert.True(tips.m_OperationBar.m_UnwearButton.isEnabled);
			Assert.False(tips.m_OperationBar.m_BtnSell.isEnabled);

			// "Replace": the selector lists the hero's pieces for the slot; the class weapon goes on, the worn one to the bag.
			tips.m_OperationBar.OnWearClicked();
			EquipmentSelectList selector = GameStart.Shown<EquipmentSelectList>();
			EquipmentInSelectList row = Row<EquipmentInSelectList>(selector, r => true);
			Equipment other = bag.GetEquipmentAllByGuid(row.m_Guid);
			Assert.Equal(worn.m_EquipmentData.equipmentType, other.m_EquipmentData.equipmentType);
			row.OnClicked();
			Assert.True(Run(() => hero.GetEquipmentOnSlot(weapon) == other.guid && bag.GetEquipmentInBagByGuid(legend) != null), GameStart.Tail());
			Assert.True(Run(() => bag.GetEquipmentAllByGuid(other.guid).IsEquipedToActor()), GameStart.Tail());

			// "Unwear" from the new piece's tips (the active build takes the plain request): it goes to the bag.
			tips = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_TIPS, false).GetComponent<EquipmentTips>();
			tips.ShowTips(bag.GetEquipmentAllByGuid(other.guid), true, false, false, false, UI_NAME.UI_NAME_MAX);
			tips.ShowOperation(bag.GetEquipmentAllByGuid(other.guid), hero.guid, weapon, hero.m_ActiveEquipBuildNum);
			tips.m_OperationBar.OnUnwearClicked();
			// The reply first, the build's update (which unmarks the piece) after it.
			Assert.True(Run(() => hero.GetEquipmentOnSlot(weapon) == ulong.MaxValue && bag.GetEquipmentInBagByGuid(other.guid) != null
				&& bag.GetEquipmentAllByGuid(other.guid).m_BuildId == -1), GameStart.Tail());

			// Another build (the hero screen equips into its selected build): the build requests; the piece is marked for that build.
			int build = hero.m_ActiveEquipBuildNum == 0 ? 1 : 0;
			bag.Equip(hero.guid, legend, weapon, build);
			Assert.True(Run(() => hero.m_BuildEquipment[build, (int)weapon] == legend), GameStart.Tail());
			Assert.Equal(build, bag.GetEquipmentAllByGuid(legend).m_BuildId);
			Assert.Equal(ulong.MaxValue, hero.GetEquipmentOnSlot(weapon));
			// Making that build active (as the hero screen's "activate" does).
			ActiveEquipBuild active = new ActiveEquipBuild();
			active.actor_guid = hero.guid;
			active.buildnum = build;
			Game.Game.network.Send(active);
			Assert.True(Run(() => hero.m_ActiveEquipBuildNum == build), GameStart.Tail());
			bag.Unequip(hero.guid, weapon, build == 0 ? 1 : 0);
			bag.Unequip(hero.guid, weapon, 3);
			Assert.True(Run(() => hero.m_BuildEquipment[3, (int)weapon] == ulong.MaxValue && bag.GetEquipmentAllByGuid(legend).m_BuildId == build), GameStart.Tail());

			// A slot the hero has not: the server refuses it.
			Equipment piece = bag.GetAllEquipmentInBag().Find(e => e.m_EquipmentData.profession == Class.InvalidProfession);
			List<Result> results = WatchResults();
			bag.Equip(hero.guid, piece.guid, EquipmentSlot.EQUIPMENT_MAX, -1);
			Assert.True(Run(() => results.Contains(Result.E_EQUIP_CLASS_ERROR)), GameStart.Tail());
			Assert.NotNull(bag.GetEquipmentInBagByGuid(piece.guid));
		}

		[Fact]
		public void AutoSellAndSmeltSettingsAreKept()
		{
			string account = NewAccount();
			GameStart.ToMain(account, "pw");
			PlayerManager p = Game.Game.player;
			// What BattleOption.OnOkClicked does with its toggles (sell white and blue, smelt yellow; 40% potion limit).
			p.SetHpRevertInBattle(40);
			p.SetSellAuto(new List<int> { 0, 1 });
			p.SetSmeltAuto(new List<int> { 2 });
			p.SaveAuto();
			Run(() => false, 1);

			GameStart.ToMain(account, "pw");
			p = Game.Game.player;
			Assert.True(p.GetSellAuto(Quality.QUALITY_NORMAL));
			Assert.True(p.GetSellAuto(Quality.QUALITY_MAGICAL));
			Assert.False(p.GetSellAuto(Quality.QUALITY_RARE));
			Assert.True(p.GetSmeltAuto(Quality.QUALITY_RARE));
			Assert.False(p.GetSmeltAuto(Quality.QUALITY_NORMAL));
			Assert.Equal(40, p.GetHpRevertInBattle());
		}
		/// <summary>Use item from the battle result: a boss win while the bag holds the boss's first-kill box; the result's
		/// label claims it (one box of the stack is opened, a waiting panel covers the screen until the reply).</summary>
		[Fact]
		public void BossWinOpensItsBoxFromTheResult()
		{
			// Scene 0 fully explored, so the next scene's boss may be challenged.
			Start.Player player = GameStart.Veteran("b", s => s.Info.scene_explored = 100);
			BagManager bag = Game.Game.bag;
			MonsterType boss = Game.Game.MonsterTypemgr.GetMonsterType(Game.Game.scenemgr.GetScene(1).m_BossIdPool[0]);
			ItemData drop = Game.Game.itemmgr.GetItemData(boss.m_FirstKillDropItem.Find(id => Game.Game.itemmgr.GetItemData(id) != null && Game.Game.itemmgr.GetItemData(id).type == "box"));
			Game.Item box = bag.GetItemByGuid(bag.GetItemGuidByID(drop.id));

			SceneInfo info = Global.GetUiManager().OpenPanel(UI_NAME.SCENE_INFO).GetComponent<SceneInfo>();
			info.SetScene(1);
			info.OnChallengeBossClicked();
			Assert.True(GameStart.Run(player, () => Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.BATTEL_RESULT) != null, 30), GameStart.Tail());
			Game.BattleResult result = Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.BATTEL_RESULT).GetComponent<Game.BattleResult>();
			Assert.True(Run(() => result.m_CommonLabel.text == "[b]获得奖励![/b]", 5), result.m_CommonLabel.text + "\n" + GameStart.Tail());
			Assert.True(result.m_Box.gameObject.activeSelf);
			Assert.Equal("[b]点击领取奖励[/b]", result.m_ClickLable.text);
			Run(() => false, 1);
			long coin = Game.Game.player.Coin;
			int boxes = bag.GetItemByGuid(box.guid).count;
			Assert.True(boxes > 1);

			result.OnClickLabel();
			Assert.Null(Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.BATTEL_RESULT));
			Assert.True(Global.GetUiManager().IsPanelOpen(UI_NAME.WAITING_PANEL));
			Assert.True(Run(() => bag.GetItemByGuid(box.guid).count == boxes - 1), GameStart.Tail());
			Assert.True(Run(() => !Global.GetUiManager().IsPanelOpen(UI_NAME.WAITING_PANEL)), GameStart.Tail());
			Assert.True(Run(() => Game.Game.player.Coin > coin), GameStart.Tail());
		}

		/// <summary>The tips' share: a bag piece's link goes into the battle tab's chat input, is sent, comes back in the
		/// chat, and a click on it opens the linked piece (from the server) in tips that only compare (no share of a link).</summary>
		[Fact]
		public void ShareAPieceIntoTheChatAndOpenItsLink()
		{
			GameStart.Veteran("b");
			BagManager bag = Game.Game.bag;
			Bank bank = OpenBank();
			Equipment piece = bag.GetAllEquipmentInBag().Find(e => e.identified != 0);
			SlotOf(bank, piece.guid).OnClick();
			EquipmentTips tips = GameStart.Shown<EquipmentTips>();
			int frame = Time.frameCount;
			Run(() => Time.frameCount > frame + 1, 5);
			Assert.True(tips.m_OperationBar.m_ShareButton.isEnabled);

			tips.m_OperationBar.OnShareClicked();
			Assert.Null(GameStart.Shown<EquipmentTips>());
			Assert.Equal("battle", Global.GetMainUi().GetTab());
			Transform container = GameObject.FindGameObjectWithTag("BattleTab").transform.Find("Battle/DownSidePanel/Container");
			Assert.True(container.Find("Tabs/tabChat").GetComponent<UIToggle>().value);
			ChatHandler chat = Global.GetMainUi().m_ChatHandler;
			UIInput input = chat.GetComponent<UIInput>();
			Assert.True(input.isSelected && chat.gameObject.activeInHierarchy);
			string link = "[url=e:" + Game.Game.player.Guid + "," + piece.guid + "]" + Game.Game.equipmentmgr.GetColorBBCodeForQuality(piece.m_EquipmentData.quality)
				+ "[" + piece.m_EquipmentData.name + "][-][/url]";
			Assert.Equal(link, input.value);

			// Sent as the chat's send button does; the server's echo shows it after the sender's name.
			frame = Time.frameCount;
			Run(() => Time.frameCount > frame + 1, 5);
			chat.OnSubmit();
			Assert.Equal("", input.value);
			Assert.True(Run(() => chat.textList.paragraphs.Count > 0 && chat.textList.paragraphs[chat.textList.paragraphs.Count - 1].EndsWith(link)), GameStart.Tail());

			// A click on the link (the engine's OnClick on the chat text): the server's copy of the piece in compare-only tips.
			typeof(ChatEvent).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(chat.textList.GetComponent<ChatEvent>(), null);
			Assert.True(Run(() => GameStart.Shown<EquipmentTips>() != null), GameStart.Tail());
			EquipmentTips linked = GameStart.Shown<EquipmentTips>();
			Assert.Equal(piece.m_EquipmentData.name, linked.m_EquipmentName.text);
			Assert.NotNull(Game.Game.hyper.GetEquipment(piece.guid));
			Assert.False(linked.m_OperationBar.m_ShareButton.isEnabled);
			Assert.False(linked.m_OperationBar.m_BtnSell.isEnabled);
			Assert.True(linked.m_OperationBar.m_CompareButton.isEnabled);

			// A second click within the cache's time opens the kept copy at once, without asking the server.
			Global.GetUiManager().ClosePanel(UI_NAME.EQUIPMENT_TIPS);
			Assert.Null(GameStart.Shown<EquipmentTips>());
			typeof(ChatEvent).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(chat.textList.GetComponent<ChatEvent>(), null);
			Assert.Equal(piece.m_EquipmentData.name, GameStart.Shown<EquipmentTips>().m_EquipmentName.text);
		}

		static T Row<T>(Component list, Func<T, bool> match) where T : Component
		{
			foreach (T t in list.GetComponentsInChildren<T>())
				if (t.gameObject.activeInHierarchy && match(t)) return t;
			return null;
		}

		[Fact]
		public void HoradricSocketEnhanceGemsAndLegendaryGem()
		{
			GameStart.Veteran("b");
			LevelTo(10);
			BagManager bag = Game.Game.bag;
			Bank bank = OpenBank();
			Equipment sword = bag.GetAllEquipmentInBag().Find(e => e.m_EquipmentData.gem_slot_count > 0);
			Game.Item ruby = bag.GetAllGem().Find(i => i.data.quality == 0);

			// Open its hole from the equipment tips (SlotTips): no hole item, so it costs coins.
			SlotOf(bank, sword.guid).OnClick();
			GameStart.Shown<EquipmentTips>().OnGemSlot0Clicked();
			SlotTips hole = GameStart.Shown<SlotTips>();
			Assert.Equal("0/1", hole.m_Cost.text);
			long coin = Game.Game.player.Coin;
			hole.OnOk();
			Assert.True(Run(() => bag.GetEquipmentAllByGuid(sword.guid).slots[0].state == 1 && Game.Game.player.Coin == coin - 100), GameStart.Tail());

			// Enhance it in the cube, opened from its tips.
			SlotOf(bank, sword.guid).OnClick();
			EquipmentTipsOperation bar = GameStart.Shown<EquipmentTips>().m_OperationBar;
			Assert.True(bar.m_HoradicButton.isEnabled);
			bar.OnEnhanceClicked();
			Horadric cube = GameStart.Shown<Horadric>();
			Assert.Equal("[b]" + sword.m_EquipmentData.name + "[/b]", cube.m_EnhanceName.text);
			Assert.Equal("100", cube.m_Consume[0].transform.Find("Coin").GetComponent<UILabel>().text);
			Assert.Equal("5/1", cube.m_Consume[0].transform.Find("ItemCount").GetComponent<UILabel>().text);
			cube.OnOkClicked();
			Assert.True(Run(() => cube.m_EnhanceName.text == "[b]" + sword.m_EquipmentData.name + "+1[/b]"), cube.m_EnhanceName.text + "\n" + GameStart.Tail());
			Assert.Equal("4/2", cube.m_Consume[0].transform.Find("ItemCount").GetComponent<UILabel>().text);
			Assert.Equal(1, bag.GetEquipmentAllByGuid(sword.guid).m_EnhanceLevel);

			// Embed a gem in the open hole (the cube's gem tab from the tips), then take it out again.
			cube.OnCloseClicked();
			bank = OpenBank();
			SlotOf(bank, sword.guid).OnClick();
			GameStart.Shown<EquipmentTips>().m_OperationBar.OnEmbedChlicked();
			cube = GameStart.Shown<Horadric>();
			Assert.Equal("点击孔槽进行宝石镶嵌操作", cube.m_EmbedTips.text);
			cube.OnSlotClicked(0);
			ItemSelectList picker = GameStart.Shown<ItemSelectList>();
			Row<ItemInSelectList>(picker, r => r.m_SrcItemGuid == ruby.guid).OnClicked();
			Assert.True(Run(() => bag.GetEquipmentAllByGuid(sword.guid).slots[0].state == 2 && bag.GetItemCount(ruby.data.id) == 4), GameStart.Tail());
			Assert.Null(GameStart.Shown<ItemSelectList>());
			Assert.Equal(cube, GameStart.Shown<Horadric>());
			Run(() => false, 0.7);
			cube.OnSlotClicked(0);
			Assert.True(Run(() => bag.GetEquipmentAllByGuid(sword.guid).slots[0].state == 1 && bag.GetItemCount(ruby.data.id) == 5), GameStart.Tail());

			// Gem compose: two lesser gems each (t_gem_data, as GemContent counts them): 5 rubies offer two, and two are made
			// from 4 for the cost shown.
			Run(() => false, 0.7);
			cube.OnFunctionClick(CommonDefine.eFunctionType.eGemCompose);
			cube.m_Panel[2].GetComponent<GemTableUi>().OnGemBlueClicked();
			GemItem gem = Row<GemItem>(cube.m_Panel[2].GetComponent<GemTableUi>().m_ClassContent, g => true);
			Assert.Equal("2", gem.m_Count.text);
			gem.OnMax();
			int better = bag.GetItemCount(202);
			coin = Game.Game.player.Coin - int.Parse(gem.m_Cost.text);
			gem.OnCompose();
			Assert.True(Run(() => bag.GetItemCount(202) == better + 2 && bag.GetItemCount(ruby.data.id) == 1), GameStart.Tail());
			Assert.Equal(coin, Game.Game.player.Coin);

			// A legendary gem of the bag: picked in the cube's legendary tab and raised a level.
			cube.OnFunctionClick(CommonDefine.eFunctionType.eGlyphGemEnhance);
			cube.OnSourceSlotClick();
			picker = GameStart.Shown<ItemSelectList>();
			Game.Item stone = bag.GetAllGlyphGem()[0];
			Row<ItemInSelectList>(picker, r => r.m_SrcItemGuid == stone.guid).OnClicked();
			Assert.Equal("1", cube.m_Level.text);
			Run(() => false, 0.7);
			cube.OnOkClicked();
			Assert.True(Run(() => bag.GetItemByGuid(stone.guid).level == 2), GameStart.Tail());
			Assert.True(Run(() => cube.m_Level.text == "2"), cube.m_Level.text);

			// The legendary gem handbook (the town's handbook button): one row with the Bloodstone, whose tips open from it.
			cube.OnCloseClicked();
			LegendPanel book = Global.GetUiManager().OpenPanel(UI_NAME.HANDBOOK_PANEL, true).GetComponent<LegendPanel>();
			book.OnShow();
			LegendGroup group = Row<LegendGroup>(book.m_ListGridRoot, g => true);
			Assert.Equal(stone.data.name, group.m_GlyphGemName[0].text);
			Assert.False(group.m_GlyphGemIcon[1].parent.gameObject.activeSelf);
			group.OnClickedGlyph0();
			Assert.Equal(stone.data.name, GameStart.Shown<ItemTips>().m_TName.text);
			Assert.Equal("1/5", GameStart.Shown<ItemTips>().m_GlyphLevel.text);
		}
		[Fact]
		public void HoradricExchangeThreeAlikePieces()
		{
			GameStart.ToMain(NewAccount(), "pw");
			LevelTo(10);
			BagManager bag = Game.Game.bag;
			List<Result> results = WatchResults(ItemOpType.Exchange);
			// The cube from the town's cube building (TownManager.OnHoradricClicked), on its exchange tab.
			Horadric cube = Global.GetUiManager().OpenPanel(UI_NAME.HORADRIC_PANEL, true).GetComponent<Horadric>();
			cube.OnShow(ulong.MaxValue, -1, CommonDefine.eFunctionType.eEquipEnhance, true, false);
			cube.OnFunctionClick(CommonDefine.eFunctionType.eEquipExchange);

			// Fewer than three chosen: the cube refuses by itself (nothing is sent).
			cube.OnOkClicked();
			Run(() => false, 0.5);
			Assert.Empty(results);

			// Three alike pieces, one per source slot, each picked in the equipment selector.
			List<ulong> picked = new List<ulong>();
			Action[] add = { cube.OnAddSrc0, cube.OnAddSrc1, cube.OnAddSrc2 };
			for (int i = 0; i < 3; i++)
			{
				add[i]();
				EquipmentSelectList selector = GameStart.Shown<EquipmentSelectList>();
				EquipmentInSelectList row = Row<EquipmentInSelectList>(selector, r => !picked.Contains(r.m_Guid));
				picked.Add(row.m_Guid);
				row.OnClicked();
				Assert.Null(GameStart.Shown<EquipmentSelectList>());
				Assert.Equal(1, cube.m_ExchangeItem[i].transform.childCount);
			}
			Equipment first = bag.GetEquipmentAllByGuid(picked[0]);
			Assert.All(picked, g => Assert.Equal(first.m_EquipmentData.equipmentType, bag.GetEquipmentAllByGuid(g).m_EquipmentData.equipmentType));
			Assert.Equal(first.m_EquipmentData.step + "阶", cube.m_DesItem.transform.Find("Level").GetComponent<UILabel>().text);
			int pieces = bag.GetAllEquipmentInBag().Count;
			cube.OnHunMark();
			cube.OnOkClicked();
			Assert.True(Run(() => results.Contains(Result.S_OK)), GameStart.Tail());
			Assert.True(Run(() => bag.GetAllEquipmentInBag().Count == pieces - 2), GameStart.Tail());
			Assert.All(picked, g => Assert.Null(bag.GetEquipmentAllByGuid(g)));
			Assert.Contains(bag.GetAllEquipmentInBag(), e => e.m_EquipmentData.profession == Class.Hunter);
		}
		[Fact]
		public void LegendaryGemIntoItsSocketAndOut()
		{
			GameStart.Veteran("b");
			LevelTo(10);
			BagManager bag = Game.Game.bag;
			List<Result> results = WatchResults(ItemOpType.Detach);
			Bank bank = OpenBank();
			Equipment socketed = bag.GetAllEquipmentInBag().Find(e => e.m_EquipmentData.glyph_gem_slot.Exists(t => t >= 0));
			bank.OnGlyhTabClicked();
			Game.Item stone = bag.GetAllGlyphGem()[0];
			int stones = stone.count;
			Assert.True(Run(() => SlotOf(bank, stone.guid) != null));

			// The gem's tips: "embed", pick the piece in the equipment selector (only pieces with a fitting socket are listed).
			SlotOf(bank, stone.guid).OnClick();
			ItemTips tips = GameStart.Shown<ItemTips>();
			Assert.Equal("[b]镶嵌[/b]", tips.m_RightType.text);
			Assert.Equal("能镶嵌到攻击宝石孔", tips.m_SlotDesc.text);
			tips.OnRightClicked();
			EquipmentSelectList selector = GameStart.Shown<EquipmentSelectList>();
			EquipmentInSelectList row = Row<EquipmentInSelectList>(selector, r => true);
			Assert.Equal(socketed.guid, row.m_Guid);
			row.OnClicked();
			Assert.True(Run(() => bag.GetEquipmentAllByGuid(socketed.guid).m_GlyphGemId == stone.data.id), GameStart.Tail());
			Assert.True(Run(() => bag.GetItemByGuid(stone.guid) == null || bag.GetItemByGuid(stone.guid).count == stones - 1), GameStart.Tail());
			// The piece's tips opened on the way show the gem in its legendary line.
			EquipmentTips equipTips = GameStart.Shown<EquipmentTips>();
			Assert.True(Run(() => equipTips.m_Skill[0].text.StartsWith("[b]" + Game.Game.equipmentmgr.GetLegendAttrData(stone.data.extra_data_id).m_name)), equipTips.m_Skill[0].text);

			// In a comparison the socket is not for use: nothing is sent.
			equipTips.m_OperationBar.OnCompareClicked();
			int sent = results.Count;
			GameStart.Shown<EquipmentCompare>().m_Me.OnGlyphSlotClicked();
			Run(() => false, 0.5);
			Assert.Equal(sent, results.Count);
			GameStart.Shown<EquipmentCompare>().OnCompareClosed();

			// From the piece's own tips the socket gives the gem back.
			equipTips.OnGlyphSlotClicked();
			Assert.True(Run(() => bag.GetEquipmentAllByGuid(socketed.guid).m_GlyphGemId == -1), GameStart.Tail());
			Assert.True(Run(() => bag.GetItemCount(stone.data.id) == stones), GameStart.Tail());
		}
	}
}
