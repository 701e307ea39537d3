/*
 * Player information panel that fills its labels from Game.player each time it is enabled. It also
 * subscribes to player update events while enabled. Buttons open the talent, VIP store and option
 * panels, show a logout confirmation, or open a suggestion sub-panel that sends at most 200
 * characters. OnDisable removes the event handler that OnEnable added.
 */
using System;
using UnityEngine;

namespace Game
{
    public class PlayerInfoUI : MonoBehaviour
    {
		//////////////////////////////////////////////////////////////////////////
		public UISprite m_Head;
		public UILabel m_PlayerName;
		public UILabel m_VipLevel;
		public UILabel m_Signature;
		public UILabel m_Level;
		public UILabel m_FightValue;
		public UILabel m_Exp;

		public UILabel m_MRank;
		public UILabel m_Gold;
        public UILabel m_Crystal;
		public UILabel m_Hornor;
		public UILabel m_BraveMedal;
		public UILabel m_Prestige;
		public UILabel m_MF;
		public UILabel m_MG;
		public UILabel m_ME;
		public UILabel m_SuggestionContent;

		public GameObject m_SuggestionPanel;
		public GameObject m_AchievementRedDot;

		private MainSceneManager m_MainSceneManager;
		private UiManager m_UIManager;
        //////////////////////////////////////////////////////////////////////////
        
        // Use this for initialization
        void Start () 
		{
			Vector3 v3 = transform.localPosition;
			// Forces local y to 48.2 and keeps x and z.
			v3.y = 48.2f;
			transform.localPosition = v3;
        }

		void Awake()
		{
			m_MainSceneManager = UnityEngine.Camera.main.GetComponent<MainSceneManager>();
			// Awake runs before OnEnable, so the UiManager is cached before the first Show.
			m_UIManager = Global.GetUiManager();
        }

		// Update is called once per frame
		void Update () 
		{
		}

		void OnEnable()
		{
			// Added here and removed in OnDisable, so a disabled panel gets no updates and
			// handlers do not pile up across enable cycles.
			Game.player.OnPlayerUpdate += player_OnPlayerUpdate;

			// Calls the handler directly for both update types so the panel reflects the current
			// state as it opens.
			player_OnPlayerUpdate(PlayerManager.UpdateType.ACHIEVEMENT_UPDATE, 0, 0);
			player_OnPlayerUpdate(PlayerManager.UpdateType.TALNET_UPDATE, 0, 0);
			Show();
		}

		void OnDisable()
		{
			Game.player.OnPlayerUpdate -= player_OnPlayerUpdate;
		}

		void player_OnPlayerUpdate(PlayerManager.UpdateType type, int diff, int param)
		{
			if (type == PlayerManager.UpdateType.ACHIEVEMENT_UPDATE)
			{
				if (Game.player.m_NewAchievement.Count > 0)
				{
				}
			}

			if (type == PlayerManager.UpdateType.TALNET_UPDATE)
			{
				if (Game.player.m_BattleTalentLeftPoints > 0 || Game.player.m_ProductTalentLeftPoints > 0)
				{
				}
			}
		}

		void OnDestroy()
		{
		}

		public void Show()
		{
			OnShowBaseData();
		}
		//////////////////////////////////////////////////////////////////////////
		public void OnCloseClicked()
		{
			UiManager uimgr = Global.GetUiManager();
			uimgr.ClosePanel(UI_NAME.PLAYER_INFO);
		}

