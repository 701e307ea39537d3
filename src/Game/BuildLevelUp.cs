/*
 * Shows a building's name, current level and level description for smithing, pharmacy, gathering
 * and questing buildings. A click on the level-up button opens the detailed upgrade panel, but
 * only for smithing and pharmacy. SetBuildInfo gets the player's building level from Game.onhook
 * and the level rows from Game.BuildDatamgr. It stores the type, and OnClickLevelUp later hands
 * that type to BuildLevelUpInfo.
 */
using UnityEngine;
using Beltefen;

namespace Game {
	public class BuildLevelUp : MonoBehaviour {

		public UILabel m_BuildName;
		public UILabel m_BuildLevel;
		public UILabel m_LevelInfo;

		private BUILD_TYPE m_type;
		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {

		}

		public void ReSetPet(){
		}

		/// <summary>
		/// Any type other than the four listed returns before the view is activated, so the labels
		/// keep their previous text.
		/// </summary>
		public void SetBuildInfo(BUILD_TYPE type){
			m_type = type;
			switch(m_type){
			case BUILD_TYPE.BUILD_SMITHING:
				m_BuildName.text = "铁匠铺";
				break;
			case BUILD_TYPE.BUILD_PHARMACY:
				m_BuildName.text = "制药房";
				break;
			case BUILD_TYPE.BUILD_GATHERING:
				m_BuildName.text = "采集";
				break;
			case BUILD_TYPE.BUILD_QUESTING:
				m_BuildName.text = "悬赏";
				break;
			default:
				return;
			}
			gameObject.SetActive (true);
			int currentLevel = Game.onhook.GetPlayerBuilsLevel ((int)m_type);
			BuildInfo build = Game.BuildDatamgr.GetBuildInfo ((int)m_type, currentLevel);
			if (build != null) {
				m_BuildLevel.text = "Lv." + currentLevel;
				BuildInfo currentBuild = Game.BuildDatamgr.GetBuildInfo((int)m_type, currentLevel);
				BuildInfo nextBuild = Game.BuildDatamgr.GetBuildInfo((int)m_type, currentLevel + 1);
				// When no row exists for the next level, the description is replaced by the
				// max-level text.
				if (currentBuild != null && nextBuild != null) {
					m_LevelInfo.text = currentBuild.m_Discription;
				} else {
					m_LevelInfo.text = "已经是最大等级";
				}
			}
			// Closes the detailed upgrade panel, so refreshing this summary also dismisses any
			// open upgrade panel.
			Global.GetUiManager().ClosePanel(UI_NAME.BUILD_LEVELUPUI);
		}

		public void OnClickLevelUp(){

			// Gathering and questing show a "not yet open" notice and return without opening the
			// upgrade panel.
			switch(m_type){
			case BUILD_TYPE.BUILD_GATHERING:
			case BUILD_TYPE.BUILD_QUESTING:
				string info = "系统暂未开放";
				Global.GetMainUi().SendNotifyMessage(info);
				return;
			}
			GameObject panel = Global.GetUiManager().OpenPanel(UI_NAME.BUILD_LEVELUPUI, false);
			BuildLevelUpInfo build = panel.GetComponent<BuildLevelUpInfo>();
			build.SetBuildInfo(m_type);
		}
	}
}
