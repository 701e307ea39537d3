// Tests of the reward jobs (quests, achievements, module unlocks, stores, draw, charge, VIP, sign-in, rewards, CDK), each through the game's own code after the start.
using System;
using System.Collections.Generic;
using System.Linq;
using Beltefen;
using Game;
using Player = Start.Player;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class RewardsJobs
	{
		/// <summary>
		/// A player who has played a while: made on the stand-in server with a hero and the newbie guide done (so no
		/// guide step mutes the notices or takes the screen) and the main-thread quests at their last, repeating step
		/// (COMMON), then logged in as an existing account to Main.
		/// </summary>
		static Player Veteran(Action<GameServer.PlayerState> setup = null)
		{
			return GameStart.Veteran("j16", setup);
		}

		/// <summary>The player's state on the stand-in server.</summary>
		static GameServer.PlayerState Server()
		{
			return GameServer.World.Find(Game.Game.player.Guid);
		}

		static bool Until(Player player, Func<bool> done, double seconds = 10)
		{
			return GameStart.Run(player, done, seconds);
		}

		/// <summary>The texts the main UI's upper notify line shows now.</summary>
		static List<string> Notes()
		{
			return Global.GetMainUi().m_NotifyTextUp.entries.Select(e => e.text).ToList();
		}

		static bool Noted(string text)
		{
			return Notes().Contains(text);
		}

		/// <summary>Waits for the item notice (NotifyPanelItem: it mutes the notify texts while shown) and closes it.</summary>
		static NotifyPanelItem CloseItemNotice(Player player)
		{
			Assert.True(Until(player, () => Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.NOTIFY_PANEL_ITEM) != null), Trigger() + GameStart.Tail());
			NotifyPanelItem notice = Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.NOTIFY_PANEL_ITEM).GetComponent<NotifyPanelItem>();
			notice.OnCloseClicked();
			Assert.False(Global.GetMainUi().m_MuteNotify);
			return notice;
		}

		static string Trigger()
		{
			SceneTrigger t = Game.Game.player.m_SceneTriggerManager;
			System.Reflection.BindingFlags f = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			return "step " + t.m_CurrentStep + " detail " + t.m_CurrentDetailStep + " paused " + typeof(SceneTrigger).GetField("m_Paused", f).GetValue(t) + " init " + typeof(SceneTrigger).GetField("m_Initialed", f).GetValue(t) + " boss " + Game.Game.player.HasDefeatedBossLevel + " msgs " + t.m_NotifyMessage.Count + " notify " + Global.GetUiManager().GetType().GetField("m_NowOpenNotify", f | System.Reflection.BindingFlags.Public)?.GetValue(Global.GetUiManager())?.GetType().GetField("uiName")?.GetValue(Global.GetUiManager().GetType().GetField("m_NowOpenNotify", f).GetValue(Global.GetUiManager())) + "\n";
		}

		static T Open<T>(UI_NAME name, bool exclusive = true) where T : Component
		{
			GameObject go = Global.GetUiManager().OpenPanel(name, exclusive);
			Assert.True(go != null, "panel " + name + " did not open\n" + GameStart.Tail());
			return go.GetComponent<T>();
		}

		static List<T> Rows<T>(UIGrid grid) where T : Component
		{
			return grid.GetChildList().Select(t => t.GetComponent<T>()).Where(c => c != null).ToList();
		}

		// A gift code the server knows is exchanged for its gold once (a second time is refused), one it does not
		// know is answered E_INVALID_CDKCODE; PlayerManager shows each answer.
		[Fact]
		public void CdkExchange()
		{
			Player player = Veteran();
			CDKExchange cdk = Open<CDKExchange>(UI_NAME.CDK_EXCHANGE);
			long coin = Game.Game.player.Coin;
			cdk.m_Input.value = "GIFT16";
			cdk.OnClickCDKExchange();
			Assert.True(Until(player, () => Noted("兑换成功！") && Game.Game.player.Coin >= coin + 500), GameStart.Tail());
			CloseItemNotice(player);
			cdk.OnClickCDKExchange();
			Assert.True(Until(player, () => Noted("您已经兑换过了！")), GameStart.Tail());
			cdk.m_Input.value = "NOSUCHCODE";
			cdk.OnClickCDKExchange();
			Assert.True(Until(player, () => Noted("无效兑换码！")), GameStart.Tail());
			cdk.OnClickCancel();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.CDK_EXCHANGE));
		}

		// The panel asks for the achievements, lists a class, a reached one is taken and its row shows done.
		[Fact]
		public void AchievementsListAndReward()
		{
			Player player = Veteran();
			AchievementUi ui = Open<AchievementUi>(UI_NAME.ACHIEVEMENT);
			Assert.True(Until(player, () => Game.Game.player.m_Achievement != null), GameStart.Tail());
			// Group 4 (reach level 1) is reached at once: its class shows the red dot when the panel is shown again.
			Assert.Contains(4, Game.Game.player.m_NewAchievement);
			ui.OnCloseClicked();
			ui = Open<AchievementUi>(UI_NAME.ACHIEVEMENT);
			Assert.True(ui.m_RedDot[0].activeSelf);
			Assert.Equal("0/35", ui.m_ProcessLable[0].text);

			ui.OnAchievementClass1Clicked();
			List<AchievementItem> items = Rows<AchievementItem>(ui.m_ClassContent.m_ListGridRoot);
			Assert.Equal(new[] { 4, 1 }, items.Select(i => i.m_GroupId).ToArray());
			Assert.True(items[0].m_TakeButton.activeSelf);
			Assert.False(items[1].m_TakeButton.activeSelf);
			Assert.Equal("[ffff00]进行中[-]", items[1].m_Action.text);

			long coin = Game.Game.player.Coin;
			items[0].OnRewardClicked();
			Assert.True(Until(player, () => Game.Game.player.GetAchievementGroup(4).achieve_rewardlevel == 1 && Game.Game.player.Coin == coin + 100), GameStart.Tail());
			Assert.Equal("[00ff00]已完成[-]", items[0].m_Action.text);
			Assert.Equal("5/35", ui.m_ProcessLable[0].text);
			Assert.DoesNotContain(4, Game.Game.player.m_NewAchievement);
			Assert.False(ui.m_RedDot[0].activeSelf);

			// Group 1 (level 5) is not reached: the server refuses and nothing changes.
			items[1].OnRewardClicked();
			Assert.False(Until(player, () => Game.Game.player.GetAchievementGroup(1).achieve_rewardlevel != 0, 1));
		}

		// Week sign day 1, month sign day 1 through the day's tips, a day not yet open, and a re-sign.
		[Fact]
		public void WeekAndMonthSign()
		{
			Player player = Veteran();
			Reward reward = Open<Reward>(UI_NAME.REWARD);
			WeekSignPanel week = reward.m_ContentPanel[0].GetComponent<WeekSignPanel>();
			List<WeekSignItem> days = Rows<WeekSignItem>(week.m_ListGridRoot);
			Assert.Equal(7, days.Count);
			Assert.True(days[0].m_Sign.gameObject.activeSelf);
			Assert.False(days[1].m_Sign.gameObject.activeSelf);
			long coin = Game.Game.player.Coin;
			days[0].OnClicked();
			Assert.True(Until(player, () => Game.Game.player.m_weekSignFlag == 1 && Game.Game.player.Coin == coin + 500), GameStart.Tail());
			Assert.True(days[0].m_Mask.gameObject.activeSelf);
			// Day 2 is not open yet: the server refuses it.
			days[1].OnClicked();
			Assert.False(Until(player, () => Game.Game.player.m_weekSignFlag != 1, 1));

			reward.OnFunctionClick(CommonDefine.eFunctionType.eMonthSign);
			MonthSignPanel_2 month = reward.m_ContentPanel[1].GetComponent<MonthSignPanel_2>();
			List<MonthSignItems_4In1> rows = Rows<MonthSignItems_4In1>(month.m_ItemRootGrid);
			Assert.Equal((Game.Game.RewardMgr.GetMonthRewardData().Count + 3) / 4, rows.Count);
			MonthSignItem_2 first = rows[0].m_items[0].GetComponent<MonthSignItem_2>();
			MonthSignItem_2 second = rows[0].m_items[1].GetComponent<MonthSignItem_2>();
			Assert.Equal("[b]登录1天[/b]", first.m_NameLabel.text);
			Assert.True(second.m_MaskSprite.gameObject.activeSelf);
			// A day not open shows its tips without the OK button.
			second.OnClick();
			// SignRewardTips_Normal is internal to the game: its buttons are pressed by message, as NGUI does.
			GameObject tips = Global.GetUiManager().OpenPanel(UI_NAME.SIGNREWARDTIPS_NORMAL, false);
			Assert.False(tips.transform.Find("Background/Button_OK").gameObject.activeSelf);
			tips.SendMessage("OnCloseButtonClicked");
			first.OnClick();
			Assert.True(tips.transform.Find("Background/Button_OK").gameObject.activeSelf);
			Assert.Equal("300", tips.transform.Find("Num").GetComponent<UILabel>().text);
			coin = Game.Game.player.Coin;
			tips.SendMessage("OnOKButtonClicked");
			Assert.True(Until(player, () => Game.Game.player.m_monthSignFlag == 1 && Game.Game.player.Coin == coin + 300), GameStart.Tail());
			Assert.True(first.m_SignedSprite.gameObject.activeSelf);
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.SIGNREWARDTIPS_NORMAL));

			// A re-sign takes the first past day not signed for 10 crystals (none on the 1st of a month).
			if (DateTime.Now.Day > 1)
			{
				long crystal = Game.Game.player.Diamonds;
				month.OnResignClicked();
				Assert.True(Until(player, () => Game.Game.player.m_monthSignFlag == 3 && Game.Game.player.Diamonds == crystal - 10), GameStart.Tail());
				Assert.True(second.m_SignedSprite.gameObject.activeSelf);
			}
		}

		// The activity tabs open within their dates; a reached reward is taken, one not reached is refused
		// by the server, and a row past its end date is refused by the item itself.
		[Fact]
		public void ActivityRewards()
		{
			Player player = Veteran();
			Reward reward = Open<Reward>(UI_NAME.REWARD);
			List<string> tabs = Rows<FunctionInList>(reward.m_FunList.m_ListGridRoot).Select(f => f.m_FunType.ToString()).ToList();
			Assert.Contains("eOpenServer", tabs);
			Assert.Contains("ePowerRace", tabs);
			Assert.DoesNotContain("ePvpRank", tabs);

			Assert.True(Game.Game.RewardMgr.CheckRewardSign(CommonDefine.eFunctionType.eOpenServer));
			Assert.True(Game.Game.player.RewardCheck());
			reward.OnFunctionClick(CommonDefine.eFunctionType.eOpenServer);
			ActivitySignPanel panel = reward.m_ContentPanel[2].GetComponent<ActivitySignPanel>();
			ActivitySignItem open = Rows<ActivitySignItem>(panel.m_ItemRootGrid).Single();
			Assert.True(open.m_SignButton.gameObject.activeSelf);
			Assert.Equal("[b]1/1[/b]", open.m_ProcessLabel.text);
			long coin = Game.Game.player.Coin;
			open.OnClicked();
			Assert.True(Until(player, () => Game.Game.player.m_OpenServerRewardFlag == 1 && Game.Game.player.Coin == coin + 1000), GameStart.Tail());
			Assert.True(Rows<ActivitySignItem>(panel.m_ItemRootGrid).Single().m_Mask.gameObject.activeSelf);
			CloseItemNotice(player);
			// The red dot of the tab goes once its reward is taken.
			Assert.False(Game.Game.RewardMgr.CheckRewardSign(CommonDefine.eFunctionType.eOpenServer));

			reward.OnFunctionClick(CommonDefine.eFunctionType.ePowerRace);
			ActivitySignItem race = Rows<ActivitySignItem>(panel.m_ItemRootGrid).Single();
			Assert.False(race.m_SignButton.gameObject.activeSelf);
			Assert.Equal("[b]Reach a power of 1000.[/b]", race.m_RequiredLabel.text);
			race.OnClicked();
			Assert.False(Until(player, () => Game.Game.player.m_PowerRaceRewardFlag != 0, 1));

			reward.OnFunctionClick(CommonDefine.eFunctionType.ePvpRank);
			ActivitySignItem past = Rows<ActivitySignItem>(panel.m_ItemRootGrid).Single(i => i.m_data.m_activityKey == "pvp_rank|2");
			past.OnClicked();
			Assert.True(Noted("活动已经结束，亲！"), "muted " + Global.GetMainUi().m_MuteNotify + " enabled " + Global.GetMainUi().m_NotifyTextUp.enabled + " guide " + Game.Game.player.m_SceneTriggerManager.m_CurrentStep + "\n" + GameStart.Tail());
		}

		// The gamble market lists its offers, one is bought and leaves the list, a refresh costs crystals and
		// counts; the potion shop buys two through BuyTips (which refuses to go below none); the crystal store lists
		// its equipment market; the arena shop sells
		// for honor until the honor is short.
		[Fact]
		public void Stores()
		{
			Player player = Veteran(p => p.Info.honor = 400);
			GoldStore store = Open<GoldStore>(UI_NAME.GOLD_STORE);
			Until(player, () => false, 0.1);
			List<MarketRandomItem> offers = Rows<MarketRandomItem>(store.m_RandomItemSelector.m_ListGridRoot);
			Assert.True(offers.Count > 1, GameStart.Tail());
			Assert.Equal("[0/10]", store.m_RefreshCount.text);
			Assert.Equal("5", store.m_RefreshCost.text);
			long coin = Game.Game.player.Coin, crystal = Game.Game.player.Diamonds;
			ulong bought = offers[0].m_Guid;
			offers[0].OnBuyClicked();
			Assert.True(Until(player, () => Rows<MarketRandomItem>(store.m_RandomItemSelector.m_ListGridRoot).Count == offers.Count - 1), GameStart.Tail());
			Assert.DoesNotContain(bought, Rows<MarketRandomItem>(store.m_RandomItemSelector.m_ListGridRoot).Select(o => o.m_Guid));
			Assert.True(Game.Game.player.Coin < coin || Game.Game.player.Diamonds < crystal);
			Assert.True(Until(player, () => Noted("操作成功！")), GameStart.Tail());
			// The bought offer is shown by the item notice, which mutes the notify texts until closed.
			CloseItemNotice(player);

			crystal = Game.Game.player.Diamonds;
			store.OnRefresh();
			Assert.True(Until(player, () => store.m_RefreshCount.text == "[1/10]"), GameStart.Tail());
			Assert.Equal(crystal - 5, Game.Game.player.Diamonds);
			Assert.Equal("10", store.m_RefreshCost.text);

			store.OnPotionTabClicked();
			Until(player, () => false, 0.1);
			List<MarketStaticItem> potions = Rows<MarketStaticItem>(store.m_StaticItemSelector.m_ListGridRoot);
			Assert.Equal(2, potions.Count);
			potions[0].OnBuyClicked();
			BuyTips tips = Global.GetUiManager().OpenPanel(UI_NAME.BUY_TIPS, false).GetComponent<BuyTips>();
			tips.OnDecCount();
			Assert.Contains("不能在减少了！", Notes());
			tips.OnAddCount();
			tips.OnAddCount();
			Assert.Equal("100", tips.m_Cost.text);
			int cfg = potions[0].m_itemData.m_EffectValue;
			int had = Game.Game.bag.GetItemCount(cfg);
			coin = Game.Game.player.Coin;
			tips.OnBuy();
			Assert.True(Until(player, () => Game.Game.bag.GetItemCount(cfg) == had + 2 && Game.Game.player.Coin == coin - 100), GameStart.Tail());

			// The crystal store's equipment tab lists the crystal equipment market.
			CrystalStore crystalStore = Open<CrystalStore>(UI_NAME.CRYSTAL_STORE);
			crystalStore.OnEquipTabClicked();
			List<MarketRandomItem> crystalOffers = Rows<MarketRandomItem>(crystalStore.m_RandomSelector.m_ListGridRoot);
			Assert.Equal(Game.Game.randomstore.GetEquips().Values.Count(e => e.market_type == MarketType.e_crystal_equip_market) + Game.Game.randomstore.GetItems().Values.Count(e => e.market_type == MarketType.e_crystal_equip_market), crystalOffers.Count);
			Assert.True(crystalOffers.Count > 1);
			Assert.Equal("[0/10]", crystalStore.m_RefreshCount.text);

			ArenaStore arena = Open<ArenaStore>(UI_NAME.ARENA_STORE);
			arena.OnShow();
			Assert.Equal("400", arena.m_TokenCount.text);
			MarketStaticItem piece = Rows<MarketStaticItem>(arena.m_EquipItemSelector.m_ListGridRoot).Single();
			int equips = Game.Game.bag.GetAllEquipmentInBag().Count;
			piece.OnBuyClicked();
			Assert.True(Until(player, () => arena.m_TokenCount.text == "100" && Game.Game.bag.GetAllEquipmentInBag().Count == equips + 1), GameStart.Tail());
			piece.OnBuyClicked();
			Assert.True(Until(player, () => Noted("荣誉不足！")), GameStart.Tail());
			Assert.Equal(100, Game.Game.player.Honor);
		}

		// A crystal draw brings a piece of equipment shown by NotifyPanelItem; a gold draw doubles the next
		// one's price, which the tips then show red when the coins are short, and the server refuses it.
		[Fact]
		public void Draw()
		{
			Player player = Veteran();
			DrawPanel draw = Open<DrawPanel>(UI_NAME.DRAW_PANEL);
			draw.OnShow();
			Assert.Equal("2500", draw.m_GoldOneCost.text);
			int equips = Game.Game.bag.GetAllEquipmentInBag().Count;
			long crystal = Game.Game.player.Diamonds;
			draw.OnCrystalDrawClick();
			CrystalDrawTips crystalTips = Global.GetUiManager().OpenPanel(UI_NAME.CRYSTAL_DRAW_TIPS, false).GetComponent<CrystalDrawTips>();
			Assert.Equal("200", crystalTips.m_Cost1.text);
			crystalTips.OnDrawOne();
			Assert.True(Until(player, () => Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.NOTIFY_PANEL_ITEM) != null), GameStart.Tail());
			Assert.Equal(equips + 1, Game.Game.bag.GetAllEquipmentInBag().Count);
			Assert.Equal(crystal - 200, Game.Game.player.Diamonds);
			NotifyPanelItem shown = Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.NOTIFY_PANEL_ITEM).GetComponent<NotifyPanelItem>();
			Assert.False(string.IsNullOrEmpty(shown.m_Name_.text));

			long coin = Game.Game.player.Coin;
			draw.OnGoldDrawClick();
			CommonDrawTips tips = Global.GetUiManager().OpenPanel(UI_NAME.COMMON_DRAW_TIPS, false).GetComponent<CommonDrawTips>();
			Assert.Equal("2500", tips.m_Cost.text);
			Assert.Equal(Color.green, tips.m_Cost.color);
			tips.OnOk();
			Assert.True(Until(player, () => draw.m_GoldOneCost.text == "5000" && Game.Game.player.Coin == coin - 2500), GameStart.Tail());
			draw.OnGoldDrawClick();
			Assert.Equal("5000", tips.m_Cost.text);
			Assert.Equal(Color.red, tips.m_Cost.color);
			tips.OnOk();
			Assert.True(Until(player, () => Noted("金币不足！")), GameStart.Tail());
			Assert.Equal(coin - 2500, Game.Game.player.Coin);
		}

		// The charge store lists the real-money items, whose click sends nothing (they are paid through the
		// SDK); a receipt the SDK reports is sent to the server, which never verifies it: refused, nothing granted.
		// A coin pack (crystals for gold) is bought through the same list.
		[Fact]
		public void ChargeStoreRefusesPayments()
		{
			Player player = Veteran();
			Global.GetMainUi().OnPlayerCrystalBuyClicked();
			ChargeStore store = Global.GetUiManager().OpenPanel(UI_NAME.CHARGE_STORE, false).GetComponent<ChargeStore>();
			Until(player, () => false, 0.1);
			List<ChargeItem> items = Rows<ChargeItem>(store.m_ChargeSelector.m_ListGridRoot);
			Assert.Equal(new[] { 1, 2 }, items.Select(c => c.m_ChargeItemId).ToArray());
			Assert.Equal("60 Crystals", items[0].transform.Find("Count/Label").GetComponent<UILabel>().text);
			Assert.Equal("¥RMB 6", items[0].transform.Find("Price/Label").GetComponent<UILabel>().text);
			Assert.Equal("首充奖励双倍！", store.m_ChargeTips.text);
			long crystal = Game.Game.player.Diamonds;
			int calls = PlatformSdk.Calls.Count;
			items[0].OnClicked();
			Assert.False(Until(player, () => PlatformSdk.Calls.Count > calls || Noted("支付验证失败！"), 1));

			MainSceneManager main = Camera.main.GetComponent<MainSceneManager>();
			main.JCC_PayInfo("acc|1|crystal_60|order-1|6");
			Camera.main.gameObject.SendMessage("JCC_PayInfo", "acc|1|crystal_60|order-1|6|sign|receipt|gid");
			Assert.True(Until(player, () => Noted("支付验证失败！")), "muted " + Global.GetMainUi().m_MuteNotify + " " + string.Join("|", Notes()) + " " + string.Join("|", PlatformSdk.Calls) + "\n" + Trigger() + GameStart.Tail());
			Assert.Contains("CCJ_PayVarifyResult(E_PAY_VERIFY_FAILED)", PlatformSdk.Calls);
			Camera.main.gameObject.SendMessage("JCC_PayInfo", "acc|1|no_such_product|order-2|6|sign|receipt|gid");
			Assert.True(Until(player, () => Noted("购买物品不存在！")), GameStart.Tail());
			Assert.Contains("CCJ_PayVarifyResult(E_PAY_ITEM_NOT_EXIST)", PlatformSdk.Calls);
			Assert.Equal(crystal, Game.Game.player.Diamonds);
			Assert.Equal(0, Game.Game.player.VipExp);

			store.OnCoinTabClicked();
			Until(player, () => false, 0.1);
			ChargeItem pack = Rows<ChargeItem>(store.m_ChargeSelector.m_ListGridRoot).Single();
			Assert.Equal("1000金币", pack.transform.Find("Count/Label").GetComponent<UILabel>().text);
			Assert.Equal("当前vip等级每日限购0/3次！", store.m_ChargeTips.text);
			long coin = Game.Game.player.Coin;
			pack.OnClicked();
			Assert.True(Until(player, () => store.m_ChargeTips.text == "当前vip等级每日限购1/3次！"), GameStart.Tail());
			Assert.True(Until(player, () => Game.Game.player.Coin == coin + 1000 && Game.Game.player.Diamonds == crystal - 10), GameStart.Tail());
		}

		// The VIP tab shows the level, the exp to the next one and the pages of privileges; a VIP takes the
		// day reward once a day.
		[Fact]
		public void Vip()
		{
			Player player = Veteran(p => { p.Info.vip_level = 2; p.Info.vip_exp = 400; });
			ChargeStore store = Open<ChargeStore>(UI_NAME.CHARGE_STORE);
			store.OnVipTabClicked();
			Until(player, () => false, 0.1);
			Assert.Equal("VIP:2", store.m_CurVipLevel.text);
			Assert.Equal("400/1000", store.m_VipExpCount.text);
			Assert.Equal("再冲值600成为VIP3", store.m_VipUpContent.text);
			Assert.Equal("VIP 1", store.m_VipPanel.m_VipTitle.text);
			List<VipTipsInList> tips = Rows<VipTipsInList>(store.m_VipPanel.m_TipList.m_ListGridRoot);
			Assert.True(tips.Count > 1);
			Assert.Equal("Buy gold 1 more times a day", tips[0].m_Info.text);
			store.m_VipPanel.OnBackClick();
			Assert.Equal("VIP 2", store.m_VipPanel.m_VipTitle.text);
			Assert.Equal("Buy gold 2 more times a day", Rows<VipTipsInList>(store.m_VipPanel.m_TipList.m_ListGridRoot)[0].m_Info.text);

			long crystal = Game.Game.player.Diamonds;
			store.m_VipPanel.OnDayReward();
			Assert.True(Until(player, () => Game.Game.player.Diamonds == crystal + 20), GameStart.Tail());
			CloseItemNotice(player);
			store.m_VipPanel.OnDayReward();
			Assert.True(Until(player, () => Noted("每日奖励已经领取过了！")), GameStart.Tail());
			Assert.Equal(crystal + 20, Game.Game.player.Diamonds);
		}

		// Rule: below VIP 1 the day reward is refused.
		[Fact]
		public void DayRewardNeedsVip()
		{
			Player player = Veteran();
			ChargeStore store = Open<ChargeStore>(UI_NAME.CHARGE_STORE);
			store.OnVipTabClicked();
			Until(player, () => false, 0.1);
			Assert.Equal("VIP:0", store.m_CurVipLevel.text);
			Assert.Equal("再冲值60成为VIP1", store.m_VipUpContent.text);
			long crystal = Game.Game.player.Diamonds;
			store.m_VipPanel.OnDayReward();
			Assert.True(Until(player, () => Noted("vip等级不足！")), GameStart.Tail());
			Assert.Equal(crystal, Game.Game.player.Diamonds);
		}

		// At level 1 the shop is locked (UiManager.OnUIGoTo tells the condition, the town's shop button shows
		// its lock, the formation button is hidden); the exp of an achievement brings level 2: the modules of level 2
		// open, their notices show one at a time (the first two here; not closable in their first 2 seconds), and the
		// shop opens.
		[Fact]
		public void ModuleUnlocks()
		{
			Player player = Veteran();
			ModuleOpener opener = Game.Game.player.m_ModuleOpener;
			GameObject shopButton = GameObject.Find("contentTown/TownPrefab/Shop");
			GameObject formationButton = Global.GetMainUi().transform.Find("contentTown/TownPrefab/Formation").gameObject;
			Assert.False(opener.GetIsOk(ModuleOpener.ModuleNameOfGame.SHOP));
			Assert.True(shopButton.transform.Find("Lock").gameObject.activeSelf);
			Assert.False(formationButton.activeSelf);
			string tips;
			Assert.False(Game.Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.SHOP, out tips));
			Global.GetUiManager().OnUIGoTo(CommonDefine.ChoiceType.eWihteStore);
			Assert.Equal("主英雄升级到2之后开启", tips);
			Assert.True(Noted(tips));
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.GOLD_STORE));

			AchievementUi ui = Open<AchievementUi>(UI_NAME.ACHIEVEMENT);
			Assert.True(Until(player, () => Game.Game.player.m_Achievement != null), GameStart.Tail());
			ui.OnCloseClicked();
			ui = Open<AchievementUi>(UI_NAME.ACHIEVEMENT);
			ui.OnAchievementClass1Clicked();
			Rows<AchievementItem>(ui.m_ClassContent.m_ListGridRoot).Single(r => r.m_GroupId == 4).OnRewardClicked();
			Assert.True(Until(player, () => Game.Game.player.Level == 2), GameStart.Tail());
			ui.OnCloseClicked();
			Assert.True(Until(player, () => opener.GetIsOk(ModuleOpener.ModuleNameOfGame.SHOP)), GameStart.Tail());
			Assert.False(shopButton.transform.Find("Lock").gameObject.activeSelf);
			Assert.True(formationButton.activeSelf);

			List<string> shown = new List<string>();
			for (int n = 0; n < 2; n++)
			{
				Assert.True(Until(player, () => Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.NOTIFY_PANEL_MODULE) != null), Trigger() + GameStart.Tail());
				NotifyPanelModule notice = Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.NOTIFY_PANEL_MODULE).GetComponent<NotifyPanelModule>();
				shown.Add(notice.m_ClickIcon.text);
				Assert.Single(notice.m_ModuleList.GetComponentsInChildren<ModuleInList>());
				notice.OnCloseClicked();
				Assert.True(notice.gameObject.activeSelf);
				Until(player, () => false, 2.1);
				notice.OnCloseClicked();
				Assert.False(notice.gameObject.activeInHierarchy);
			}
			Assert.Equal(new[] { "[b]Quick Equip opens.[/b]", "[b]Formation opens.[/b]" }, shown.ToArray());

			Global.GetUiManager().OnUIGoTo(CommonDefine.ChoiceType.eWihteStore);
			Assert.True(Global.GetUiManager().IsPanelOpen(UI_NAME.GOLD_STORE));
		}

		// The main-thread quest ticks once the main scene is handed over. At EQUIPMENT1 it waits for its boss;
		// when the boss of scene 1 is beaten (the game's GM command sets it) Cain asks to go on; a click on Cain plays
		// Cain's dialogue, and the quest moves to EQUIPMENT2 and tells the server.
		[Fact]
		public void MainThreadQuest()
		{
			Player player = Veteran(p => p.Info.main_thread_step = (int)SceneTriggerStep.EQUIPMENT1);
			SceneTrigger quest = Game.Game.player.m_SceneTriggerManager;
			Assert.True(Game.Game.player.m_MainSceneOk);
			Assert.Equal(SceneTriggerStep.EQUIPMENT1, quest.m_CurrentStep);
			Until(player, () => false, 0.3);
			Assert.Equal(0, quest.m_CurrentDetailStep);

			Game.Game.player.GameMasterCommand("killedbossid 1");
			CainSuggestion cain = GameObject.FindGameObjectWithTag("Cain").GetComponent<CainSuggestion>();
			Assert.True(Until(player, () => cain.m_Bubble.gameObject.activeSelf), Trigger() + GameStart.Tail());
			Assert.Equal(1, Game.Game.player.HasDefeatedBossLevel);
			Assert.Equal(101, quest.m_CurrentDetailStep);
			Assert.Equal("[ff6400]战胜了1-2的Boss，点击这里继续！[-][ffff00]（点击这里继续）[-]", cain.m_BubbleWord.text);

			cain.OnGoClicked();
			Assert.True(Until(player, () => quest.m_CurrentStep == SceneTriggerStep.EQUIPMENT2 && Server().Info.main_thread_step == (int)SceneTriggerStep.EQUIPMENT2), Trigger() + GameStart.Tail());
			Assert.Contains("player: dialogue", GameStart.Tail(400));

			// Boss 2 with better gear in the bag: Cain's dialogue 410 plays and the quest goes on to the change-equipment guide.
			Assert.True(Until(player, () => GameStart.Shown<DialogueUI>() == null), GameStart.Tail());
			Game.Game.player.GameMasterCommand("addequip 1041");
			Game.Game.player.GameMasterCommand("killedbossid 2");
			Assert.True(Until(player, () => quest.m_CurrentDetailStep == 101 && cain.m_Bubble.gameObject.activeSelf), Trigger() + GameStart.Tail());
			cain.OnGoClicked();
			Assert.True(Until(player, () => quest.m_CurrentStep > SceneTriggerStep.EQUIPMENT2 || quest.m_CurrentDetailStep is 7 or 8), Trigger() + GameStart.Tail());
			Assert.Contains("player: dialogue: \"You found better gear again", GameStart.Tail(2000));
		}

		// Challenges: the challenge list ticks after the main scene is handed over. The Cow King, the cow farm's boss,
		// falls in a fight of the farm (opened as the town's farm building opens it): the challenge is done, QuestNotify
		// tells it with its pick-one reward, ChooseReward takes the second piece, and closing the notice takes the
		// reward from the server (its gold and the chosen piece only). A second take brings nothing. Then Andariel's help
		// (the challenge book's help button) fights scene 7's boss, Andariel, and her quick kill does that challenge too.
		[Fact]
		public void ChallengeDoneNotifyAndChosenReward()
		{
			Player player = GameStart.Veteran("j16c", p => p.Info.kill_boss_scene_id = 6);
			ChallengesList challenges = Game.Game.player.m_ChallengeManager;
			Assert.False(challenges.IsDone(Challenges.KILL_COW_KING));
			TowerJobs.OpenFarm(UI_NAME.COW_FARM_INFO).OnCommonChallengeClick();
			Assert.True(Until(player, () => Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.QUEST_NOTIFY) != null, 20), GameStart.Tail());
			Assert.True(Until(player, () => (Server().Info.challenge_bitmap & 1) == 1), GameStart.Tail());
			QuestNotify notify = Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.QUEST_NOTIFY).GetComponent<QuestNotify>();
			Until(player, () => false, 0.1);
			Assert.Equal("任务完成", notify.m_Title.text);
			Assert.Equal("杀死奶牛王", notify.m_QuestName.text);
			Assert.Equal("[b]在奶牛关的战斗中，战胜奶牛王[/b]", notify.m_QuestDiscription.text);
			Assert.StartsWith("(G) x 1000", notify.m_Reward.text);
			Assert.EndsWith("(1/4)", notify.m_Reward.text);
			Assert.Equal("选择奖励", notify.m_ButtonLabel.text);

			long coin = Game.Game.player.Coin;
			int pieces = Game.Game.bag.GetAllEquipmentInBag().Count(e => e.m_EquipmentData.id == 1013);
			int others = Game.Game.bag.GetAllEquipmentInBag().Count(e => e.m_EquipmentData.id == 1011);
			notify.onOk();
			ChooseReward choose = Global.GetUiManager().OpenPanel(UI_NAME.CHOOSE_REWARD, false).GetComponent<ChooseReward>();
			Assert.True(choose.m_Button.All(b => b.activeSelf));
			choose.OnIcon2Clicked();
			Assert.True(Global.GetUiManager().IsPanelOpen(UI_NAME.EQUIP_SIMPLE_TIPS));
			choose.OnIcon2Choosed();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.CHOOSE_REWARD));
			Assert.Equal(1, challenges.m_RewardIndex);
			Assert.True(Until(player, () => (Server().Info.challenge_reward_bitmap & 1) == 1 && Game.Game.player.Coin >= coin + 1000
				&& Game.Game.bag.GetAllEquipmentInBag().Count(e => e.m_EquipmentData.id == 1013) == pieces + 1), GameStart.Tail());
			Assert.True(challenges.IsDone(Challenges.KILL_COW_KING));
			Assert.Equal(others, Game.Game.bag.GetAllEquipmentInBag().Count(e => e.m_EquipmentData.id == 1011));

			challenges.TakeReward(Challenges.KILL_COW_KING);
			Assert.False(Until(player, () => Game.Game.bag.GetAllEquipmentInBag().Count(e => e.m_EquipmentData.id == 1013) != pieces + 1, 1));

			// Within ten seconds of game time, which follows the wall clock as the server's script does.
			challenges.HelpChallenge(Challenges.KILL_ANDARIEL_IN_TIME);
			Assert.True(Until(player, () => (Server().Info.challenge_bitmap & 2) == 2, 20), GameStart.Tail());
			Assert.Equal(BattleType.BOSS_CHALLENGE, BattleJobs.Ground().m_BattleMode);
			Assert.True(Until(player, () => Game.Game.player.HasDefeatedBossLevel == 7), GameStart.Tail());
		}

		// Rules: the challenges the server keeps as done and taken are done after the login (one done but not taken
		// is not); a click on Cain's head with no bubble makes Cain talk (gossip in green), a click on the bubble sends it
		// away; the quest log opens from the battle screen's option button on its main-thread tab; Cain keeps quiet while a
		// panel is open.
		[Fact]
		public void ChallengeStateCainAndQuestLog()
		{
			Player player = GameStart.Veteran("j16k", p => { p.Info.challenge_bitmap = 6; p.Info.challenge_reward_bitmap = 4; });
			Assert.True(Game.Game.player.m_ChallengeManager.IsDone(Challenges.HELL_GATE_LEVEL3));
			Assert.False(Game.Game.player.m_ChallengeManager.IsDone(Challenges.KILL_ANDARIEL_IN_TIME));

			CainSuggestion cain = GameObject.FindGameObjectWithTag("Cain").GetComponent<CainSuggestion>();
			Assert.False(cain.m_Bubble.gameObject.activeSelf);
			// Half the gossip is about the scene fought in, and a scene may have none: Cain is asked until it talks.
			for (int n = 0; n < 20 && !cain.m_Bubble.gameObject.activeSelf; n++)
			{
				cain.OnHeadClicked();
				Until(player, () => cain.m_Bubble.gameObject.activeSelf, 0.2);
			}
			Assert.True(cain.m_Bubble.gameObject.activeSelf, GameStart.Tail());
			Assert.StartsWith("[00ff00]", cain.m_BubbleWord.text);
			cain.OnHeadClicked();
			Assert.True(Until(player, () => !cain.m_Bubble.gameObject.activeSelf), GameStart.Tail());

			BattleUi battleUi = Global.GetMainUi().transform.Find("contentBattle/Battle/BattleBaseUiPanel/Container/BattleUI").GetComponent<BattleUi>();
			battleUi.OnOptionClick();
			CainSBook book = Global.GetUiManager().OpenPanel(UI_NAME.CAIN_S_BOOK, false).GetComponent<CainSBook>();
			book.m_ChallengeTab.value = true;
			Until(player, () => false, 0.1);
			Assert.True(book.m_MainthreadTab.value);
			Assert.False(book.m_ChallengeTab.value);
			// A challenge row's help button asks the challenge's help and closes the book: the 5-gem one opens the Horadric cube.
			Game.Game.player.m_ChallengeManager.HelpChallenge(Challenges.LEVEL_5_GEM);
			book.OnCloseClicked();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.CAIN_S_BOOK));
			Assert.True(Global.GetUiManager().IsPanelOpen(UI_NAME.HORADRIC_PANEL));
			// While a panel is open Cain is muted: his head brings no bubble.
			for (int n = 0; n < 20; n++)
			{
				cain.OnHeadClicked();
				Until(player, () => cain.m_Bubble.gameObject.activeSelf, 0.05);
			}
			Assert.False(cain.m_Bubble.gameObject.activeSelf);
		}

		// The exp of an achievement brings level 5: the server gives the level's reward row and tells it
		// (PlayerRewardLevel), and tells the level achievements their value (UpdatePlayerAchievement): the level-5 one is
		// reached and its class shows the red dot. GM lvup pays the level rows it passes too, and the first fall of a
		// scene's boss pays the scene's row and tells it (PlayerRewardScene).
		[Fact]
		public void LevelRewardAndAchievementUpdate()
		{
			Player player = GameStart.Veteran("j16l", p => { p.Info.level = 4; p.Info.exp = 1550; p.Info.kill_boss_scene_id = 1; p.Info.scene_explored = 100; });
			AchievementUi ui = Open<AchievementUi>(UI_NAME.ACHIEVEMENT);
			Assert.True(Until(player, () => Game.Game.player.m_Achievement != null), GameStart.Tail());
			Assert.DoesNotContain(1, Game.Game.player.m_NewAchievement);
			ui.OnAchievementClass1Clicked();
			long crystal = Game.Game.player.Diamonds;
			int potions = Game.Game.bag.GetItemCount(1);
			Rows<AchievementItem>(ui.m_ClassContent.m_ListGridRoot).Single(r => r.m_GroupId == 4).OnRewardClicked();
			Assert.True(Until(player, () => Game.Game.player.Level == 5 && Game.Game.player.LevelRewardIndex == 5), GameStart.Tail());
			Assert.True(Until(player, () => Game.Game.player.m_NewAchievement.Contains(1) && Game.Game.bag.GetItemCount(1) == potions + 5), GameStart.Tail());
			Assert.Equal(crystal + 5 + 10, Game.Game.player.Diamonds);
			Assert.Equal(5, Game.Game.player.GetAchievementGroup(1).achieve_value);
			ui.OnCloseClicked();
			ui = Open<AchievementUi>(UI_NAME.ACHIEVEMENT);
			Assert.True(ui.m_RedDot[0].activeSelf);
			ui.OnCloseClicked();

			// Level 10's row: 3000 gold, 20 crystals and a gem 202.
			long coin = Game.Game.player.Coin;
			crystal = Game.Game.player.Diamonds;
			int gems = Game.Game.bag.GetItemCount(202);
			Game.Game.player.GameMasterCommand("lvup 5");
			Assert.True(Until(player, () => Game.Game.player.Level == 10 && Game.Game.player.LevelRewardIndex == 10 && Game.Game.bag.GetItemCount(202) == gems + 1), GameStart.Tail());
			Assert.Equal(coin + 3000, Game.Game.player.Coin);
			Assert.Equal(crystal + 20, Game.Game.player.Diamonds);

			// Scene 2's row: 800 gold (and the boss's own 15), 400 exp and the first of its four pieces (a leather cap).
			int caps = Game.Game.bag.GetAllEquipmentInBag().Count(e => e.m_EquipmentData.id == 1011);
			coin = Game.Game.player.Coin;
			SceneInfo info = Open<SceneInfo>(UI_NAME.SCENE_INFO);
			info.SetScene(2);
			info.OnChallengeBossClicked();
			Assert.True(Until(player, () => Game.Game.player.SceneRewardIndex == 2 && Game.Game.player.HasDefeatedBossLevel == 2, 20), GameStart.Tail());
			Assert.True(Until(player, () => Game.Game.bag.GetAllEquipmentInBag().Count(e => e.m_EquipmentData.id == 1011) == caps + 1 && Game.Game.player.Coin == coin + 815), GameStart.Tail());
			Assert.Equal(2, Server().Info.scene_reward_index);
		}

		// Babel store: opened as the babel screen's store button opens it, its item tab lists the brave-token
		// material; two are bought for tokens until the tokens are short.
		[Fact]
		public void BabelStore()
		{
			Player player = GameStart.Veteran("j16b", p => p.Info.babel_token = 120);
			BabelStore store = Global.GetUiManager().OpenPanel(UI_NAME.BABEL_STORE, false).GetComponent<BabelStore>();
			store.OnShow();
			Assert.Equal("120", store.m_TokenCount.text);
			Assert.Empty(Rows<MarketStaticItem>(store.m_EquipItemSelector.m_ListGridRoot));
			store.OnItemTabClicked();
			MarketStaticItem row = Rows<MarketStaticItem>(store.m_StaticItemSelector.m_ListGridRoot).Single();
			int had = Game.Game.bag.GetItemCount(104);
			row.OnBuyClicked();
			row.OnBuyClicked();
			Assert.True(Until(player, () => store.m_TokenCount.text == "20" && Game.Game.bag.GetItemCount(104) == had + 10), GameStart.Tail());
			row.OnBuyClicked();
			Assert.True(Until(player, () => Noted("勇气勋章不足！")), GameStart.Tail());
			Assert.Equal(20, Game.Game.player.BabelToken);
		}
	}
}