		public void OnShowBaseData()
		{
			// The head icon uses the profession of actor 0, so the player needs at least one
			// actor.
			m_Head.spriteName = Game.player.GetActorIcon(Game.player.GetActor(0).profession);
			m_PlayerName.text = Game.player.Name;
			m_VipLevel.text = "VIP." + Game.player.VipLevel.ToString();
			m_Signature.text = "“我的征途是星辰大海”";
			m_Level.text = Game.player.Level.ToString();
			m_FightValue.text = Game.player.FightPowerAll().ToString();

            MilitaryRank my_rank = Game.MilitaryRankmgr.GetMilitaryRank(Game.player.m_MilitaryRank);
			m_MRank.text = my_rank.name;
			m_MRank.color = my_rank.rcolor;

			// Example: Exp 450 with 1000 needed gives 0.45, formatted "{0:0%}" as 45%, so the
			// label reads "450(45%)".
			float fValue = (float)Game.player.Exp / (float)Game.Talentmgr.GetLevelExp(Game.player.Level);
			string str = string.Format("{0:0%}", fValue);
			m_Exp.text = Game.player.Exp.ToString() + "(" + str + ")";
			m_Gold.text = Game.player.Coin.ToString();
			m_Crystal.text = Game.player.Diamonds.ToString();
			m_Hornor.text = Game.player.Honor.ToString();
			m_BraveMedal.text = Game.player.BabelToken.ToString();
			// Integer division: 1234 prestige shows as 12.
			m_Prestige.text = (Game.player.m_Prestige/100).ToString();

			float MF = 0f;
			float MG = 0f;
			float ME = 0f;

			// Each property is summed over all actors, then divided by 10. A MagicFind total of
			// 125 becomes 12.5, shown in fixed-point format with a percent sign.
			for (int i = 0; i < Game.player.GetActorCount(); ++i)
			{
				MF += Game.player.GetActor(i).GetProperty(Beltefen.PropertyType.MagicFind);
				MG += Game.player.GetActor(i).GetProperty(Beltefen.PropertyType.MoreGold);
				ME += Game.player.GetActor(i).GetProperty(Beltefen.PropertyType.MagicExp);
			}

			MF /= 10f;
			MG /= 10f;
			ME /= 10f;

			m_MF.text = MF.ToString("F") + "%";
			m_MG.text = MG.ToString("F") + "%";
			m_ME.text = ME.ToString("F") + "%";
		}

		public void OnAchievementClicked()
		{
			Global.GetMainUi().SendNotifyMessage("尽请期待，亲！");
		}

		public void OnTalnetClicked()
		{
			Global.GetUiManager().OpenPanel(UI_NAME.TALNET_INFO, false);
		}

		public void OnVipDetail()
		{
			GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.CHARGE_STORE, false);
			ChargeStore store = go.GetComponent<ChargeStore>();
			store.OnVipTabClicked();
		}

		public void OnChangeSig()
		{
			Global.GetMainUi().SendNotifyMessage("尽请期待，亲！");
		}

		public void OnGameManager()
		{
			m_SuggestionPanel.SetActive(true);
			// Clears any text left from an earlier suggestion.
			m_SuggestionContent.text = String.Empty;
		}

		public void OnLogout()
		{
			// Ask dialog: confirm runs LogOut, and cancel runs OnCancelClicked, which destroys the
			// dialog object passed in.
			Global.GetUiManager().Dialog("登出", "确认注销当前账号回到登录界面？", DialogBox.Type.Ask, 2,
				LogOut, "确认",
				OnCancelClicked, "取消");
		}
		private void LogOut(GameObject me)
		{
			CommonDefine.PELTEREN_Logout();
			// Loads the scene named login after the platform logout call.
			Application.LoadLevel("login");

			Game.GALogout();
		}

		void OnCancelClicked(GameObject me)
		{
			GameObject.Destroy(me);
		}

		public void OnSendSuggestion()
		{
			Beltefen.PlayerSuggestion suggestMessage = new Beltefen.PlayerSuggestion();
			// Sends at most the first 200 characters: 350 characters are cut to 200, and shorter
			// text is sent whole. Min keeps Substring within range.
			int nCount = Mathf.Min(200, m_SuggestionContent.text.Length);
			suggestMessage.suggestion = m_SuggestionContent.text.Substring(0, nCount);
			Game.network.Send(suggestMessage);

			m_SuggestionPanel.SetActive(false);
			// The thank-you dialog is shown right after Send, with no check of any reply.
			Global.GetUiManager().Dialog("谢谢", "谢谢您的建议！我们将努力做得更好", DialogBox.Type.Info, 1);
		}

		public void OnCloseSuggestion()
		{
			m_SuggestionPanel.SetActive(false);
		}

		public void OnSettingButtonClicked()
		{
			UiManager uimgr = Global.GetUiManager();
			GameObject go = uimgr.OpenPanel(UI_NAME.OPTION, true);
		}
	}
}
