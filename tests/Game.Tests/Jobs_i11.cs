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

		static string UpLine()
		{
			List<HUDText.Entry> entries = Global.GetMainUi().m_NotifyTextUp.entries;
			return entries.Count == 0 ? null : entries[entries.Count - 1].text;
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
	}
}
