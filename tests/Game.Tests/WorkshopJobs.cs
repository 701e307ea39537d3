// Tests of the workshop jobs: smithing, pharmacy, gathering, questing, monster pets, souls and glyphs, talents.
using System;
using System.Linq;
using Beltefen;
using Game;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class WorkshopJobs
	{
		/// <summary>ToMain with a new account (GameStart.Begin gives it a fresh tutorial state machine, as a new process would have it).</summary>
		static void Start(string hero)
		{
			GameStart.ToMain("i14" + Guid.NewGuid().ToString("N").Substring(0, 8), "pw", hero);
		}

		static void Wait(Func<bool> done, string what)
		{
			Assert.True(GameStart.Run(null, done, 20), what + "\n" + GameStart.Tail());
		}

		static T Open<T>(UI_NAME name, bool exclusive = true) where T : Component
		{
			return Global.GetUiManager().OpenPanel(name, exclusive).GetComponent<T>();
		}

		static T[] Rows<T>(Component panel) where T : Component
		{
			return panel.GetComponentsInChildren<T>();
		}

		static void AssertNotified(string text)
		{
			MainUi ui = Global.GetMainUi();
			Assert.True(ui.m_NotifyTextUp.entries.Any(e => e.text.Contains(text)), "no notice \"" + text + "\" in: " + string.Join(" | ", ui.m_NotifyTextUp.entries.Select(e => e.text)) + " (muted " + ui.m_MuteNotify + ")");
		}

		static void WaitNotice(string text)
		{
			Wait(() => Global.GetMainUi().m_NotifyTextUp.entries.Any(e => e.text == text), "the notice \"" + text + "\"");
		}

		static DialogBox OnScreenDialog()
		{
			foreach (DialogBox box in Global.GetUiRoot().GetComponentsInChildren<DialogBox>())
				if (box.gameObject.activeInHierarchy) return box;
			return null;
		}

		static int EquipsOfConfig(int cfg)
		{
			return Game.Game.bag.GetAllEquipmentInBag().Count(e => e.config_index == cfg);
		}

		/// <summary>Puts count of item cfg in a stand-in player's bag before the login.</summary>
		static void GiveItem(GameServer.PlayerState p, int cfg, int count)
		{
			Beltefen.Item it = new Beltefen.Item { guid = GameServer.World.NewGuid(), cfgindex = cfg, count = count, level = 1, market_type = MarketType.e_market_invalid };
			p.Items[it.guid] = it;
		}

		/// <summary>Lets the frames run (a panel's Start, a rebuild on the next Update).</summary>
		static void Frames(double seconds = 0.2)
		{
			GameStart.Run(null, () => false, seconds);
		}

		/// <summary>The forge opens from its building; a recipe with its materials is made at once, one without them waits in the queue, a pet starts it, and removing it asks first.</summary>
		[Fact]
		public void SmithingMakesQueuesAndCancels()
		{
			Start("Smith");
			OnhookDataManager onhook = Game.Game.onhook;
			Game.Game.player.GameMasterCommand("additem 101 4");
			Game.Game.player.GameMasterCommand("additem 103 7");
			Wait(() => Game.Game.bag.GetItemCountByID(103) == 7, "the materials arrive");
			SmithingView view = Open<SmithingView>(UI_NAME.SMITHING_VIEW);
			view.Show();
			Assert.Equal("0/5", view.m_SmithingListCount.text);
			Assert.Equal("Lv.1", view.m_BuildLevelUp.m_BuildLevel.text);
			Assert.Equal("未知", view.m_RemainTime.text);

			view.OpenItemSelect();
			SmithingRecipeSelectList picker = Global.GetUiManager().OpenPanel(UI_NAME.SMITHINGRECIPE_SELECTOR, false).GetComponent<SmithingRecipeSelectList>();
			SmithingRecipeInSelectList[] recipes = Rows<SmithingRecipeInSelectList>(picker);
			Assert.Equal(new[] { 1, 2 }, recipes.Select(r => r.m_RecipeId).OrderBy(id => id).ToArray());
			SmithingRecipeInSelectList sword = recipes.First(r => r.m_RecipeId == 1);
			Assert.Equal("4/3", sword.m_Material[0].m_Count.text);
			// Each row counts how many its materials make: 4 iron for 3 is one sword, 7 leather for 3 two armors.
			Assert.Equal("[1]", sword.m_NowCanDoCount.text);
			Assert.Equal("[2]", recipes.First(r => r.m_RecipeId == 2).m_NowCanDoCount.text);

			// Enough iron: the sword is made now.
			int before = EquipsOfConfig(1001);
			sword.OnSmithingRecipeClicked();
			Wait(() => EquipsOfConfig(1001) == before + 1, "the sword is made");
			Assert.Equal(1, Game.Game.bag.GetItemCountByID(101));

			// Too little iron now: the recipe waits in the queue and its row says what it lacks.
			sword.OnSmithingRecipeClicked();
			Wait(() => onhook.m_SmithingContainer[0].m_SmithingRecipelist.Count == 1, "the sword is queued");
			Assert.Equal("1/5", view.m_SmithingListCount.text);
			SmithingItemInSmithing row = Rows<SmithingItemInSmithing>(view).Single();
			Assert.Equal("[ff0000]1/3[-]", row.m_Material[0].m_Count.text);

			// A pet joins the forge: the queued sword is being smithed.
			view.OnAddPet();
			MonsterSelectList pets = Global.GetUiManager().OpenPanel(UI_NAME.MONSTERPET_SELECTOR, false).GetComponent<MonsterSelectList>();
			MonsterPetInSelectList pet = Rows<MonsterPetInSelectList>(pets).Single();
			pet.OnClicked();
			pets.OnOkClicked();
			Wait(() => onhook.m_SmithingContainer[0].m_CurSmithing.m_OnHookID == 1, "the sword is being smithed");
			Assert.Equal(new[] { pet.m_petid }, onhook.m_SmithingContainer[0].m_SmithingPetlist);
			Assert.Equal(State.SMITHING, onhook.GetPetInOnhookList(pet.m_petid));
			Assert.Equal(HeadInOnhook.OnHookHeadType.ONHOOKHEAD_HEAD, Rows<HeadInOnhook>(view).First().m_type);
			Assert.Contains("/10)", view.m_RemainTime.text);

			// Removing the recipe being smithed asks first; yes cancels it and the job stops.
			row = Rows<SmithingItemInSmithing>(view).Single();
			row.OnSmithingRecipeClicked();
			DialogBox ask = OnScreenDialog();
			Assert.Equal("移除该配方,会取消当前锻造,确定继续么？", ask.mMessage.text);
			ask.OnLeftClicked();
			Wait(() => onhook.m_SmithingContainer[0].m_SmithingRecipelist.Count == 0 && onhook.m_SmithingContainer[0].m_CurSmithing.m_OnHookID == -1, "the queue is empty and the forge idle");
			Assert.Equal("0/5", view.m_SmithingListCount.text);
			Assert.Equal("未知", view.m_RemainTime.text);
		}

		/// <summary>The pharmacy brews a recipe at once (a count of 0 is refused); with too few herbs the picker queues the brews, a pet
		/// starts them, a brew counts down by the pet's power and pays its potion, the next one runs, and taking the pet away stops it after asking.</summary>
		[Fact]
		public void PharmacyBrewsStartsAndStops()
		{
			Start("Brewer");
			OnhookDataManager onhook = Game.Game.onhook;
			Game.Game.player.GameMasterCommand("additem 102 5");
			Wait(() => Game.Game.bag.GetItemCountByID(102) == 5, "the herbs arrive");
			PharmacyView view = Open<PharmacyView>(UI_NAME.PHARMACY_VIEW);
			view.Show();
			Assert.Equal("0/5", view.m_PharmacyListCount.text);
			Assert.Equal("0", view.m_TotalTime.text);

			// The picker shows the recipes the level-1 pharmacy allows; its row opens the count chooser.
			view.OpenItemSelect();
			PharmacyRecipeSelectList picker = Global.GetUiManager().OpenPanel(UI_NAME.PHARMACYRECIPE_SELECTOR, false).GetComponent<PharmacyRecipeSelectList>();
			PharmacyRecipeInSelectList recipe = Rows<PharmacyRecipeInSelectList>(picker).Single();
			Assert.Equal("5/2", recipe.m_Material[0].m_Count.text);
			recipe.OnMakeClicked();
			MakeTips tips = Global.GetUiManager().OpenPanel(UI_NAME.MAKE_TIPS, false).GetComponent<MakeTips>();
			tips.OnMake();
			Assert.True(tips.gameObject.activeSelf);
			tips.OnAddCount();
			tips.OnAddCount();
			Assert.Equal("2", tips.m_Count.text);
			int potions = Game.Game.bag.GetItemCountByID(1);
			tips.OnMake();
			Wait(() => Game.Game.bag.GetItemCountByID(1) == potions + 2, "two potions are brewed");
			Assert.Equal(1, Game.Game.bag.GetItemCountByID(102));
			Assert.False(picker.gameObject.activeSelf);

			// One herb left, two brews asked: the picker queues them.
			view.OpenItemSelect();
			picker = Global.GetUiManager().OpenPanel(UI_NAME.PHARMACYRECIPE_SELECTOR, false).GetComponent<PharmacyRecipeSelectList>();
			Rows<PharmacyRecipeInSelectList>(picker).Single().OnMakeClicked();
			tips = Global.GetUiManager().OpenPanel(UI_NAME.MAKE_TIPS, false).GetComponent<MakeTips>();
			tips.OnAddCount();
			tips.OnAddCount();
			tips.OnMake();
			Wait(() => onhook.m_PharmacyContainer[0].m_PharmacyRecipelist.Count == 1, "the brews are queued");
			Assert.Equal("1/5", view.m_PharmacyListCount.text);
			Assert.Equal(Game.Game.itemmgr.GetItemData(1).name + "*2", Rows<PharmacyRecipeInSelectList>(view).Single().m_RecipeName.text);
			Assert.Equal(potions + 2, Game.Game.bag.GetItemCountByID(1));

			// A pet joins: the first brew runs (5 points at the pet's power 1) and, with the herb added meanwhile, pays its potion.
			view.OnAddPet();
			MonsterSelectList pets = Global.GetUiManager().OpenPanel(UI_NAME.MONSTERPET_SELECTOR, false).GetComponent<MonsterSelectList>();
			Rows<MonsterPetInSelectList>(pets).Single().OnClicked();
			pets.OnOkClicked();
			Wait(() => onhook.m_PharmacyContainer[0].m_CurPharmacy.m_OnHookID == 1, "the brew runs");
			Assert.Equal("5", view.m_TotalTime.text);
			Game.Game.player.GameMasterCommand("additem 102 1");
			Wait(() => Game.Game.bag.GetItemCountByID(1) == potions + 3, "the brew pays a potion");
			Assert.Equal(0, Game.Game.bag.GetItemCountByID(102));
			Wait(() => Rows<PharmacyRecipeInSelectList>(view).Single().m_RecipeName.text == Game.Game.itemmgr.GetItemData(1).name + "*1", "one brew is left");
			Assert.Equal(1, onhook.m_PharmacyContainer[0].m_CurPharmacy.m_OnHookID);

			// Taking the pet away asks; yes frees the pet and stops the brew.
			view.OnAddPet();
			pets = Global.GetUiManager().OpenPanel(UI_NAME.MONSTERPET_SELECTOR, false).GetComponent<MonsterSelectList>();
			Rows<MonsterPetInSelectList>(pets).Single().OnClicked();
			pets.OnOkClicked();
			OnScreenDialog().OnLeftClicked();
			Wait(() => onhook.m_PharmacyContainer[0].m_CurPharmacy.m_OnHookID == -1 && onhook.m_PharmacyContainer[0].m_PharmacyPetlist.Count == 0, "the brew stops");
			Assert.Equal("0", view.m_TotalTime.text);
		}

		/// <summary>Gathering pays each minute the materials its pet's donated power covers (here two minutes of ore while away);
		/// the screen shows the power and the donation, power that doesn't cover a material (herbs, 5 a piece) is refused, and
		/// begin (which clears the gathering's pets first) is accepted with the gathered totals.</summary>
		[Fact]
		public void GatheringGivesPowerToMaterials()
		{
			int ore = 0;
			GameStart.Veteran("i14g", p =>
			{
				// The pet (gathering power 1) has given its power to ore (1 point a piece) for two minutes and some seconds.
				p.Gathering.petids.Add(p.Pets[0].id);
				p.Gathering.item.Add(new GatheringIDData { itemid = 104, donated = 1 });
				p.GatheredAt = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 130;
				ore = p.FindItemByCfg(104) == null ? 0 : p.FindItemByCfg(104).count;
			});
			OnhookDataManager onhook = Game.Game.onhook;
			Wait(() => onhook.m_GatheringContainer[0].m_GatheringItems.ContainsKey(104), "the ore gathered while away");
			Assert.Equal(2, onhook.m_GatheringContainer[0].m_GatheringItems[104]);
			Assert.Equal(ore + 2, Game.Game.bag.GetItemCountByID(104));
			GatheringView view = Open<GatheringView>(UI_NAME.GATHERING_VIEW);
			Assert.Equal(new[] { 101, 102, 104 }, Rows<GatheringItem>(view).Select(r => r.m_ItemConfigId).OrderBy(id => id).ToArray());
			Assert.Equal("1", view.m_TotalPower.text);
			Assert.Equal("0", view.m_RemainPower.text);
			Assert.Equal("Lv.1", view.m_BuildLevelUp.m_BuildLevel.text);
			GatheringItem oreRow = Rows<GatheringItem>(view).Single(r => r.m_ItemConfigId == 104);
			Assert.Equal("1", oreRow.m_DonatedPower.text);
			Assert.Equal("+1/分钟", oreRow.m_Effect.text);
			Assert.Equal((ore + 2).ToString(), oreRow.m_NowHave.text);

			view.OnAddPet();
			MonsterSelectList pets = Global.GetUiManager().OpenPanel(UI_NAME.MONSTERPET_SELECTOR, false).GetComponent<MonsterSelectList>();
			Assert.Equal("采集等级", Rows<MonsterPetInSelectList>(pets).Single().m_abilityname.text);
			pets.OnCancelClicked();

			// The power taken back from the ore is free again; one point does not cover herbs: the slider goes back and nothing is sent.
			oreRow.m_Slider.value = 0f;
			oreRow.OnSliderSlide();
			Wait(() => onhook.GetGatheringItemDonatePower(0, 104) == 0, "the power leaves the ore");
			view = Open<GatheringView>(UI_NAME.GATHERING_VIEW);
			Assert.Equal("1", view.m_RemainPower.text);
			GatheringItem herbs = Rows<GatheringItem>(view).Single(r => r.m_ItemConfigId == 102);
			herbs.m_Slider.value = 1f;
			herbs.OnSliderSlide();
			Assert.Equal(0f, herbs.m_Slider.value);
			Assert.Equal(0, onhook.GetGatheringItemDonatePower(0, 102));

			// Begin sends the empty pet list first (it clears the gathering's pets), then BeginOnhook: accepted, the totals come back.
			int updates = 0;
			OnhookDataManager.OnhookIDGatherItemUpdateHandler counted = () => updates++;
			onhook.onhookGatherItemUpdate += counted;
			view.OnBeginOnHook();
			Wait(() => updates > 0 && onhook.m_GatheringContainer[0].m_GatheringPetlist.Count == 0, "the gathered totals after begin");
			onhook.onhookGatherItemUpdate -= counted;
			Assert.Equal(2, onhook.m_GatheringContainer[0].m_GatheringItems[104]);
			Assert.DoesNotContain(Global.GetMainUi().m_NotifyTextUp.entries, e => e.text == "请求数据不存在");
		}

		/// <summary>Today's quests are listed and refreshed, one is taken (an unknown one is not sent), a pet starts it, and removing the pet stops it after asking.</summary>
		[Fact]
		public void QuestingTakesRunsAndStops()
		{
			Start("Quester");
			OnhookDataManager onhook = Game.Game.onhook;
			QuestingView view = Open<QuestingView>(UI_NAME.QUESTING_VIEW);
			Assert.Equal("0/5", view.m_QuestingListCount.text);

			view.OpenItemSelect();
			QuestSelectList picker = Global.GetUiManager().OpenPanel(UI_NAME.QUEST_SELECTOR, false).GetComponent<QuestSelectList>();
			QuestInSelectList[] quests = Rows<QuestInSelectList>(picker);
			Assert.True(quests.Length > 1, "today's quests");
			Assert.Equal("今天悬赏任务还剩余" + quests.Length + "/5", picker.m_QuestingInfo.text);
			int refreshed = 0;
			OnhookDataManager.OnDayQuestingRefreshHandler counted = () => refreshed++;
			onhook.onDayQuestingRefresh += counted;
			picker.OnRefreshButton();
			Wait(() => refreshed == 1, "the list is refreshed");
			onhook.onDayQuestingRefresh -= counted;
			// The list carries the moment of its refresh: the picker counts 600 seconds down from it.
			Assert.InRange(Game.Game.GetNowSeconds() - onhook.m_QuestingRefreshTime, 0UL, 2UL);
			quests = Rows<QuestInSelectList>(picker);
			Assert.Equal(onhook.m_DayQuestings.OrderBy(id => id), quests.Select(q => q.m_QuestId).OrderBy(id => id));
			QuestInSelectList quest = quests[0];
			Assert.Equal(Game.Game.questmgr.GetQuest(quest.m_QuestId).m_QuestName, quest.transform.FindChild("Name").GetComponent<UILabel>().text);
			quest.OnClicked();
			Wait(() => onhook.m_QuestingContainer[0].m_QuestingIDlist.Count == 1, "the quest is taken");
			Assert.False(picker.gameObject.activeSelf);
			Assert.Equal("1/5", view.m_QuestingListCount.text);
			Assert.Equal(Game.Game.questmgr.GetQuest(quest.m_QuestId).m_QuestName, Rows<QuestItem>(view).Single().m_PharmacyName.text);

			// A quest id the table doesn't know is not sent.
			view.OpenItemSelect();
			view.OnEventSelectItem(999);
			GameStart.Run(null, () => false, 0.3);
			Assert.Single(onhook.m_QuestingContainer[0].m_QuestingIDlist);

			view.OnAddPet();
			MonsterSelectList pets = Global.GetUiManager().OpenPanel(UI_NAME.MONSTERPET_SELECTOR, false).GetComponent<MonsterSelectList>();
			Rows<MonsterPetInSelectList>(pets).Single().OnClicked();
			pets.OnOkClicked();
			Wait(() => onhook.m_QuestingContainer[0].m_CurQuesting.m_OnHookID == quest.m_QuestId, "the quest runs");
			Assert.Equal("1", view.m_TotalPower.text);
			Assert.EndsWith("/" + Game.Game.questmgr.GetQuest(quest.m_QuestId).m_NeedPoint + ")", view.m_RemainTime.text);

			// Taking the pet away asks; yes stops the quest.
			view.OnAddPet();
			pets = Global.GetUiManager().OpenPanel(UI_NAME.MONSTERPET_SELECTOR, false).GetComponent<MonsterSelectList>();
			Rows<MonsterPetInSelectList>(pets).Single().OnClicked();
			pets.OnOkClicked();
			DialogBox ask = OnScreenDialog();
			Assert.Equal("移除苦力会导致当前悬赏任务终止，确定继续么？", ask.mMessage.text);
			ask.OnLeftClicked();
			Wait(() => onhook.m_QuestingContainer[0].m_CurQuesting.m_OnHookID == -1 && onhook.m_QuestingContainer[0].m_QuestingPetlist.Count == 0, "the quest stops");
			Assert.Equal(string.Empty, view.m_RemainTime.text);
			Assert.Equal("0", view.m_TotalPower.text);
		}

		/// <summary>A pet's head opens the pet screen; the catchable bosses are listed and shown when clicked; a pet given to a job is reported busy and freed.</summary>
		[Fact]
		public void MonsterPetsShownAndAssigned()
		{
			Start("Tamer");
			System.Collections.Generic.List<int> updates = new System.Collections.Generic.List<int>();
			Game.Game.monsterpets.onPetHookUpdate += updates.Add;
			int petId = Game.Game.monsterpets.Get_AllMonsterPet().Single().m_id;
			Camera.main.GetComponent<MainSceneManager>().OnMonsterPetHeadClicked(petId);
			MonsterPetUI info = Global.GetUiManager().OpenPanel(UI_NAME.MONSTER_PET_INFO).GetComponent<MonsterPetUI>();
			Assert.Equal(petId, info.m_CurrentMosterId);
			MonsterPetInList[] bosses = Rows<MonsterPetInList>(info);
			Assert.Equal(new[] { 102, 103 }, bosses.Select(b => b.m_MonsterId).ToArray());

			bosses[0].OnClick();
			Assert.Equal("Pit Lord", info.m_MonsterPetName.text);
			Assert.Equal("3", info.m_MonsterPetSmithLevel.text);
			Assert.Equal("未捕获(捕获几率万分之20)", info.m_CatchState.text);
			Assert.True(bosses[0].transform.FindChild("Selected").gameObject.activeSelf);
			info.OnMyMonsterPetClicked(petId);
			Assert.Equal(Game.Game.MonsterTypemgr.GetMonsterType(petId).m_name, info.m_MonsterPetName.text);
			Assert.Equal("已捕获", info.m_CatchState.text);
			Assert.False(bosses[0].transform.FindChild("Selected").gameObject.activeSelf);

			// The pet goes gathering: the server reports it busy; the smithy's picker then leaves it out.
			GatheringView gathering = Open<GatheringView>(UI_NAME.GATHERING_VIEW);
			gathering.OnAddPet();
			MonsterSelectList pets = Global.GetUiManager().OpenPanel(UI_NAME.MONSTERPET_SELECTOR, false).GetComponent<MonsterSelectList>();
			Assert.Equal("空闲", Rows<MonsterPetInSelectList>(pets).Single().m_state.text);
			Rows<MonsterPetInSelectList>(pets).Single().OnClicked();
			pets.OnOkClicked();
			Wait(() => updates.Contains(petId) && Game.Game.onhook.GetPetInOnhookList(petId) == State.GATHERING, "the pet is reported at work");
			pets = Global.GetUiManager().OpenPanel(UI_NAME.MONSTERPET_SELECTOR, false).GetComponent<MonsterSelectList>();
			pets.ShowMonsterList(State.SMITHING, "multi", new System.Collections.Generic.List<int>());
			Assert.Empty(Rows<MonsterPetInSelectList>(pets));
			pets.ShowMonsterList(State.GATHERING, "multi", Game.Game.onhook.m_GatheringContainer[0].m_GatheringPetlist);
			Assert.Equal("采集", Rows<MonsterPetInSelectList>(pets).Single().m_state.text);

			// Taking it back frees it.
			updates.Clear();
			gathering.OnAddPet();
			pets = Global.GetUiManager().OpenPanel(UI_NAME.MONSTERPET_SELECTOR, false).GetComponent<MonsterSelectList>();
			Rows<MonsterPetInSelectList>(pets).Single().OnClicked();
			pets.OnOkClicked();
			// The pet's own update and the gathering's pet list come in two messages.
			Wait(() => updates.Contains(petId) && Game.Game.onhook.GetPetInOnhookList(petId) == State.REST, "the pet is reported free");
			Game.Game.monsterpets.onPetHookUpdate -= updates.Add;
		}

		/// <summary>The talent screen shows the trees; a talent above the player's level is refused on the client, learned at level 5, shown on both tabs, and cleared with its points back.</summary>
		[Fact]
		public void TalentsLearnedAndCleared()
		{
			Start("Sage");
			PlayerManager player = Game.Game.player;
			Talnet screen = Open<Talnet>(UI_NAME.TALNET_INFO);
			TalentTree tree = screen.m_TalentTree;
			Assert.True(tree.m_BattleTree.activeSelf);
			Assert.True(tree.m_BattleTalents[0].gameObject.activeSelf);
			Assert.False(tree.m_BattleTalents[1].gameObject.activeSelf);
			tree.m_BattleTalents[0].OnClick();
			Assert.Equal("Toughness I", tree.m_TalentName.text);
			Assert.Equal("激活", tree.m_AddTalentLabel.text);
			Assert.Equal("激活需要天赋点:1", tree.m_NeedTalentPoints.text);

			// Level 1 is below the talent's level 5: nothing is sent.
			tree.OnLevelupClick();
			GameStart.Run(null, () => false, 0.3);
			Assert.False(player.IsHaveTalent(TalentType.BATTLETALENT, 0));

			player.GameMasterCommand("addexp 3000");
			Wait(() => player.Level == 5 && player.m_BattleTalentLeftPoints == 4, "level 5 with 4 points");
			tree.OnLevelupClick();
			Wait(() => player.IsHaveTalent(TalentType.BATTLETALENT, 0), "the talent is learned");
			Assert.Equal("3", tree.m_LeftPointsText.text);
			Assert.Equal("升级", tree.m_AddTalentLabel.text);
			Assert.Equal("升级需要天赋点:2", tree.m_NeedTalentPoints.text);

			screen.OnClickProduct();
			Assert.True(tree.m_ProductTree.activeSelf);
			Assert.False(tree.m_BattleTree.activeSelf);
			// The production tree opens on its first talent.
			Assert.Equal("Quick Hands I", tree.m_TalentName.text);
			tree.m_ProductTalents[0].OnClick();
			Assert.Equal("Quick Hands I", tree.m_TalentName.text);
			Assert.Equal("4", tree.m_LeftPointsText.text);

			screen.OnClickBattle();
			tree.m_BattleTalents[0].OnClick();
			tree.OnClearClick();
			Wait(() => !player.IsHaveTalent(TalentType.BATTLETALENT, 0), "the talents are cleared");
			Assert.Equal(4, player.m_BattleTalentLeftPoints);
			Assert.Equal("4", tree.m_LeftPointsText.text);
			Assert.Equal("激活", tree.m_AddTalentLabel.text);
		}

		/// <summary>
		/// The soul panel shows the glyphs in rows of five (six souls for each class: four rows, the last four wait for a
		/// full row); a locked glyph only tells where it drops; an owned one opens its tips, where feeding it its own souls raises
		/// its level, and too few souls are refused.
		/// </summary>
		[Fact]
		public void SoulPanelFeedsAGlyph()
		{
			GameStart.Veteran("i14s", p => GiveItem(p, 301, 3));
			SoulPanel panel = Open<SoulPanel>(UI_NAME.SOUL_PANEL);
			SoulGroup[] groups = Rows<SoulGroup>(panel);
			Assert.Equal(4, groups.Length);
			SoulGroup group = groups[0];
			Assert.Equal(new[] { "Soul of Fire", "Soul of Storm", "Soul of Stone", "Soul of Wind", "Soul of Blood" }, group.m_GlyphName.Select(l => l.text).ToArray());
			Assert.Equal(new[] { false, true, true, true, true }, group.m_GlyphIcon.Select(i => i.isGray).ToArray());

			group.OnClickedGlyph1();
			AssertNotified("首次击杀[ffff00]Stony Field boss[-]就可解锁！");
			Assert.Null(GameStart.Shown<GlyphTips>());

			group.OnClickedGlyph0();
			GlyphTips tips = GameStart.Shown<GlyphTips>();
			Assert.Equal("Soul of Fire", tips.m_SoulName.text);
			Assert.Equal("1", tips.m_Level.text);
			Assert.Equal("0/100", tips.m_Exp.text);
			Assert.Equal("3/1", tips.m_MatCount.text);
			Frames();
			tips.OnUnEquipClicked();	// not worn (no slot): nothing is sent, the tips stay
			Assert.True(tips.gameObject.activeSelf);

			tips.OnLevelUp();
			Wait(() => Game.Game.glyphs.GetGlyph(1).level == 2 && tips.m_Level.text == "2", "the glyph reaches level 2");
			Assert.Equal("0/200", tips.m_Exp.text);
			Assert.Equal("2/2", tips.m_MatCount.text);
			tips.OnLevelUp();
			Wait(() => tips.m_Level.text == "3", "the glyph reaches level 3");
			Assert.Equal("0/3", tips.m_MatCount.text);
			Assert.Equal(Color.red, tips.m_MatCount.color);
			Assert.Equal(0, Game.Game.bag.GetItemCountByID(301));

			tips.OnLevelUp();
			WaitNotice("魂魄数量不足！");
			Assert.Equal(3, Game.Game.glyphs.GetGlyph(1).level);
		}

		/// <summary>
		/// Soul sets (the hero screen's soul tab): the set's skills list their glyphs; a slot's
		/// picker refuses a locked glyph and equips an owned one; the same glyph twice is refused; its tips take it off (twice is
		/// refused); the active build cannot be activated again, another one can.
		/// </summary>
		[Fact]
		public void SoulSetsEquipUnequipAndActivate()
		{
			GameServer.PlayerState server = null;
			GameStart.Veteran("i14t", p =>
			{
				server = p;
				p.Actors.Add(GameServer.World.NewActor(p, (int)Class.Sorceress));
			});
			ActorData hero = Game.Game.actors.FindActorByPro(Class.Barbarian);
			System.Collections.Generic.List<Game.Glyph> actions = new System.Collections.Generic.List<Game.Glyph>();
			int setUpdates = 0;
			DynamicSoulManager.SoulSetUpdateHandler counted = () => setUpdates++;
			Game.Game.glyphs.onGlyphAction += actions.Add;
			Game.Game.glyphs.onSoulSetUpdate += counted;
			Global.GetMainUi().OnActorTabClicked();
			ActorInfo screen = HeroJobs.HeroScreen();
			screen.SetCurrentActor(hero.guid, ulong.MaxValue, string.Empty);
			screen.OnSoulTabClicked();
			SoulSetList sets = screen.m_SoulInfo;
			Wait(() => sets.gameObject.activeSelf && sets.m_curSetName.text == "Build 1", "the hero's soul tab");
			Assert.False(screen.m_EquipmentInfo.gameObject.activeSelf);
			SkillSelectItem[] skills = Rows<SkillSelectItem>(sets);
			Assert.Equal(new[] { "Rush", "Whirlwind", "Iron Skin", "Slash" }, skills.Select(k => k.m_SkillName.text).ToArray());
			Assert.Equal(new[] { "未激活", "未解锁" }, skills[1].m_GlyphState.Take(2).Select(l => l.text).ToArray());

			// Build 0, slot 1 (Whirlwind): the picker lists both Whirlwind glyphs; the locked one is refused on the client.
			SoulSetItem build0 = sets.GetComponentsInChildren<SoulSetItem>().Single(b => b.m_BuildId == 0);
			build0.OnChange2Click();
			SoulInSelectedList[] rows = Rows<SoulInSelectedList>(GameStart.Shown<SoulSelectList>());
			Assert.Equal(new[] { "Soul of Fire", "Soul of Storm" }, rows.Select(r => r.transform.FindChild("Name").GetComponent<UILabel>().text).ToArray());
			Assert.Equal("Whirlwind", rows[0].transform.FindChild("Skill").GetComponent<UILabel>().text);
			rows[1].OnClicked();
			AssertNotified("需要先解锁对应的魂石才能使用！");
			Assert.NotNull(GameStart.Shown<SoulSelectList>());
			rows[0].OnClicked();
			Assert.Null(GameStart.Shown<SoulSelectList>());
			Wait(() => actions.Count == 1, "the glyph is equipped");
			Assert.Equal(1, actions[0].config_index);
			Assert.Equal(new System.Collections.Generic.KeyValuePair<ulong, int>(hero.guid, 1), server.GlyphOn[1]);

			// The same glyph on another slot (the row's own glyph button) is refused by the server.
			skills = Rows<SkillSelectItem>(sets);
			skills[1].OnClickedGlyph0();
			WaitNotice("魂魄已经在身上！");

			// Its tips (with the hero's class: skill texts) take it off; a second time it is no longer worn.
			skills[1].OnClickedSkill0();
			GlyphTips tips = GameStart.Shown<GlyphTips>();
			Assert.Equal("Whirlwind", tips.m_Skill.text);
			Assert.Equal("Stronger hitsDamage +1%", tips.m_SkillDesc.text);
			Frames();
			tips.OnUnEquipClicked();
			Wait(() => actions.Count == 2 && actions[1] == null, "the glyph is taken off");
			Assert.Empty(server.GlyphOn);
			Rows<SkillSelectItem>(sets)[1].OnClickedSkill0();
			Frames();
			GameStart.Shown<GlyphTips>().OnUnEquipClicked();
			WaitNotice("魂魄不在身上！");

			// Build 0 is the active one; build 1 can be activated.
			int before = setUpdates;
			build0.OnActiveClicked();
			WaitNotice("魂组已经激活，不允许该操作，取消激活后再操作！");
			sets.GetComponentsInChildren<SoulSetItem>().Single(b => b.m_BuildId == 1).OnActiveClicked();
			Wait(() => setUpdates == before + 1, "build 1 is activated");
			Assert.Equal(1, server.FindActor(hero.guid).soul_set_id);
			Assert.Equal(4, Rows<SkillSelectItem>(sets).Length);

			// A sorceress's pick: her glyph of soul 1 is keyed class << 16 | soul, in the client's list, t_glyph and the server.
			Game.Game.player.GameMasterCommand("addsoul " + (1 << 16 | 1));
			Wait(() => Game.Game.glyphs.GetGlyph(1 << 16 | 1) != null, "the sorceress's glyph");
			ActorData sorceress = Game.Game.actors.FindActorByPro(Class.Sorceress);
			screen.SetCurrentActor(sorceress.guid, ulong.MaxValue, string.Empty);
			screen.OnSoulTabClicked();
			Wait(() => Rows<SkillSelectItem>(sets)[1].m_SkillName.text == "Meteor", "the sorceress's soul tab");
			sets.GetComponentsInChildren<SoulSetItem>().Single(b => b.m_BuildId == 0).OnChange2Click();
			SoulInSelectedList fire = Rows<SoulInSelectedList>(GameStart.Shown<SoulSelectList>()).Single(r => r.m_cfgId == (1 << 16 | 1));
			Assert.Equal("Meteor", fire.transform.FindChild("Skill").GetComponent<UILabel>().text);
			fire.OnClicked();
			Wait(() => actions.Count == 3, "the sorceress's glyph is equipped");
			Assert.Equal(1 << 16 | 1, actions[2].config_index);
			Assert.Equal(new System.Collections.Generic.KeyValuePair<ulong, int>(sorceress.guid, 1), server.GlyphOn[1 << 16 | 1]);
			Game.Game.glyphs.onGlyphAction -= actions.Add;
			Game.Game.glyphs.onSoulSetUpdate -= counted;
		}

		/// <summary>
		/// On the soul screens: the soul bank counts souls and shards; its extension is bought for crystals (too few
		/// are refused); from the bank's item tab a soul's tips show it and sell it for its coins.
		/// </summary>
		[Fact]
		public void SoulBankExtendsAndSoulTipsSell()
		{
			GameServer.PlayerState server = null;
			GameStart.Veteran("i14b", p =>
			{
				server = p;
				GiveItem(p, 303, 1);
				GiveItem(p, 304, 1);
				GiveItem(p, 302, 4);
				p.Info.diamonds = 60;
			});
			SoulBank soulBank = Open<SoulBank>(UI_NAME.SOUL_BANK);
			Assert.Equal("2/100", soulBank.m_Count.text);
			Assert.Equal("1/4", soulBank.m_Page.text);
			soulBank.OnPartClicked();
			Assert.Equal("1/100", soulBank.m_Count.text);
			soulBank.OnSoulTabClicked();
			Assert.Equal("2/100", soulBank.m_Count.text);

			soulBank.OnBagExtendClicked();
			WaitNotice("扩容成功！");
			Assert.Equal(105, server.BagMax[3]);
			Frames();
			Assert.Equal("2/105", soulBank.m_Count.text);
			Assert.Equal(10, Game.Game.player.Diamonds);
			soulBank.OnBagExtendClicked();
			WaitNotice("钻石不足！");
			Assert.Equal(105, server.BagMax[3]);

			soulBank.OnItemTabClicked();
			Bank bank = GameStart.Shown<Bank>();
			Assert.Null(GameStart.Shown<SoulBank>());
			bank.OnItemTabClicked();
			Frames();
			ulong storm = Game.Game.bag.GetItemGuidByID(303);
			ItemInBank slot = Array.Find(bank.m_ItemArray, s => s.m_Guid == storm);
			slot.OnClick();
			SoulTips tips = GameStart.Shown<SoulTips>();
			Assert.Equal("Soul of Storm", tips.m_SoulName.text);
			Assert.Equal("Stony Field boss", tips.m_Source.text);
			Assert.Equal(new[] { "Whirlwind", "Snow Storm", "Deadly Reach", "Multi Shot" }, tips.m_sgSkill.Select(l => l.text).ToArray());
			Assert.True(tips.m_Button[(int)SoulTips.eButtonType.eSell].gameObject.activeSelf);
			Frames();
			long coin = Game.Game.player.Coin;
			tips.OnSellClicked();
			Wait(() => Game.Game.bag.GetItemByGuid(storm) == null && Game.Game.player.Coin == coin + 100, "the soul is sold");
			Assert.Null(GameStart.Shown<SoulTips>());
			Assert.Equal(1, Game.Game.bag.GetAllSoul().Count);
		}
	}
}
