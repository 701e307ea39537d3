// Job tests of issue 11: bag and equipment (job 12) and the Horadric cube (job 13), through the game's own panels and managers.
using System;
using System.Collections.Generic;
using Beltefen;
using Game;
using Start;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class Jobs_i11
	{
		static string NewAccount()
		{
			return "b" + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		/// <summary>The active panel of type T under the UI root (null when none is shown).</summary>
		static T Shown<T>() where T : Component
		{
			foreach (T t in Global.GetUiRoot().GetComponentsInChildren<T>())
				if (t.gameObject.activeInHierarchy) return t;
			return null;
		}

		static bool Run(Func<bool> done, double seconds = 20)
		{
			return GameStart.Run(null, done, seconds);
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
			Run(() => bank.m_Count.text != string.Empty, 5);
			return bank;
		}

		/// <summary>The operation results PlayerManager hands on (their notify lines are muted while the newbie guide runs).</summary>
		static List<Result> WatchResults()
		{
			List<Result> results = new List<Result>();
			Game.Game.player.OnOperationResult += (r, logic, op) => results.Add(r);
			return results;
		}

		[Fact]
		public void BankEquipThenSellTwo()
		{
			GameStart.ToMain(NewAccount(), "pw");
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
			EquipmentTips tips = Shown<EquipmentTips>();
			Assert.Equal(own.m_EquipmentData.name, tips.m_EquipmentName.text);
			Assert.True(tips.m_OperationBar.m_WearButton.isEnabled);
			tips.m_OperationBar.OnWearClicked();
			Assert.True(Run(() => hero.GetEquipmentOnSlot(slot) == own.guid), GameStart.Tail());
			Assert.Null(Shown<EquipmentTips>());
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
				Shown<EquipmentTips>().m_OperationBar.OnSellClicked();
				ulong sold = plain[i].guid;
				Assert.True(Run(() => bag.GetEquipmentAllByGuid(sold) == null), GameStart.Tail());
			}
			int price = plain[0].m_EquipmentData.coins + plain[1].m_EquipmentData.coins;
			Assert.True(Run(() => Game.Game.player.Coin == coin + price), "coin " + Game.Game.player.Coin + " was " + coin);
			Assert.True(Run(() => bank.m_Count.text == (nowInBag - 2) + "/" + bag.m_CurMaxEquipCount), bank.m_Count.text);
		}
		[Fact]
		public void ItemTipsUseAndSellThenBagExtensionToItsLimit()
		{
			GameStart.ToMain(NewAccount(), "pw");
			BagManager bag = Game.Game.bag;
			Bank bank = OpenBank();
			List<Result> results = WatchResults();
			bank.OnItemTabClicked();
			Game.Item potion = bag.GetAllPotion().Find(i => i.data.id == 1);
			Assert.True(Run(() => SlotOf(bank, potion.guid) != null));

			// Use one from its tips (right button), then sell the rest (left button).
			SlotOf(bank, potion.guid).OnClick();
			ItemTips tips = Shown<ItemTips>();
			Assert.Equal(potion.data.name, tips.m_TName.text);
			Assert.Equal("[b]使用[/b]", tips.m_RightType.text);
			tips.OnRightClicked();
			Assert.True(Run(() => bag.GetItemByGuid(potion.guid).count == 4), GameStart.Tail());
			long coin = Game.Game.player.Coin;
			SlotOf(bank, potion.guid).OnClick();
			Shown<ItemTips>().OnLeftClicked();
			Assert.True(Run(() => bag.GetItemByGuid(potion.guid) == null && Game.Game.player.Coin == coin + 4 * potion.data.coins), GameStart.Tail());
			Assert.Null(SlotOf(bank, potion.guid));

			// Extend the equipment bag: +5 for 50 crystals each, until the top capacity, where the bank stops offering it.
			bank.OnEquipmentTabClicked();
			Assert.True(Run(() => bank.m_Count.text == bag.GetAllEquipmentInBag().Count + "/" + bag.m_CurMaxEquipCount), bank.m_Count.text);
			int max = bag.m_MaxEquipExtendCount;
			int oks = results.FindAll(r => r == Result.S_OK).Count;
			while (bag.m_CurMaxEquipCount < max)
			{
				int cur = bag.m_CurMaxEquipCount;
				bank.OnBagExtendClicked();
				ExtendBagTips extend = Shown<ExtendBagTips>();
				Assert.Equal(bag.GetAllEquipmentInBag().Count + "/" + cur, extend.m_Current.text);
				extend.OnOkClick();
				Assert.True(Run(() => bag.m_CurMaxEquipCount == cur + 5), GameStart.Tail());
				Assert.True(Run(() => bank.m_Count.text.EndsWith("/" + (cur + 5))), bank.m_Count.text);
			}
			Assert.Equal(oks + 10, results.FindAll(r => r == Result.S_OK).Count);
			int sent = results.Count;
			bank.OnBagExtendClicked();
			Assert.Null(Shown<ExtendBagTips>());
			Run(() => false, 0.5);
			Assert.Equal(sent, results.Count);
		}

		[Fact]
		public void IdentifySmeltAndSellByQuality()
		{
			GameStart.ToMain(NewAccount(), "pw");
			BagManager bag = Game.Game.bag;
			Bank bank = OpenBank();
			List<Result> results = WatchResults();

			// An unidentified piece opens the simple tips; identify it (a second try is refused by the tips: nothing is sent).
			Equipment unknown = bag.GetAllEquipmentInBag().Find(e => e.identified == 0);
			SlotOf(bank, unknown.guid).OnClick();
			EquipSimpleTips simple = Shown<EquipSimpleTips>();
			Assert.Null(Shown<EquipmentTips>());
			Assert.Equal(Game.Game.equipmentmgr.GetEquipmentTypeName(unknown.m_EquipmentData.equipmentType), simple.m_EquipName.text);
			simple.OnIdentify();
			Assert.True(Run(() => bag.GetEquipmentAllByGuid(unknown.guid).identified == 1), GameStart.Tail());
			int sent = results.Count;
			simple.OnIdentify();
			Run(() => false, 0.5);
			Assert.Equal(sent, results.Count);
			SlotOf(bank, unknown.guid).OnClick();
			Assert.Equal(unknown.m_EquipmentData.name, Shown<EquipmentTips>().m_EquipmentName.text);

			// Smelt it from its tips: it goes, a material comes.
			int ore = bag.GetItemCount(101);
			Shown<EquipmentTips>().m_OperationBar.OnSmeltClicked();
			Assert.True(Run(() => bag.GetEquipmentAllByGuid(unknown.guid) == null && bag.GetItemCount(101) == ore + 1), GameStart.Tail());

			// The filter panel: all plain (white) pieces, sold at once.
			bank.OnSellSmeltClicked();
			BankFilterPanel filter = Shown<BankFilterPanel>();
			int plain = bag.GetAllEquipmentInBag().FindAll(e => e.m_EquipmentData.quality == Quality.QUALITY_NORMAL).Count;
			Assert.True(plain >= 2);
			filter.OnFilterOptionColorToggleWhite();
			Assert.Equal(plain.ToString(), filter.m_ColorCount[0].text);
			filter.SellFiltered();
			Assert.Null(Shown<BankFilterPanel>());
			Assert.True(Run(() => bag.GetAllEquipmentInBag().FindAll(e => e.m_EquipmentData.quality == Quality.QUALITY_NORMAL).Count == 0), GameStart.Tail());
			Assert.True(Run(() => bank.m_Count.text == bag.GetAllEquipmentInBag().Count + "/" + bag.m_CurMaxEquipCount), bank.m_Count.text);

			// Nothing chosen: the request goes out empty and the server's refusal is shown.
			bank.OnSellSmeltClicked();
			Shown<BankFilterPanel>().SmeltFiltered();
			Assert.True(Run(() => results.Contains(Result.E_ITEM_NOT_EXIST)), GameStart.Tail());
		}

		[Fact]
		public void UnequipBuildsAndAWrongSlot()
		{
			GameStart.ToMain(NewAccount(), "pw");
			BagManager bag = Game.Game.bag;
			ActorData hero = Game.Game.player.GetActor(0);
			EquipmentSlot weapon = EquipmentSlot.EQUIPMENT_MAIN_WEAPON;
			ulong legend = hero.GetEquipmentOnSlot(weapon);
			Assert.NotEqual(ulong.MaxValue, legend);

			// Unequip (the active build takes the plain request): the piece goes to the bag.
			bag.Unequip(hero.guid, weapon, hero.m_ActiveEquipBuildNum);
			Assert.True(Run(() => hero.GetEquipmentOnSlot(weapon) == ulong.MaxValue), GameStart.Tail());
			Assert.NotNull(bag.GetEquipmentInBagByGuid(legend));

			// Another build: the build requests; the piece is marked for that build.
			int other = hero.m_ActiveEquipBuildNum == 0 ? 1 : 0;
			bag.Equip(hero.guid, legend, weapon, other);
			Assert.True(Run(() => hero.m_BuildEquipment[other, (int)weapon] == legend), GameStart.Tail());
			Assert.Equal(other, bag.GetEquipmentAllByGuid(legend).m_BuildId);
			Assert.Equal(ulong.MaxValue, hero.GetEquipmentOnSlot(weapon));
			// Making that build active (as the hero screen's "activate" does).
			ActiveEquipBuild active = new ActiveEquipBuild();
			active.actor_guid = hero.guid;
			active.buildnum = other;
			Game.Game.network.Send(active);
			Assert.True(Run(() => hero.m_ActiveEquipBuildNum == other), GameStart.Tail());
			bag.Unequip(hero.guid, weapon, other == 0 ? 1 : 0);
			bag.Unequip(hero.guid, weapon, 3);
			Assert.True(Run(() => hero.m_BuildEquipment[3, (int)weapon] == ulong.MaxValue && bag.GetEquipmentAllByGuid(legend).m_BuildId == other), GameStart.Tail());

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
	}
}
