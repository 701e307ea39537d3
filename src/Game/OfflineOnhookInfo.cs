/*
 * A popup summarising what happened while the player was away. It shows the elapsed time, the
 * fight scene, experience, gold, fight count, average fight length, deaths, equipment drops by
 * quality, boss encounters and wins, tokens and kills. Each time the object is enabled, it rereads
 * Game.player.m_BattleDataOffline, refills the labels and plays a notify sound. Closing goes
 * through the UI manager's CloseNotify.
 */
using UnityEngine;
using Beltefen;
using DarkTonic.MasterAudio;

namespace Game {
	public class OfflineOnhookInfo : MonoBehaviour {

		public UILabel m_SceneName;
		public UILabel m_LastTime;
		public UILabel m_ExpTotal;
		public UILabel m_Gold;
		public UILabel m_FightTimes;
		public UILabel m_FightLength;
		public UILabel m_DeathTimes;
		public UILabel m_GotNormalEquipment;
		public UILabel m_GotMagicalEquipment;
		public UILabel m_GotRareEquipment;
		public UILabel m_GotSetEquipment;
		public UILabel m_GotUniqueEquipment;
		public UILabel m_MeetBossTimes;
		public UILabel m_WinBossTimes;
		public UILabel m_TokenCount;
		public UILabel m_KillCount;

		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
		}

		void OnEnable() {

			ShowData();

			MasterAudio.PlaySound("UI_notify");
		}

		void OnDisable() {
		}

		void ShowData() {
			// Without offline data, an error is logged and the labels keep their old text;
			// OnEnable still plays the sound.
			if(Game.player.m_BattleDataOffline == null) {
				Game.GameLogError("No battle data offline");
				return;
			}
			int lastTime;
			// A start_time of zero shows zero elapsed time instead of subtracting zero from the
			// current seconds.
			if (Game.player.m_BattleDataOffline.start_time == 0) {
				lastTime = 0;
			} else {
				lastTime = (int)(Game.GetNowSeconds () - Game.player.m_BattleDataOffline.start_time);
			}
			m_LastTime.text = "您离开的" + Game.TransformSecondToStr (lastTime) + "内，战果如下：";

			// If the team's fight scene is not found, only a log is written and the scene label
			// keeps its old text.
			Scene scene = Game.scenemgr.GetScene (Game.team.GetTeamFightScen ());
			if (scene == null) {
				Game.GameLog (Game.DEBUG_LOG_MODULE.UNKNOWN, "SetActorData no scene for ");
			}else{
				m_SceneName.text = scene.m_SceneName;
			}

			m_ExpTotal.text = "" + Game.player.m_BattleDataOffline.battle_exp_total;
			m_Gold.text = "" + Game.player.m_BattleDataOffline.gold_total;
			m_FightTimes.text = "" + Game.player.m_BattleDataOffline.battle_time + "次";
			// The average fight length is whole seconds; for example, 3600 seconds over 7 fights
			// shows "514秒". Zero fights shows "0秒" instead of dividing by zero.
			if (Game.player.m_BattleDataOffline.battle_time != 0) {
				m_FightLength.text = "" + (lastTime / Game.player.m_BattleDataOffline.battle_time) + "秒";
			} else {
				m_FightLength.text = "0秒";
			}
			m_DeathTimes.text = "" + Game.player.m_BattleDataOffline.dead_time + "次";
			m_GotNormalEquipment.text = "" + Game.player.m_BattleDataOffline.normal_equipment;
			m_GotMagicalEquipment.text = "" + Game.player.m_BattleDataOffline.magical_equipment;
			m_GotRareEquipment.text = "" + Game.player.m_BattleDataOffline.rare_equipment;
			m_GotSetEquipment.text = "" + Game.player.m_BattleDataOffline.set_equipment;
			m_GotUniqueEquipment.text = "" + Game.player.m_BattleDataOffline.unique_equipment;
			m_MeetBossTimes.text = "" + Game.player.m_BattleDataOffline.boss_times + "次";
			m_WinBossTimes.text = "" + Game.player.m_BattleDataOffline.win_boss_times + "次";
			m_TokenCount.text = "" + Game.player.m_BattleDataOffline.token_count;
			m_KillCount.text = "" + Game.player.m_BattleDataOffline.kill_monster_count;
		}

		public void OnCloseClicked() {
			Global.GetUiManager().CloseNotify(this.gameObject);
		}
	}
}
