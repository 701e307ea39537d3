// Host example: the player's part of a start (presses the buttons a player would press), by calling the handlers those buttons call.
using System;
using Game;
using UnityEngine;

namespace Start
{
	/// <summary>
	/// Plays the start as a player would: on the login screen it signs in (the platform's guest sign-in, or the
	/// account and password typed into the inner login) and presses enter once a server is chosen. Each action
	/// is printed as "player: ...".
	/// </summary>
	public class Player
	{
		readonly string m_Account;
		readonly string m_Password;
		readonly string m_HeroName;
		DialogBox m_DialogSeen;
		string m_DialogText;
		string m_DialogueLine;
		ChooseActorUI m_NamePressed;
		ChooseLegendEquipment m_EquipmentPressed;
		LoginSceneManager m_LoginPressed;
		bool m_Entered;

		static int s_NextName = new System.Random().Next(1000, 9000);

		/// <param name="heroName">The name typed for a new player (2 to 8 characters); null: "Hero" and 4 digits, new in this process.</param>
		public Player(string account, string password, string heroName = null)
		{
			m_Account = account;
			m_Password = password ?? string.Empty;
			m_HeroName = heroName ?? "Hero" + s_NextName++;
		}

		/// <summary>Main is loaded, the main scene handed over (MainsceneOk: network resumed) and the player has a hero
		/// (a new player: after the newbie guide's first guide, where the player is named and created).</summary>
		public bool Done()
		{
			// After this player pressed enter (LoginSceneGo has reset the managers by then).
			PlayerManager p = Game.Game.player;
			return m_Entered && p != null && p.m_MainSceneOk && p.ActorCount > 0 && p.CheckNewbieContent((int)Beltefen.NewbieGuideContent.GUIDE_FIRST_ACTOR);
		}

		float m_NextClick;

		/// <summary>Set when the login screen shows an alert (login refused, connection failed): the caption and message.</summary>
		public string Failure { get; private set; }

		/// <summary>Called after each frame: presses what the current screen waits for (one press per 0.3 s of game time).</summary>
		public void Act()
		{
			WatchDialogs();
			if (Time.time < m_NextClick) return;
			m_NextClick = Time.time + 0.3f;
			if (ClickDialogue()) return;
			GameObject download = GameObject.FindGameObjectWithTag("AssetBundleManager");
			DownLoadSceneManager downloader = download ? download.GetComponent<DownLoadSceneManager>() : null;
			if (downloader != null && downloader.m_notifyPanel.activeSelf)
			{
				Say("download: \"" + downloader.m_notifyTextLabel.text + "\" ok");
				downloader.NotifyPanelOkButtonCallback();
				return;
			}
			Story story = OnScreen<Story>();
			if (story != null && story.m_is_story_scene_ready && story.m_SkipButton.activeSelf)
			{
				Say("story: skip");
				story.OnSkipClicked();
				return;
			}
			SystemNotice notice = OnScreen<SystemNotice>();
			if (notice != null)
			{
				Say("close the server notice");
				notice.OnCloseClicked();
				return;
			}
			ChooseActorUI chooseActor = OnScreen<ChooseActorUI>();
			if (chooseActor != null && chooseActor != m_NamePressed && chooseActor.m_HeroOkButton.activeSelf)
			{
				m_NamePressed = chooseActor;
				Say("new player: class " + chooseActor.m_theData[chooseActor.GetSelectedIndex()].profession + ", name " + m_HeroName + ", ok");
				chooseActor.m_InputName.value = m_HeroName;
				chooseActor.OnInputNameChanged();
				chooseActor.GetComponentInParent<ChooseActorAndLegendEquipment>().OnActorOkClicked();
				return;
			}
			ChooseLegendEquipment chooseEquipment = OnScreen<ChooseLegendEquipment>();
			if (chooseEquipment != null && chooseEquipment != m_EquipmentPressed && chooseEquipment.m_OkButton.activeSelf)
			{
				m_EquipmentPressed = chooseEquipment;
				Say("first legendary equipment: " + chooseEquipment.GetSelectedEquipment().name + ", ok");
				chooseEquipment.GetComponentInParent<ChooseActorAndLegendEquipment>().OnLegendEquipmentOkClicked();
				return;
			}
			NotifyPanelActor joined = OnScreen<NotifyPanelActor>();
			if (joined != null)
			{
				Say("hero joined: " + joined.m_Name_.text + ", back");
				joined.transform.Find("Back").gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				joined.OnCloseClicked();
				return;
			}
			OfflineOnhookInfo offline = OnScreen<OfflineOnhookInfo>();
			if (offline != null)
			{
				Say("close the offline report");
				offline.OnCloseClicked();
				return;
			}
			LoginSceneManager login = FindLogin();
			if (login != null && login != m_LoginPressed && login.m_currentlyServerInfoData != null)
			{
				m_LoginPressed = login;
				m_Entered = true;
				if (string.IsNullOrEmpty(m_Account))
				{
					Say("enter (guest sign-in) on " + login.m_currentlyServerInfoData.m_serverName);
					login.OnThirdFastLogin();
				}
				else
				{
					Say("enter as " + m_Account + " on " + login.m_currentlyServerInfoData.m_serverName);
					login.m_NameInput.value = m_Account;
					login.m_PasswordInput.value = m_Password;
					login.OnNormalLogin();
				}
			}
		}

