// Tests of the social jobs (friends, mail, chat and hyperlinks, system notice, feedback and logout, GM tools),
// each through the game's own entry against the stand-in server.
using System;
using System.Collections.Generic;
using System.Linq;
using Game;
using Start;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class SocialJobs
	{
		static string NewAccount() { return Made(null); }

		/// <summary>
		/// An account whose player the stand-in server has already created (named, first hero, past the newbie guide), as
		/// after an earlier session: a new account's guide starts its first battle, whose battle tab closes the panels.
		/// </summary>
		static string Made(string heroName)
		{
			return GameStart.VeteranAccount("f", heroName);
		}

		static List<T> Rows<T>(UIGrid grid) where T : Component
		{
			List<T> rows = new List<T>();
			for (int i = 0; i < grid.transform.childCount; i++)
				rows.Add(grid.transform.GetChild(i).GetComponent<T>());
			return rows;
		}

		static FriendDataItem Row(FriendInfoUI ui, string name)
		{
			return Rows<FriendDataItem>(ui.m_ListGridRoot).FirstOrDefault(r => r.PlayerName.text == name);
		}

		/// <summary>The texts MainUi.SendNotifyMessage has shown (upper line).</summary>
		static List<string> Notices()
		{
			return Global.GetMainUi().m_NotifyTextUp.entries.Select(e => e.text).ToList();
		}

		static void Until(Player p, Func<bool> cond, string what)
		{
			Assert.True(GameStart.Run(p, cond, 20), what + "\n" + GameStart.Tail());
		}

		// ---- friends ----

		[Fact]
		public void FriendsFromTheSocialTab()
		{
			Player p = GameStart.ToMain(NewAccount(), "pw");
			// The social tab shows its content: SocialInfo asks for the friend lists (AskFriendInfo), the reply opens FRIEND_FRAM.
			Global.GetMainUi().transform.Find("contentSocial/Social").gameObject.SetActive(true);
			Until(p, () => GameStart.Shown<FriendInfoUI>() != null, "friend window");
			FriendInfoUI ui = GameStart.Shown<FriendInfoUI>();
			Assert.Equal("0/30", ui.m_CountValue.text);

			ui.OnClickRecommendTabClick();
			ui.OnClickRefresh();
			Until(p, () => Row(ui, "Aldric") != null && Row(ui, "Brenna") != null, "recommended bots");
			Assert.False(ui.m_Refresh.enabled);
			Row(ui, "Aldric").OnRecommendAddFriend();
			Until(p, () => Game.Game.friend.GetFriendList().Count == 1, "Aldric accepted");
			Row(ui, "Brenna").OnRecommendAddFriend();
			Until(p, () => Game.Game.friend.GetFriendList().Count == 2, "Brenna accepted");
			// The recommend tab redraws with the new friends marked.
			Assert.Equal("已是好友", Row(ui, "Aldric").RecommendAddFriendText.text);
			Assert.False(Row(ui, "Aldric").RecommendAddFriend.isEnabled);

			ui.OnClickFriendTabClick();
			Assert.Equal("2/30", ui.m_CountValue.text);
			Assert.Equal(2, ui.m_ListGridRoot.transform.childCount);
			// A gift: the friend points go up (FriendValueUp) and the friend's row disables its gift button (FriendInfo).
			Row(ui, "Aldric").OnSendGift();
			Until(p, () => Game.Game.player.m_friend_value == 10 && !Row(ui, "Aldric").Gift.isEnabled, "gift sent");
			Assert.Equal("10", ui.m_FriendValue.text);
			Assert.True(Row(ui, "Brenna").Gift.isEnabled);

			// The card of Brenna: to the blacklist, back to the friends, then deleted.
			Row(ui, "Brenna").OnHeadClick();
			FriendListPlayerInfo card = ui.m_FriendPlayInfo;
			Assert.True(card.gameObject.activeSelf);
			Assert.Equal("Brenna", card.PlayerName.text);
			Assert.True(card.DelFriend.gameObject.activeSelf);
			card.OnMoveBlack();
			Until(p, () => Game.Game.friend.GetBlack().Count == 1, "Brenna blacklisted");
			ui.OnClickBlackTabClick();
			Assert.Equal("1/30", ui.m_CountValue.text);
			Row(ui, "Brenna").OnAddFriend();
			Until(p, () => Game.Game.friend.GetBlack().Count == 0 && Game.Game.friend.GetFriendList().Count == 2, "Brenna back");
			ui.OnClickFriendTabClick();
			Row(ui, "Brenna").OnHeadClick();
			card.OnDelFriend();
			Until(p, () => Game.Game.friend.GetFriendList().Count == 1, "Brenna deleted");
			Assert.Equal("1/30", ui.m_CountValue.text);
			Assert.Null(Row(ui, "Brenna"));
		}

		[Fact]
		public void FindAndTheErrorsTheGameShows()
		{
			string me = "Me" + new System.Random().Next(10000, 99999);
			Player p = GameStart.ToMain(Made(me), "pw");
			Global.GetMainUi().OnFriendsClicked();
			Until(p, () => GameStart.Shown<FriendInfoUI>() != null, "friend window");
			FriendInfoUI ui = GameStart.Shown<FriendInfoUI>();

			ui.OnClickFind();
			FindFriend find = ui.m_FindFriend;
			find.m_Input.value = "NoSuchPlayer";
			find.OnClickFindAddFriend();
			Until(p, () => Notices().Contains("玩家不存在或者不在线"), "unknown player");

			// Found by name: the player shows in the recommend list; adding oneself is refused.
			find.m_Input.value = me;
			find.OnClickFindAddFriend();
			Until(p, () => Row(ui, me) != null, "found oneself");
			Row(ui, me).OnRecommendAddFriend();
			Until(p, () => Notices().Contains("不能添加自己为好友"), "self refused");
			Assert.Empty(Game.Game.friend.GetFriendList());

			// Deleting someone who is no friend: the server says so and the game shows it.
			Row(ui, me).OnHeadClick();
			ui.m_FriendPlayInfo.OnDelFriend();
			Until(p, () => Notices().Contains("不存在该好友"), "no such friend");
		}

		[Fact]
		public void ApplyThenAcceptAndRefuse()
		{
			int n = new System.Random().Next(10000, 99999);
			string nameA = "Ann" + n, nameB = "Bea" + n, nameC = "Cal" + n;
			string a = Made(nameA), b = Made(nameB), c = Made(nameC);

			// A finds B and C by name and asks them (players, not bots: the requests wait in their apply lists).
			Player p = GameStart.ToMain(a, "pw");
			ulong guidA = Game.Game.player.Guid;
			Global.GetMainUi().OnFriendsClicked();
			Until(p, () => GameStart.Shown<FriendInfoUI>() != null, "A's friend window");
			FriendInfoUI ui = GameStart.Shown<FriendInfoUI>();
			foreach (string name in new[] { nameB, nameC })
			{
				ui.m_FindFriend.m_Input.value = name;
				ui.m_FindFriend.OnClickFindAddFriend();
				Until(p, () => Row(ui, name) != null, "found " + name);
				Row(ui, name).OnRecommendAddFriend();
			}
			GameStart.Run(p, () => false, 0.3);
			Assert.Empty(Game.Game.friend.GetFriendList());

			p = GameStart.ToMain(b, "pw");
			Global.GetMainUi().OnFriendsClicked();
			Until(p, () => GameStart.Shown<FriendInfoUI>() != null, "B's friend window");
			ui = GameStart.Shown<FriendInfoUI>();
			ui.OnClickApplyTabClick();
			Assert.Equal("1/30", ui.m_CountValue.text);
			FriendDataItem row = Row(ui, nameA);
			Assert.True(row.Accept.gameObject.activeSelf && row.Refuse.gameObject.activeSelf);
			row.OnAccept();
			Until(p, () => Game.Game.friend.GetFriend(guidA) != null, "B accepted A");
			Assert.Empty(Game.Game.friend.GetApply());

			p = GameStart.ToMain(c, "pw");
			Global.GetMainUi().OnFriendsClicked();
			Until(p, () => GameStart.Shown<FriendInfoUI>() != null, "C's friend window");
			ui = GameStart.Shown<FriendInfoUI>();
			ui.OnClickApplyTabClick();
			Row(ui, nameA).OnRefuse();
			Until(p, () => Game.Game.friend.GetApply().Count == 0, "C refused A");
			Assert.Empty(Game.Game.friend.GetFriendList());
		}

		// ---- mail ----

		[Fact]
		public void MailboxClaimSendAndDelete()
		{
			string me = "Mia" + new System.Random().Next(10000, 99999);
			Player p = GameStart.ToMain(Made(me), "pw");
			// The welcome mail (1000 coins) came with the data load: the town's red dot is on.
			Assert.True(Game.Game.player.MailCheck());
			Global.GetUiManager().OpenPanel(UI_NAME.MAIL_UI, true);
			MailListUI mails = GameStart.Shown<MailListUI>();
			List<MailItem> rows = Rows<MailItem>(mails.m_ListGridRoot);
			Assert.Single(rows);
			Assert.Equal("Welcome", rows[0].m_MailTitle.text);
			Assert.True(rows[0].m_RewardWidget.gameObject.activeSelf);
			Assert.False(rows[0].m_DelMail.gameObject.activeSelf);

			// A mail to oneself through the friend card's mail form (the player found by name).
			Global.GetMainUi().OnFriendsClicked();
			Until(p, () => GameStart.Shown<FriendInfoUI>() != null, "friend window");
			FriendInfoUI ui = GameStart.Shown<FriendInfoUI>();
			ui.m_FindFriend.m_Input.value = me;
			ui.m_FindFriend.OnClickFindAddFriend();
			Until(p, () => Row(ui, me) != null, "found oneself");
			Row(ui, me).OnHeadClick();
			ui.m_FriendPlayInfo.OnSendMail();
			SendMailToFriend form = ui.m_FriendPlayInfo.m_Friendmail;
			Assert.True(form.gameObject.activeSelf);
			form.m_InputTitle.value = "Note";
			form.m_InputContent.value = "Remember the forge.";
			form.OnClickSendMailToFriend();
			Assert.False(form.gameObject.activeSelf);
			Until(p, () => Game.Game.playermail.MailCount == 2, "mail delivered");

			Global.GetUiManager().OpenPanel(UI_NAME.MAIL_UI, true);
			mails = GameStart.Shown<MailListUI>();
			rows = Rows<MailItem>(mails.m_ListGridRoot);
			Assert.Equal(2, rows.Count);
			MailItem note = rows.Single(r => r.m_MailTitle.text == "Note");
			Assert.Equal(me, note.m_MailFrom.text);
			Assert.Equal("Remember the forge.", note.m_MailContent.text);
			// The attachments the form adds are not in the bag: the mail comes without rewards, with a delete button.
			Assert.True(note.m_DelMail.gameObject.activeSelf);
			Assert.False(note.m_RewardWidget.gameObject.activeSelf);

			long coin = Game.Game.player.Coin;
			rows.Single(r => r.m_MailTitle.text == "Welcome").OnGetRewardMail();
			Until(p, () => Game.Game.playermail.MailCount == 1 && Game.Game.player.Coin == coin + 1000, "reward claimed");
			note.OnDelRewardMail();
			Until(p, () => Game.Game.playermail.MailCount == 0, "mail deleted");
			Assert.Equal(0, mails.m_ListGridRoot.transform.childCount);
			Assert.False(Game.Game.player.MailCheck());
		}

		// ---- chat and hyperlinks ----

		/// <summary>The chat window lives in the battle tab's content (contentBattle/Battle): the battle tab shows it, and its Start runs on the next frame.</summary>
		static ChatHandler Chat(Player p)
		{
			Global.GetMainUi().SetTab("battle");
			GameStart.Run(p, () => false, 0.1);
			return Global.GetMainUi().m_ChatHandler;
		}

		[Fact]
		public void ChatAndThePlayerLink()
		{
			string me = "Cid" + new System.Random().Next(10000, 99999);
			Player p = GameStart.ToMain(Made(me), "pw");
			ChatHandler chat = Chat(p);
			UIInput input = chat.GetComponent<UIInput>();
			input.value = "hello all";
			chat.OnSubmit();
			Assert.Equal("", input.value);
			Until(p, () => chat.textList.paragraphs.Count == 1, "chat echoed");
			input.value = "second line";
			chat.OnSubmit();
			Until(p, () => chat.textList.paragraphs.Count == 2, "second line");
			string line = chat.textList.paragraphs[1];
			Assert.Equal("[url=p:" + Game.Game.player.Guid + "][00ffff][" + me + "][-][/url]second line", line);

			// A click on the sender's name: HyperLinkPlayerRequest; the reply opens the player's team.
			UICamera.Notify(chat.textList.gameObject, "OnClick", null);
			Until(p, () => GameStart.Shown<TeamInfo>() != null, "team of the linked player");
			TeamInfo team = GameStart.Shown<TeamInfo>();
			Assert.Equal(me + "的战队", team.m_TeamName.text);
			Assert.NotNull(team.m_HeadIcon[0].spriteName);
			Assert.Null(team.m_HeadIcon[1].spriteName);
			Assert.NotNull(Game.Game.hyper.GetPlayer(Game.Game.player.Guid));
		}

		/// <summary>Sends what the chat input holds (the server echoes it to all) and clicks the new line's link, as NGUI's OnClick does.</summary>
		static void SubmitAndClick(Player p, ChatHandler chat)
		{
			int lines = chat.textList.paragraphs.Count;
			chat.OnSubmit();
			Until(p, () => chat.textList.paragraphs.Count == lines + 1, "line echoed");
			UICamera.Notify(chat.textList.gameObject, "OnClick", null);
		}

		// Links made by the game's share buttons: the hero screen's share puts a hero link in the chat input (battle tab,
		// chat sub-tab); sent and clicked, HyperActorInfo opens on the hero (HYPER_ACTOR_INFO, equipment from the reply),
		// whose own share links him again (then from the cache). The equipment tips' share links a worn piece: clicked, the
		// tips open on the reply's copy. A link to equipment the player does not own is refused with its text.
		[Fact]
		public void SharedLinksOfHeroesAndEquipment()
		{
			Player p = GameStart.ToMain(NewAccount(), "pw");
			ChatHandler chat = Chat(p);
			UIInput input = chat.GetComponent<UIInput>();
			ulong me = Game.Game.player.Guid;
			ActorData hero = Game.Game.player.GetActor(0);
			Equipment worn = Game.Game.bag.GetAllEquipmentOnBody()[0];
			UIToggle chatTab = GameObject.FindGameObjectWithTag("BattleTab").transform.Find("Battle/DownSidePanel/Container/Tabs/tabChat").GetComponent<UIToggle>();

			Global.GetMainUi().OnActorTabClicked();
			ActorInfo heroes = HeroJobs.HeroScreen();
			heroes.SetCurrentActor(hero.guid, ulong.MaxValue, "equipment");
			heroes.OnSharedClicked();
			Assert.Equal("[url=a:" + me + "," + hero.guid + "][" + hero.name + "][/url]", input.value);
			Assert.Equal("battle", Global.GetMainUi().GetTab());
			Assert.True(chatTab.value);
			SubmitAndClick(p, chat);
			Until(p, () => GameStart.Shown<HyperActorInfo>() != null, "hero of the link");
			HyperActorInfo info = GameStart.Shown<HyperActorInfo>();
			Assert.Equal(hero.name, info.m_ActorOfPlayerName.text);
			ActorEquipmentInfo shown = info.m_EquipmentInfo;
			Until(p, () => shown.m_ActorName.text == hero.name, "hero's equipment screen");
			Assert.Equal(hero.level.ToString(), shown.m_Level.text);
			Assert.Contains(shown.m_Equipments, slot => slot.m_Guid == worn.guid);

			info.OnSharedClicked();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.HYPER_ACTOR_INFO));
			Assert.Equal("[url=a:" + me + "," + hero.guid + "][" + hero.name + "][/url]", input.value);
			SubmitAndClick(p, chat);
			Assert.True(Global.GetUiManager().IsPanelOpen(UI_NAME.HYPER_ACTOR_INFO));
			info.OnCloseClicked();

			Global.GetMainUi().OnActorTabClicked();
			Until(p, () => Array.Exists(heroes.m_EquipmentInfo.m_Equipments, slot => slot.m_Guid == worn.guid), "hero's slots");
			Array.Find(heroes.m_EquipmentInfo.m_Equipments, slot => slot.m_Guid == worn.guid).OnClicked();
			GameStart.Run(p, () => false, 0.1);
			GameStart.Shown<EquipmentTipsOperation>().OnShareClicked();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.EQUIPMENT_TIPS));
			Assert.StartsWith("[url=e:" + me + "," + worn.guid + "]", input.value);
			SubmitAndClick(p, chat);
			Until(p, () => GameStart.Shown<EquipmentTips>() != null, "tips of the linked equipment");
			Assert.StartsWith(worn.m_EquipmentData.name, GameStart.Shown<EquipmentTips>().m_EquipmentName.text);
			Assert.NotNull(Game.Game.hyper.GetEquipment(worn.guid));
			Global.GetUiManager().ClosePanel(UI_NAME.EQUIPMENT_TIPS);

			input.value = "[url=e:" + me + ",12345][sword][/url]";
			SubmitAndClick(p, chat);
			Until(p, () => Notices().Contains("物品不存在！"), "unknown equipment refused");
			Assert.Null(Game.Game.hyper.GetEquipment(12345));
			Assert.Null(GameStart.Shown<EquipmentTips>());
		}

		// NotifyMessage: the server tells every player online of a first boss kill (t_dictionary notice_kill_boss, the
		// boss as "#Monster#id"); FriendDataManager fills the text with the names and MainUi shows it.
		[Fact]
		public void ServerNoticeOfABossKill()
		{
			string me = "Kai" + new System.Random().Next(10000, 99999);
			Player p = GameStart.ToMain(Made(me), "pw");
			Game.Game.player.GoBattle(Beltefen.BattleType.BOSS_CHALLENGE, 1);
			Assert.True(GameStart.Run(p, () =>
			{
				foreach (NotifyPanelSkill n in Global.GetUiRoot().GetComponentsInChildren<NotifyPanelSkill>())
					if (n.gameObject.activeInHierarchy) n.OnCloseClicked();
				return Notices().Contains(me + " defeated Bone Lord!");
			}, 30), GameStart.Tail());
		}

		// ---- system notice ----

		[Fact]
		public void SystemNoticeListAndDetail()
		{
			// On the way into Main, MainSceneManager fetched the CSV over HTTP and filled the notice (the player closed it);
			// the town's notice button opens it again.
			// (MainSceneManager skips the notice for a player on the first main task: this one is past it.)
			string account = NewAccount();
			GameServer.World.Accounts[account].Player.Info.main_thread_step = (long)SceneTriggerStep.EQUIPMENT1;
			Player p = GameStart.ToMain(account, "pw");
			Global.GetUiManager().OpenNotify(UI_NAME.SYSTEM_NOTICE, false);
			Until(p, () => GameStart.Shown<SystemNotice>() != null, "notice");
			SystemNotice notice = GameStart.Shown<SystemNotice>();
			List<SystemNoticeItem> items = Rows<SystemNoticeItem>(notice.m_ListGridRoot);
			Assert.Equal(new[] { 1, 2, 3 }, items.Select(i => i.m_NoticeId));
			Assert.Equal("[b]Events[/b]", items[1].transform.FindChild("ContentTitle").GetComponent<UILabel>().text);
			Assert.NotNull(items[1].transform.FindChild("Icon").GetComponent<UI2DSprite>().sprite2D);

			items[1].OnClicked();
			Assert.True(notice.m_ContentPanel.gameObject.activeSelf);
			Assert.False(notice.m_ListPanel.gameObject.activeSelf);
			Assert.Equal("[b]Events[/b]", notice.m_ContentHeadTitle.text);
			Assert.Equal("2015-01-02", notice.m_ContentTitle.text);
			Assert.Equal(new[] { "Double drops today.", "Mail rewards on Sunday." }, notice.m_Textlist.paragraphs);

			// Back to the list: the notice whose open flag is 0 is left out.
			notice.OnContentBack();
			GameStart.Run(p, () => false, 0.1);
			Assert.Equal(new[] { 1, 2 }, Rows<SystemNoticeItem>(notice.m_ListGridRoot).Select(i => i.m_NoticeId));
		}

		// ---- feedback and logout ----

		// Then another account in the same run: a new one, whose hero's new-skill notices still wait in the scene trigger's
		// queue at its logout, then a made one: its own skill notice shows, and none of the last account's throws.
		[Fact]
		public void SuggestionAndLogout()
		{
			string account = NewAccount();
			Player p = GameStart.ToMain(account, "pw");
			PlayerInfoUI info = Global.GetUiManager().OpenPanel(UI_NAME.PLAYER_INFO, true).GetComponent<PlayerInfoUI>();
			info.OnGameManager();
			Assert.True(info.m_SuggestionPanel.activeSelf);
			info.m_SuggestionContent.text = new string('x', 250);
			info.OnSendSuggestion();
			Assert.False(info.m_SuggestionPanel.activeSelf);
			Assert.Equal("谢谢", GameStart.Shown<DialogBox>().mCaption.text);
			Until(p, () => GameServer.World.Accounts[account].Player.Suggestions.Count == 1, "suggestion received");
			// Cut to 200 characters by the game.
			Assert.Equal(200, GameServer.World.Accounts[account].Player.Suggestions[0].Length);

			GameStart.Shown<DialogBox>().OnLeftClicked();
			info.OnLogout();
			DialogBox ask = GameStart.Shown<DialogBox>();
			Assert.Equal("登出", ask.mCaption.text);
			ask.OnLeftClicked();
			Func<bool> atLogin = () => Application.loadedLevelName.Equals("login", StringComparison.OrdinalIgnoreCase) && GameObject.FindGameObjectWithTag("LoginUiManager") != null;
			Until(p, atLogin, "back at the login screen");
			Assert.Contains("PELTEREN_Logout()", PlatformSdk.Calls);

			Player fresh = new Player("n" + Guid.NewGuid().ToString("N").Substring(0, 8), "pw");
			Until(fresh, () => fresh.Done(), "in as a new account");
			Game.Game.player.GameMasterCommand("alvup 10");
			Until(fresh, () => Game.Game.player.GetActor(0).HasNewSkill(), "the hero's new skills");
			Global.GetUiManager().OpenPanel(UI_NAME.PLAYER_INFO, true).GetComponent<PlayerInfoUI>().OnLogout();
			GameStart.Shown<DialogBox>().OnLeftClicked();
			Until(fresh, atLogin, "back at the login screen");

			Player other = new Player(NewAccount(), "pw");
			Until(other, () => other.Done(), "in as another account");
			Game.Game.player.GameMasterCommand("alvup 10");
			Func<GameObject> skillNotice = () => Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.NOTIFY_PANEL_SKILL);
			Until(other, () => skillNotice() != null && skillNotice().GetComponent<NotifyPanelSkill>().m_ClickIcon.text.StartsWith("[b]"), "the hero's skill notice, filled in");
			Assert.DoesNotContain("NullReferenceException", GameStart.Tail(100000));
		}

		// ---- GM tools ----

		[Fact]
		public void DebugCommandsItemMakerAndTimeScale()
		{
			Player p = GameStart.ToMain(NewAccount(), "pw");
			ChatHandler chat = Chat(p);
			UIInput input = chat.GetComponent<UIInput>();
			bool log = Game.Game.output_log;
			input.value = "..loglog";
			chat.OnSubmit();
			Assert.Equal(!log, Game.Game.output_log);
			input.value = "..tscale 2";
			chat.OnSubmit();
			Assert.Equal(2f, Time.timeScale);
			Time.timeScale = 1f;
			input.value = "..fps";
			chat.OnSubmit();
			Assert.True(Camera.main.GetComponent<HUDFPS>().show);
			// "@@" goes to the server as a GM command.
			long coin = Game.Game.player.Coin;
			input.value = "@@addcoin 500";
			chat.OnSubmit();
			Until(p, () => Game.Game.player.Coin == coin + 500, "GM coins");

			// The item maker: one equipment id a line; an id that is no equipment gives nothing.
			Camera.main.GetComponent<MainSceneManager>().OnMakeItemClicked();
			ItemMaker maker = GameStart.Shown<ItemMaker>();
			int equips = Game.Game.bag.GetAllEquipmentInBag().Count;
			maker.mInput.value = "1001\r\n1002\n\n999999";
			maker.OnGo();
			Assert.Equal("", maker.mInput.value);
			Until(p, () => Game.Game.bag.GetAllEquipmentInBag().Count == equips + 2, "two equipments");
			// Souls: soul 1 comes again (UpdateGlyph), soul 77 is in no table and gives nothing.
			List<int> souls = new List<int>();
			Game.Game.glyphs.onSoulUpdate += (isAdd, glyph) => souls.Add(glyph.config_index);
			maker.m_Soul.value = true;
			maker.mInput.value = "77\n1";
			maker.OnGo();
			Until(p, () => souls.Count == 1, "a soul");
			GameStart.Run(p, () => false, 2.5);
			Assert.Equal(new[] { 1 }, souls);

			// The keypad: + raises the time scale each frame it is held, - lowers it.
			Input.SetKey(KeyCode.KeypadPlus, true);
			GameStart.Run(p, () => Time.timeScale > 1.5f, 5);
			Input.SetKey(KeyCode.KeypadPlus, false);
			Assert.True(Time.timeScale > 1.5f);
			Assert.StartsWith("client speed ", Notices().Last());
			Input.SetKey(KeyCode.KeypadMinus, true);
			GameStart.Run(p, () => Time.timeScale == 1f, 5);
			Input.SetKey(KeyCode.KeypadMinus, false);
			Assert.Equal(1f, Time.timeScale);
		}

		// ---- the mail red dot in the town ----

		/// <summary>
		/// The town's mail dot (TownManager, from PlayerManager.MailCheck each frame) is lit by the welcome mail, goes
		/// out when its reward is taken, lights again when a new mail arrives (sent through the friend card's mail form) and
		/// goes out when that one is deleted.
		/// </summary>
		[Fact]
		public void MailRedDotInTheTown()
		{
			Player p = GameStart.ToMain(Made(null), "pw");
			TownManager town = Global.GetMainUi().transform.Find("contentTown/TownPrefab").GetComponent<TownManager>();
			GameObject dot = town.m_MailRedDot.gameObject;
			Until(p, () => dot.activeSelf, "the welcome mail lights the dot");
			town.OnMailClicked();
			MailListUI mails = GameStart.Shown<MailListUI>();
			Rows<MailItem>(mails.m_ListGridRoot).Single().OnGetRewardMail();
			Until(p, () => !dot.activeSelf, "taking the reward clears the dot");
			Assert.Equal(0, Game.Game.playermail.MailCount);

			Global.GetMainUi().OnFriendsClicked();
			Until(p, () => GameStart.Shown<FriendInfoUI>() != null, "friend window");
			SendMailToFriend form = GameStart.Shown<FriendInfoUI>().m_FriendPlayInfo.m_Friendmail;
			form.OnShowSendMail(Game.Game.player.Guid);
			form.m_InputTitle.value = "Reminder";
			form.m_InputContent.value = "Feed the cows.";
			form.OnClickSendMailToFriend();
			Until(p, () => dot.activeSelf, "a new mail lights the dot");
			town.OnMailClicked();
			mails = GameStart.Shown<MailListUI>();
			MailItem row = Rows<MailItem>(mails.m_ListGridRoot).Single();
			Assert.Equal("Reminder", row.m_MailTitle.text);
			row.OnDelRewardMail();
			Until(p, () => !dot.activeSelf, "deleting it clears the dot");
		}
	}
}
