// Tests of the hero jobs: player profile and currencies, heroes, hero skills, potions, formations.
using System;
using System.Collections.Generic;
using Beltefen;
using Game;
using Start;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class HeroJobs
	{
		static string NewAccount()
		{
			return "j10" + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		static bool Wait(Func<bool> done, double seconds = 20)
		{
			return GameStart.Run(null, done, seconds);
		}

		static T Open<T>(UI_NAME name) where T : Component
		{
			GameObject go = Global.GetUiManager().OpenPanel(name, false);
			return go == null ? null : go.GetComponent<T>();
		}

		/// <summary>The active panel with a T (null when none is shown).</summary>
		static T OnScreen<T>() where T : Component
		{
			foreach (T t in Global.GetUiRoot().GetComponentsInChildren<T>())
				if (t.gameObject.activeInHierarchy) return t;
			return null;
		}

		// The title bar opens the profile; the GM reward the player asks for comes back as CoinUp/TokenUp/HonorUp/
		// BabelTokenUp; the title bar rolls to the new gold and the profile shows the new currencies when reopened.
		[Fact]
		public void ProfileShowsThePlayerAndTheCurrenciesTheServerChanges()
		{
			GameStart.ToMain(NewAccount(), "pw");
			PlayerManager p = Game.Game.player;
			TitleBarManager bar = Global.GetMainUi().m_TitleBar;
			Assert.True(Wait(() => bar.m_Gold.text == p.Coin.ToString()), GameStart.Tail());
			Assert.Equal(p.Name, bar.m_ActorName.text);
			Assert.Equal(p.Diamonds.ToString(), bar.m_Diamond.text);

			bar.OnPlayerInfoClicked();
			Assert.True(Global.GetUiManager().IsPanelOpen(UI_NAME.PLAYER_INFO));
			PlayerInfoUI info = OnScreen<PlayerInfoUI>();
			Assert.Equal(p.Name, info.m_PlayerName.text);
			Assert.Equal(p.Level.ToString(), info.m_Level.text);
			Assert.Equal(p.Coin.ToString(), info.m_Gold.text);
			Assert.Equal("Private", info.m_MRank.text);
			Assert.Equal(p.FightPowerAll().ToString(), info.m_FightValue.text);

			long coin = p.Coin, diamonds = p.Diamonds, honor = p.Honor, brave = p.BabelToken;
			p.GameMasterCommand("addcoin 1250");
			p.GameMasterCommand("adddiamond 30");
			p.GameMasterCommand("additem 555 40");
			p.GameMasterCommand("additem 888 7");
			Assert.True(Wait(() => p.BabelToken == brave + 7), GameStart.Tail());
			Assert.Equal(coin + 1250, p.Coin);
			Assert.Equal(diamonds + 30, p.Diamonds);
			Assert.Equal(honor + 40, p.Honor);
			Assert.True(Wait(() => bar.m_Gold.text == p.Coin.ToString() && bar.m_Diamond.text == p.Diamonds.ToString()), GameStart.Tail());
			Assert.Contains(bar.m_CoinHudText.entries, e => e.text == "+1250 gold");

			info.OnCloseClicked();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.PLAYER_INFO));
			bar.OnPlayerInfoClicked();
			Assert.Equal(p.Coin.ToString(), info.m_Gold.text);
			Assert.Equal(p.Diamonds.ToString(), info.m_Crystal.text);
			Assert.Equal(p.Honor.ToString(), info.m_Hornor.text);
			Assert.Equal(p.BabelToken.ToString(), info.m_BraveMedal.text);

			// At a fast phone's 200 frames a second, too, the bar rolls all the way.
			p.GameMasterCommand("addcoin 1250");
			Assert.True(Wait(() => p.Coin == coin + 2500), GameStart.Tail());
			Host.RunFrames(600, 0.005f);
			Assert.Equal(p.Coin.ToString(), bar.m_Gold.text);
		}
			// The profile's rules: a failed operation's OpResult becomes its text; a LevelUp from the server waits 0.5 s before it
		// applies (then the profile shows exp as a share of the level's need); token tips open only for the four
		// currency names and keep the old number for a count of 0.
		[Fact]
		public void OpResultTextDelayedLevelUpAndTokenTips()
		{
			GameStart.ToMain(NewAccount(), "pw");
			PlayerManager p = Game.Game.player;
			MainUi main = Global.GetMainUi();
			Result failed = Result.S_OK;
			p.OnOperationResult += (r, logic, type) => failed = r;

			SellRequest sell = new SellRequest();
			sell.guid.Add(987654321UL);
			Game.Game.network.Send(sell);
			// The newbie guide (still running for a new player) mutes the notify texts on its steps: held off here.
			Assert.True(Wait(() => { main.m_MuteNotify = false; return main.m_NotifyTextUp.entries.Exists(e => e.text == "物品不存在！"); }), GameStart.Tail());
			Assert.Equal(Result.E_ITEM_NOT_EXIST, failed);

			// Challenge 1 done, then its reward: 500 gold and 300 exp (level 1 needs 100: level 2 with 200 of 400).
			long coin = p.Coin;
			Game.Game.network.Send(new ChallengeQuest { id = 1, reward_index = -1 });
			Game.Game.network.Send(new ChallengeQuest { id = 1, reward_index = 0 });
			Assert.True(Wait(() => p.Coin == coin + 500), GameStart.Tail());
			float coinTime = Time.time;
			Assert.Equal(1, p.Level);
			Assert.True(Wait(() => p.Level == 2), GameStart.Tail());
			Assert.True(Time.time - coinTime >= 0.4f, "LevelUp applied after " + (Time.time - coinTime) + " s");
			Assert.Equal(200, p.Exp);
			Global.GetMainUi().m_TitleBar.OnPlayerInfoClicked();
			PlayerInfoUI info = OnScreen<PlayerInfoUI>();
			Assert.Equal("2", info.m_Level.text);
			Assert.Equal("200(50%)", info.m_Exp.text);

			Game.Game.bag.OnShowTokenTips("honor", 50);
			TokenTips tips = OnScreen<TokenTips>();
			Assert.Equal("荣誉", tips.m_TipsName.text);
			Assert.Equal("50", tips.m_TokenNum.text);
			tips.OnCloseClicked();
			Game.Game.bag.OnShowTokenTips("silver", 9);
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.TOKENREWARD_TIPS));
			Game.Game.bag.OnShowTokenTips("crystal", 0);
			Assert.Equal("钻石", tips.m_TipsName.text);
			Assert.Equal("50", tips.m_TokenNum.text);
		}
		/// <summary>The hero screen on the actor tab (MainUiWindow contentActor/ActorInfoEx), found as the game finds it.</summary>
		internal static ActorInfo HeroScreen()
		{
			return GameObject.FindGameObjectWithTag("ActorTab").transform.FindChild("ActorInfoEx").GetComponent<ActorInfo>();
		}

		// The actor tab shows the hero list and the hero's stats; a hero the server adds (AddActor) fills the
		// next slot and is chosen by its head; a level-up (ActorLevelUp) shows on the screen; a locked slot tells why.
		[Fact]
		public void HeroListStatsLevelUpAndAnAddedHero()
		{
			GameStart.ToMain(NewAccount(), "pw");
			PlayerManager p = Game.Game.player;
			Global.GetMainUi().OnActorTabClicked();
			ActorInfo screen = HeroScreen();
			ActorData first = Game.Game.actors.FindActor(p[0]);
			screen.SetCurrentActor(first.guid, ulong.MaxValue, "equipment");
			ActorEquipmentInfo stats = screen.m_EquipmentInfo;
			ActorInActorList2[] heads = screen.m_ActorList.m_ActorInList;
			Assert.True(Wait(() => stats.m_ActorName.text == first.name), GameStart.Tail());
			Assert.Equal("1", stats.m_Level.text);
			Assert.Equal(first.GetProperty(PropertyType.HPFinal, first.m_ActiveEquipBuildNum).ToString(), stats.m_HP.text);
			Assert.Equal(first.guid, heads[0].m_ActorGuid);
			Assert.Equal(ulong.MaxValue, heads[1].m_ActorGuid);
			Assert.True(heads[1].m_Lock.gameObject.activeSelf);
			int strength = int.Parse(stats.m_Strength.text), fight = first.fight_value;
			// Another equipment set, as its number button selects it: the stats keep their values, with no change to show.
			stats.OnBuildClicked(first.m_ActiveEquipBuildNum == 0 ? 1 : 0);
			Wait(() => false, 0.2);
			Assert.True(stats.m_ActiveButton.activeSelf);
			Assert.Equal(strength.ToString(), stats.m_Strength.text);
			stats.OnBuildClicked(first.m_ActiveEquipBuildNum);

			p.GameMasterCommand("addactor");
			Assert.True(Wait(() => p.ActorCount == 2 && heads[1].m_ActorGuid != ulong.MaxValue), GameStart.Tail());
			ActorData second = Game.Game.actors.FindActor(p[1]);
			Assert.Equal(second.guid, heads[1].m_ActorGuid);
			Assert.False(heads[1].m_Lock.gameObject.activeSelf);
			screen.m_ActorList.NextActor();
			Assert.True(Wait(() => stats.m_ActorName.text == second.name), GameStart.Tail());
			Assert.False(heads[1].m_Mask.gameObject.activeSelf);

			p.GameMasterCommand("alvup 2");
			Assert.True(Wait(() => first.level == 3 && second.level == 3), GameStart.Tail());
			screen.m_ActorList.PrevActor();
			Assert.True(Wait(() => stats.m_ActorName.text == first.name && stats.m_Level.text == "3"), GameStart.Tail());
			// The server's new stats (BattleActorPropertyChange): t_actor_attribute's level-3 strength over level 1's, and
			// its fight value (ActorFightValueUpdate, 100 a level).
			StaticActorManager table = Game.Game.staticactormgr;
			Assert.Equal((strength + table.GetLevelDataByProfession(3, first.profession).m_Strength - table.GetLevelDataByProfession(1, first.profession).m_Strength).ToString(), stats.m_Strength.text);
			Assert.Equal(fight + 200, first.fight_value);
			Assert.True(Wait(() => stats.m_FightPower.text == "[b]" + first.fight_value + "[-]"), stats.m_FightPower.text);

			// A locked slot selects nothing and tells what unlocks it.
			screen.m_ActorList.OnActorClicked(heads[2].m_ActorGuid, heads[2].m_Module);
			InfoSimple info = OnScreen<InfoSimple>();
			Assert.NotNull(info);
			// The text of the slot's module (THE3RD_HERO in t_module_limit), then its condition in red.
			Assert.StartsWith("Third Hero opens.\n\n[ff0000]", info.m_InfoLabel.text);
			Assert.Equal("我知道了", info.m_ButtonLabel.text);
			Assert.Equal(first.name, stats.m_ActorName.text);
		}
		// A hero past level 10: t_actor_attribute and t_defence_level_fix have its level (to the server's top, 80),
		// so the server's skill list (ActorSkills, asked for by the hero screen) holds its normal attack, which the
		// battle's status bar charges, and its damage reduction is computed.
		[Fact]
		public void HeroPastLevel10HasItsNormalAttack()
		{
			GameStart.Veteran("j9l", s => { s.Actors[0].level = 13; GameServer.Bags.Restat(s, s.Actors[0]); });
			ActorData hero = Game.Game.actors.FindActor(Game.Game.player[0]);
			Global.GetMainUi().OnActorTabClicked();
			ActorLevelData row = Game.Game.staticactormgr.GetLevelDataByProfession(13, hero.profession);
			Assert.True(Wait(() => hero.m_NormalAttackSkill != -1), GameStart.Tail());
			Skill attack = Game.Game.skillmgr.GetSkill(hero.m_NormalAttackSkill);
			Assert.Equal(row.skill_groupid, attack.m_GroupId);
			Assert.Equal((row.m_Spirit * 50).ToString(), HeroScreen().m_EquipmentInfo.m_HP.text);
			Assert.NotEqual("0", HeroScreen().m_EquipmentInfo.m_ReduceDamage.text);   // t_defence_level_fix has level 13 too
		}

		/// <summary>Drags item (as a finger would) and drops it on surface.</summary>
		static void Drag(Component item, GameObject surface)
		{
			item.GetComponent<UIDragDropItem>().StartDragging().GetComponent<UIDragDropItem>().Drop(surface);
		}

		/// <summary>The skill of group in the skill panel's class list.</summary>
		static SkillInList ListSkill(ActorSkillPanel2 panel, int group)
		{
			foreach (SkillInList s in panel.m_SkillList.GetComponentsInChildren<SkillInList>())
				if (s.m_SkillGroupId == group) return s;
			return null;
		}

		// The skill tab lists the class's skills and the three set slots; dragging a learned skill onto a slot
		// sends SetSkill, moving it to another slot UnSetSkill + SetSkill, dragging it off UnSetSkill; the server's
		// UpdateSettingActorSkillSet refills the slots. A locked slot takes nothing; a skill twice is refused.
		[Fact]
		public void SetMoveAndUnsetHeroSkills()
		{
			GameStart.ToMain(NewAccount(), "pw");
			PlayerManager p = Game.Game.player;
			MainUi main = Global.GetMainUi();
			main.OnActorTabClicked();
			ActorInfo screen = HeroScreen();
			ActorData hero = Game.Game.actors.FindActor(p[0]);
			screen.OnSkillTabClicked();
			ActorSkillPanel2 panel = screen.m_SkillInfo;
			SkillInUse[] slots = panel.m_SkillInUse;
			Assert.True(Wait(() => panel.gameObject.activeSelf && panel.m_Title.text.Contains(hero.name)), GameStart.Tail());
			// A level-1 barbarian: Rush (22) learned and set in slot 0; Whirlwind (24) and Iron Skin (23) still locked.
			Assert.Equal(22, slots[0].m_SkillGroupId);
			Assert.Equal("Rush", slots[0].m_SkillName.text);
			Assert.Equal(-1, slots[1].m_SkillGroupId);
			SkillInList rush = ListSkill(panel, 22);
			Assert.True(rush.m_Learned);
			Assert.False(ListSkill(panel, 24).m_Learned);
			Assert.Contains(ListSkill(panel, 23), panel.m_SkillList.m_PassiveSkillGrid.GetComponentsInChildren<SkillInList>());

			Drag(slots[0], slots[1].gameObject);
			Assert.True(Wait(() => hero.m_SettingSkills[1].skillgroupid == 22 && hero.m_SettingSkills[0].skillgroupid == -1), GameStart.Tail());
			Assert.True(Wait(() => slots[1].m_SkillName.text == "Rush" && slots[0].m_SkillGroupId == -1), GameStart.Tail());

			Drag(slots[1], panel.m_Title.gameObject);
			Assert.True(Wait(() => hero.m_SettingSkills[1].skillgroupid == -1 && slots[1].m_SkillGroupId == -1), GameStart.Tail());

			// Each skill update rebuilds the list: its items are found again.
			Drag(ListSkill(panel, 22), slots[0].gameObject);
			Assert.True(Wait(() => slots[0].m_SkillGroupId == 22), GameStart.Tail());

			// Mistakes: a locked slot (slot 2 opens after boss 5) takes nothing; an unlearned skill does not drag; the same
			// skill in a second slot is refused by the server with its text.
			Result refused = Result.S_OK;
			p.OnOperationResult += (r, logic, type) => refused = r;
			Drag(ListSkill(panel, 22), slots[2].gameObject);
			Drag(ListSkill(panel, 24), slots[1].gameObject);
			Drag(ListSkill(panel, 22), slots[1].gameObject);
			Assert.True(Wait(() => { main.m_MuteNotify = false; return refused != Result.S_OK; }), GameStart.Tail());
			Assert.Equal(Result.E_SKILL_NO_SETSAMESKILL, refused);
			Assert.True(Wait(() => { main.m_MuteNotify = false; return main.m_NotifyTextUp.entries.Exists(e => e.text == "无法设置相同技能！"); }), GameStart.Tail());
			Assert.Equal(new[] { 22, -1, -1 }, Array.ConvertAll(hero.m_SettingSkills, x => x.skillgroupid));

			slots[0].OnClicked();
			SkillTips tips = OnScreen<SkillTips>();
			Assert.Equal("Rush", tips.m_SkillName.text);
			Assert.Equal("1", tips.m_Level.text);
		}
		// A skill book: SkillTips' level-up (called as its button would: the tips hide the button) lists the bag's
		// books in ITEM_SELECTOR; the pick sends UseItemRequest (src_guid MaxValue, the skill in
		// user_data); ActorSkillLevelUp raises the skill in the learned list and the slot, the skill list shows the level,
		// UseItemReply names the book. A book on a skill not learned yet is refused and kept.
		[Fact]
		public void SkillBookRaisesTheSkill()
		{
			GameStart.Veteran("j10s");
			PlayerManager p = Game.Game.player;
			MainUi main = Global.GetMainUi();
			ActorData hero = Game.Game.actors.FindActor(p[0]);
			main.OnActorTabClicked();
			ActorInfo screen = HeroScreen();
			screen.OnSkillTabClicked();
			ActorSkillPanel2 panel = screen.m_SkillInfo;
			Assert.True(Wait(() => panel.gameObject.activeSelf && ListSkill(panel, 22) != null), GameStart.Tail());

			ListSkill(panel, 22).OnClicked();
			SkillTips tips = OnScreen<SkillTips>();
			Assert.Equal("Rush", tips.m_SkillName.text);
			Assert.Equal("1", tips.m_Level.text);
			p.GameMasterCommand("additem 601 1");
			p.GameMasterCommand("additem 602 2");
			Assert.True(Wait(() => Game.Game.bag.GetItemCountByID(602) == 2 && Game.Game.bag.GetItemCountByID(601) == 1), GameStart.Tail());
			tips.OnLevelUp();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.SKILL_TIPS));
			Assert.Equal("选择用来升级的经验之书", OnScreen<ItemSelectList>().m_TipsText.text);
			Dictionary<int, ItemInSelectList> books = SelectorRows();
			Assert.Equal(new[] { 601, 602 }, new SortedSet<int>(books.Keys));
			books[602].OnClicked();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.ITEM_SELECTOR));
			Assert.True(Wait(() => hero.m_LearnSkills[22].skilllevel == 2), GameStart.Tail());
			Assert.Equal(2, hero.m_SettingSkills[0].skilllevel);
			Assert.True(Wait(() => ListSkill(panel, 22).m_Level.text == "2"), GameStart.Tail());
			ListSkill(panel, 22).OnClicked();
			Assert.Equal("2", OnScreen<SkillTips>().m_Level.text);
			OnScreen<SkillTips>().OnCloseClicked();
			Assert.True(Wait(() => main.m_NotifyTextUp.entries.Exists(e => e.text == hero.name + "使用了技能书[Tome of Rush]")), GameStart.Tail());
			Assert.True(Wait(() => Game.Game.bag.GetItemCountByID(602) == 1), GameStart.Tail());

			// Whirlwind, not learned yet: the server refuses the book, which stays in the bag.
			ListSkill(panel, 24).OnClicked();
			Assert.Equal("", OnScreen<SkillTips>().m_Level.text);
			OnScreen<SkillTips>().OnLevelUp();
			SelectorRows()[601].OnClicked();
			Wait(() => false, 0.5);
			Assert.Equal(1, Game.Game.bag.GetItemCountByID(601));
			Assert.False(hero.m_LearnSkills.ContainsKey(24));
			Assert.Equal(2, hero.m_LearnSkills[22].skilllevel);
		}
		// The potion tab shows the hero's potion rules; the player picks "HP below 50 %", leaving the tab saves
		// the rules (MedicOptionSetting) and the server keeps them for the next login; a combat slot with no combat
		// potion in the bag offers the potion store instead of the list.
		[Fact]
		public void PotionRulesSavedAndNoPotionOffersTheStore()
		{
			string account = NewAccount();
			GameStart.ToMain(account, "pw");
			Global.GetMainUi().OnActorTabClicked();
			ActorInfo screen = HeroScreen();
			ActorData hero = Game.Game.actors.FindActor(Game.Game.player[0]);
			screen.OnMedicTabClicked();
			ActorMedicInfo medic = screen.m_MedicInfo;
			Assert.True(Wait(() => medic.gameObject.activeSelf && medic.m_Title.text.Contains(hero.name)), GameStart.Tail());
			Assert.True(medic.m_HpMedic.m_HpPercent[0].value);
			Assert.Equal("5", medic.m_HpMedic.m_Count.text);
			Assert.Equal("点击左面的框选择药品", medic.m_BuffMedic[0].m_Description.text);
			Wait(() => false, 0.2);

			medic.m_HpMedic.m_HpPercent[1].OnClick();
			Assert.False(medic.m_HpMedic.m_HpPercent[0].value);
			screen.OnSkillTabClicked();
			Assert.True(Wait(() => !medic.gameObject.activeSelf), GameStart.Tail());
			Assert.Equal(1, hero.GetUseMedicWhenToUse(0));

			GameStart.ToMain(account, "pw");
			Global.GetMainUi().OnActorTabClicked();
			screen = HeroScreen();
			hero = Game.Game.actors.FindActor(Game.Game.player[0]);
			Assert.Equal(1, hero.GetUseMedicWhenToUse(0));
			screen.OnMedicTabClicked();
			medic = screen.m_MedicInfo;
			Assert.True(Wait(() => medic.gameObject.activeSelf), GameStart.Tail());
			Assert.True(medic.m_HpMedic.m_HpPercent[1].value);

			// The bag's combat potions (t_item 2) are sold: the combat slot then asks whether to buy some.
			SellRequest sell = new SellRequest();
			foreach (Game.Item it in Game.Game.bag.GetPotionByType(2)) sell.guid.Add(it.guid);
			Game.Game.network.Send(sell);
			Assert.True(Wait(() => Game.Game.bag.GetPotionByType(2).Count == 0), GameStart.Tail());
			medic.m_BuffMedic[0].OnClick();
			DialogBox ask = OnScreen<DialogBox>();
			Assert.NotNull(ask);
			Assert.Equal("没有战斗药水了，打开商店进行购买么？", ask.mMessage.text);
		}
		/// <summary>The rows of the item selector on screen, by item id.</summary>
		static Dictionary<int, ItemInSelectList> SelectorRows()
		{
			Dictionary<int, ItemInSelectList> rows = new Dictionary<int, ItemInSelectList>();
			foreach (ItemInSelectList row in OnScreen<ItemSelectList>().m_ListGridRoot.GetComponentsInChildren<ItemInSelectList>())
				rows[row.m_cfgIndex] = row;
			return rows;
		}

		// A buff potion slot: the combat slot's click lists the bag's combat potions (class 2) in ITEM_SELECTOR, the
		// tactics slot's only the tactics one; the pick fills the slot (count, text) and closes the list; leaving the tab
		// saves the rules (MedicOptionSetting), which the server checks and keeps and the next login shows.
		[Fact]
		public void BuffPotionChosenFromTheItemSelector()
		{
			string account = GameStart.VeteranAccount("j10m");
			GameStart.ToMain(account, "pw");
			Game.Game.player.GameMasterCommand("additem 4 3");
			Assert.True(Wait(() => Game.Game.bag.GetItemCountByID(4) == 3), GameStart.Tail());
			Global.GetMainUi().OnActorTabClicked();
			ActorInfo screen = HeroScreen();
			ActorData hero = Game.Game.actors.FindActor(Game.Game.player[0]);
			screen.OnMedicTabClicked();
			ActorMedicInfo medic = screen.m_MedicInfo;
			MedicInActorInfo combat = medic.m_BuffMedic[0], tactics = medic.m_BuffMedic[1];
			Assert.True(Wait(() => medic.gameObject.activeSelf), GameStart.Tail());

			combat.OnClick();
			Assert.True(Global.GetUiManager().IsPanelOpen(UI_NAME.ITEM_SELECTOR));
			Assert.Equal("选择药水", OnScreen<ItemSelectList>().m_TipsText.text);
			Dictionary<int, ItemInSelectList> rows = SelectorRows();
			Assert.Equal(new[] { 2, 4 }, new SortedSet<int>(rows.Keys));
			Assert.Equal("x3", rows[4].transform.FindChild("Count").GetComponent<UILabel>().text);
			rows[4].OnClicked();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.ITEM_SELECTOR));
			Assert.Equal(4, combat.GetConfigId());
			Assert.Equal("3", combat.m_Count.text);
			Assert.Equal("Raises damage more in battle.", combat.m_Description.text);
			Assert.False(combat.m_Plus.gameObject.activeSelf);
			// The slot's when-to-use toggles, shown now, start on the next frame: then the player picks "HP below 80 %".
			Wait(() => false, 0.1);
			combat.m_When2Use[2].OnClick();

			tactics.OnClick();
			rows = SelectorRows();
			Assert.Equal(new[] { 3 }, rows.Keys);
			rows[3].OnClicked();
			Assert.Equal("Tactics Potion", Game.Game.itemmgr.GetItemData(tactics.GetConfigId()).name);

			screen.OnSkillTabClicked();
			List<UseMedicOption> kept = null;
			Assert.True(Wait(() => GameServer.World.Accounts[account].Player.Medic.TryGetValue(hero.guid, out kept)), GameStart.Tail());
			Assert.Equal(new[] { 4, 3 }, new[] { kept[1].config_id, kept[2].config_id });
			Assert.Equal(2, kept[1].when_to_use);

			GameStart.ToMain(account, "pw");
			Global.GetMainUi().OnActorTabClicked();
			screen = HeroScreen();
			screen.OnMedicTabClicked();
			combat = screen.m_MedicInfo.m_BuffMedic[0];
			Assert.True(Wait(() => screen.m_MedicInfo.gameObject.activeSelf), GameStart.Tail());
			Assert.Equal(4, combat.GetConfigId());
			Assert.Equal(2, combat.GetWhen2Use());
			Assert.Equal("Raises damage more in battle.", combat.m_Description.text);
		}
		// The formation button opens the onhook team; the player picks a second hero and saves: SaveCommonFormation
		// and FormationRequest go out, CommonFormationUpdate gives TeamManager the new team; a fourth hero is refused
		// by the panel. The arena team (SaveOtherFormation) comes back in FormationListUpdate to DynamicFormationManager.
		[Fact]
		public void OnhookAndArenaTeams()
		{
			GameStart.ToMain(NewAccount(), "pw");
			PlayerManager p = Game.Game.player;
			MainUi main = Global.GetMainUi();
			for (int i = 0; i < 3; i++) p.GameMasterCommand("addactor");
			Assert.True(Wait(() => p.ActorCount == 4), GameStart.Tail());
			Assert.Equal(new[] { p[0] }, Game.Game.team.GetTeamMember().ToArray());

			Camera.main.GetComponent<MainSceneManager>().OnFormationClicked();
			FormationList list = OnScreen<FormationList>();
			FormationModify modify = list.m_FormationInfo;
			FormationModifyActor pick = modify.m_FormationActor;
			Assert.Equal("挂机阵容", modify.m_FoemationTitle.text);
			Assert.False(modify.m_SkillTab.activeSelf);
			Wait(() => false, 0.2);
			Assert.True(pick.m_ToSelectActor[0].m_Check.value);
			Assert.False(pick.m_ToSelectActor[1].m_Check.value);
			Assert.Equal(Game.Game.actors.FindActor(p[1]).name, pick.m_ToSelectActor[1].m_NameOfIt.text);

			// Pick heroes 2 and 3 (a check box's click, then its handler); a fourth is unchecked again with a notice
			// (the newbie guide, still running for a new player, mutes notices: held off here).
			main.m_MuteNotify = false;
			for (int i = 1; i <= 3; i++)
			{
				pick.m_ToSelectActor[i].m_Check.OnClick();
				pick.OnActorClicked(pick.m_ToSelectActor[i].m_Guid);
			}
			Assert.False(pick.m_ToSelectActor[3].m_Check.value);
			Assert.Contains(main.m_NotifyTextUp.entries, e => e.text == "只能上阵3个英雄");
			Assert.Equal(new[] { p[0], p[1], p[2] }, modify.m_ActorGuids.ToArray());
			Assert.True(modify.m_HeadSelect[0].gameObject.activeSelf);
			Assert.Equal(Game.Game.actors.FindActor(p[2]).head, modify.m_HeadIcon[2].spriteName);

			modify.OnSave();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.FORMATION_SELECTOR));
			Assert.True(Wait(() => Game.Game.team.GetTeamMember().Count == 3), GameStart.Tail());
			Assert.Equal(new[] { p[0], p[1], p[2] }, Game.Game.team.GetTeamMember().ToArray());

			// The arena team, as the arena opens it: hero 4 alone, with his second equipment set.
			list = Global.GetUiManager().OpenPanel(UI_NAME.FORMATION_SELECTOR, false).GetComponent<FormationList>();
			list.SetMode(FormationType.PVP_FIGHT_FORMA);
			Assert.Equal("竞技场阵容", modify.m_FoemationTitle.text);
			Assert.True(modify.m_SkillTab.activeSelf);
			Assert.Empty(modify.m_ActorGuids);
			// The check boxes show the arena team (none yet), not the onhook team shown before; the player checks hero 4.
			Assert.All(pick.m_ToSelectActor, t => Assert.False(t.m_Check.value));
			pick.m_ToSelectActor[3].m_Check.OnClick();
			pick.OnActorClicked(pick.m_ToSelectActor[3].m_Guid);
			Assert.Equal(new[] { p[3] }, modify.m_ActorGuids.ToArray());
			modify.m_FormationEquipment.OnCheckBox2();
			modify.OnSave();
			Assert.True(Wait(() => Game.Game.formation.GetFormationByType(FormationType.PVP_FIGHT_FORMA).actors.Count == 1), GameStart.Tail());
			FormationActor arena = Game.Game.formation.GetFormationByType(FormationType.PVP_FIGHT_FORMA).actors[0];
			Assert.Equal(p[3], arena.actor_guid);
			Assert.Equal(1, arena.equipbuild);
		}
		// Another player's hero (HYPER_ACTOR_INFO): the friend card's "team" shows the player's team (TEAM_INFO, from
		// HyperLinkPlayerReply); a head opens the hero's info, "<player>的<hero>" with the hero's stats and equipment from the
		// reply; a head with no hero opens nothing. The hero stage (TextureCamera/ChooseActor) shows while it is open.
		[Fact]
		public void AnotherPlayersHeroFromHisTeam()
		{
			string other = "Oth" + new System.Random().Next(10000, 99999);
			string account = GameStart.VeteranAccount("j10o", other, s => s.Actors.Add(GameServer.World.NewActor(s, 1)));
			Beltefen.Actor sorceress = GameServer.World.Accounts[account].Player.Actors[1];
			GameStart.Veteran("j10");
			Global.GetMainUi().OnFriendsClicked();
			Assert.True(Wait(() => OnScreen<FriendInfoUI>() != null), GameStart.Tail());
			FriendInfoUI friends = OnScreen<FriendInfoUI>();
			friends.OnClickFind();
			friends.m_FindFriend.m_Input.value = other;
			friends.m_FindFriend.OnClickFindAddFriend();
			Assert.True(Wait(() => friends.m_ListGridRoot.GetComponentsInChildren<FriendDataItem>().Length == 1), GameStart.Tail());
			friends.m_ListGridRoot.GetComponentsInChildren<FriendDataItem>()[0].OnHeadClick();
			friends.m_FriendPlayInfo.OnViewTeam();
			Assert.True(Wait(() => OnScreen<TeamInfo>() != null), GameStart.Tail());
			TeamInfo team = OnScreen<TeamInfo>();
			Assert.Equal(other + "的战队", team.m_TeamName.text);
			Assert.Equal("sor_head", team.m_HeadIcon[1].spriteName);

			team.OnHead4Clicked();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.HYPER_ACTOR_INFO));
			team.OnHead2Clicked();
			HyperActorInfo info = OnScreen<HyperActorInfo>();
			Assert.NotNull(info);
			Assert.Equal(other + "的" + sorceress.name, info.m_ActorOfPlayerName.text);
			GameObject stage = GameObject.FindGameObjectWithTag("TextureCamera").transform.Find("ChooseActor").gameObject;
			Assert.True(stage.activeSelf);
			ActorEquipmentInfo stats = info.m_EquipmentInfo;
			Assert.True(Wait(() => stats.m_ActorName.text == sorceress.name), GameStart.Tail());
			Assert.Equal("1", stats.m_Level.text);
			Assert.Equal(Game.Game.hyper.GetActor(sorceress.guid).GetProperty(PropertyType.HPFinal, -1).ToString(), stats.m_HP.text);

			// The first hero, with his legendary weapon from the reply.
			team.OnHead1Clicked();
			ulong first = GameServer.World.Accounts[account].Player.Actors[0].guid;
			Assert.True(Wait(() => stats.m_ActorName.text == Game.Game.hyper.GetActor(first).name), GameStart.Tail());
			Assert.Contains(stats.m_Equipments, slot => slot.m_Guid != ulong.MaxValue && Game.Game.hyper.GetEquipment(slot.m_Guid) != null);
			info.OnCloseClicked();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.HYPER_ACTOR_INFO));
			Assert.False(stage.activeSelf);
		}
		static bool Noted(string text)
		{
			return Global.GetMainUi().m_NotifyTextUp.entries.Exists(e => e.text == text);
		}

		// The team's rules, FightRequestReply → TeamManager: the server answers a battle request (GoBattle, GoBabel) from the
		// player's state; a refusal shows its text and changes nothing; an accepted map fight becomes the team's current
		// fight (type, scene, the player's fight type), closes the open panels, shows the battle tab and tells listeners.
		[Fact]
		public void FightRequestRepliesToTheTeam()
		{
			GameStart.Veteran("j10f");
			PlayerManager p = Game.Game.player;
			MainUi main = Global.GetMainUi();
			TeamManager team = Game.Game.team;
			List<BattleType> told = new List<BattleType>();
			TeamManager.TeamInfoUpdateHandler listener = t => told.Add(t);
			team.onFightRequestReply += listener;
			try
			{
				p.GoBattle(BattleType.BOSS_CHALLENGE, 2);
				Assert.True(Wait(() => Noted("上一场景探索度不足，无法挑战BOSS！")), GameStart.Tail());
				p.GoBattle(BattleType.MAP_FIGHT, 999);
				Assert.True(Wait(() => Noted("配置数据异常！")), GameStart.Tail());
				p.GoBabel(5, 0);
				Assert.True(Wait(() => Noted("只有通过上一层,才能挑战该层！")), GameStart.Tail());
				Assert.Empty(told);
				Assert.NotEqual("battle", main.GetTab());

				main.m_TitleBar.OnPlayerInfoClicked();
				Assert.True(Global.GetUiManager().IsPanelOpen(UI_NAME.PLAYER_INFO));
				p.GoBattle(BattleType.MAP_FIGHT, 1);
				Assert.True(Wait(() => told.Count == 1), GameStart.Tail());
				Assert.Equal(BattleType.MAP_FIGHT, told[0]);
				Assert.Equal(BattleType.MAP_FIGHT, team.m_CurrentFightType);
				Assert.Equal(1, team.m_CurrentFightScene);
				Assert.Equal(BattleType.MAP_FIGHT, p.FightType);
				Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.PLAYER_INFO));
				Assert.Equal("battle", main.GetTab());
			}
			finally
			{
				team.onFightRequestReply -= listener;
			}
		}
		// The heroes' rules, the hero selector (items and equipment ask it for a hero): one row per hero of the class asked
		// for; in single mode a click answers at once; in multi mode the count caps the checks (the unchecked rows
		// are taken away until one is unchecked) and Ok answers with the checked heroes.
		[Fact]
		public void HeroSelectorModes()
		{
			GameStart.ToMain(NewAccount(), "pw");
			PlayerManager p = Game.Game.player;
			p.GameMasterCommand("addactor");
			p.GameMasterCommand("addactor");
			Assert.True(Wait(() => p.ActorCount == 3), GameStart.Tail());
			ActorSelectList selector = Global.GetUiManager().OpenPanel(UI_NAME.ACTOR_SELECTOR, false).GetComponent<ActorSelectList>();
			List<ulong> answer = null;

			selector.SetFilter("给谁？", "coin", Class.Sorceress);
			ActorInActorSelectList[] rows = selector.m_ListGridRoot.GetComponentsInChildren<ActorInActorSelectList>();
			Assert.Single(rows);
			Assert.Equal(p[1], rows[0].m_ActorGuid);
			Assert.Equal(Game.Game.actors.FindActor(p[1]).name, rows[0].transform.FindChild("Name").GetComponent<UILabel>().text);
			Assert.False(selector.m_ButtonOk.activeSelf);
			selector.OnSelectItemClieked += g => answer = g;
			rows[0].OnClicked();
			Assert.Equal(new List<ulong> { p[1] }, answer);

			answer = null;
			selector.SetFilter("选两个", "coin", Class.CLASS_MAX, "multi", 2, new List<ulong> { p[0] });
			selector.OnSelectItemClieked += g => answer = g;
			rows = selector.m_ListGridRoot.GetComponentsInChildren<ActorInActorSelectList>();
			Assert.Equal(3, rows.Length);
			Assert.True(rows[0].m_CheckMark.value);
			Wait(() => false, 0.2);
			rows[2].OnClicked();
			Assert.False(rows[1].m_CheckMark.gameObject.activeSelf);
			Assert.Null(answer);
			rows[2].OnClicked();
			Assert.True(rows[1].m_CheckMark.gameObject.activeSelf);
			rows[1].OnClicked();
			selector.OnOkClicked();
			Assert.Equal(new List<ulong> { p[0], p[1] }, answer);
		}
}
}