		public string Summary()
		{
			PlayerManager p = Game.Game.player;
			return "level " + Application.loadedLevelName + (p == null ? "" : ", player '" + p.Name + "' guid " + p.Guid + ", heroes " + p.ActorCount + ", main scene ok " + p.m_MainSceneOk);
		}

		/// <summary>A dialogue box showing a line: the first click finishes the typing, the next one moves on ("yes" when it asks).</summary>
		bool ClickDialogue()
		{
			DialogueUI d = OnScreen<DialogueUI>();
			if (d == null || !(d.m_Hand.activeSelf || d.m_YesButton.gameObject.activeSelf)) return false;
			if (d.m_Content.text != m_DialogueLine)
			{
				d.OnClicked();
				m_DialogueLine = d.m_Content.text;
				Say("dialogue: \"" + m_DialogueLine + "\"");
			}
			else if (d.m_YesButton.gameObject.activeSelf)
			{
				Say("dialogue: yes");
				m_DialogueLine = null;
				d.OnYesClicked();
			}
			else
			{
				m_DialogueLine = null;
				d.OnClicked();
			}
			return true;
		}

		/// <summary>Prints each dialog box as it shows or changes; an alert on the login screen is a failure.</summary>
		void WatchDialogs()
		{
			DialogBox box = OnScreen<DialogBox>();
			if (box == null) return;
			string text = box.mCaption.text + ": " + box.mMessage.text;
			if (box == m_DialogSeen && text == m_DialogText) return;
			m_DialogSeen = box;
			m_DialogText = text;
			Say("dialog " + box.m_dlgType + " \"" + text + "\"");
			if (box.m_dlgType == DialogBox.Type.Alert && FindLogin() != null) Failure = text;
		}

		/// <summary>The first active T on an object under the UI root.</summary>
		static T OnScreen<T>() where T : Component
		{
			GameObject root = GameObject.FindGameObjectWithTag("UiRoot");
			if (!root) return null;
			foreach (T t in root.GetComponentsInChildren<T>())
				if (t && t.gameObject.activeInHierarchy) return t;
			return null;
		}

		static LoginSceneManager FindLogin()
		{
			GameObject go = GameObject.FindGameObjectWithTag("LoginUiManager");
			return go ? go.GetComponent<LoginSceneManager>() : null;
		}

		/// <summary>Where the "player: ..." lines go (default: the console).</summary>
		public static Action<string> Output = Console.WriteLine;

		static void Say(string what) { Output("player: " + what); }
	}
}
