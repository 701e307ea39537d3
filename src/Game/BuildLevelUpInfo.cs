/*
 * Fills the upgrade panel for a smithing or pharmacy building: the current level and its
 * description, the next level and its description, and the player level, coins and materials that
 * the next level needs. The current level comes from Game.onhook and the level rows from
 * Game.BuildDatamgr. Material names come from Game.itemmgr and owned counts from Game.bag.
 * OnClickLevelUp sends the type that SetBuildInfo stored, so SetBuildInfo must run before the
 * button is used. OnClickCancel closes the panel.
 */
using UnityEngine;
using Beltefen;

namespace Game {
	public class BuildLevelUpInfo : MonoBehaviour {

		public GameObject m_SmithingIcon;
		public GameObject m_PhymacyIcon;
		public UILabel m_NowBuildLevel;
		public UILabel m_NowBuildInfo;
		public UILabel m_NextBuildLevel;
		public UILabel m_NextBuildInfo;
		public UILabel m_needPlayerLevl;
		public UILabel m_needCoins;
		public UILabel m_needItems;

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
        /// The icon matching the building type is shown and the other is hidden; any other type
        /// returns before the panel is activated.
        /// </summary>
        public void SetBuildInfo(BUILD_TYPE type){
			m_type = type;
			string build_name = string.Empty;
			switch(m_type){
			case BUILD_TYPE.BUILD_SMITHING:
				build_name = "铁匠铺";
                m_PhymacyIcon.gameObject.SetActive(false);
                m_SmithingIcon.gameObject.SetActive(true);
				break;
			case BUILD_TYPE.BUILD_PHARMACY:
				build_name = "制药房";
                m_SmithingIcon.gameObject.SetActive(false);
                m_PhymacyIcon.gameObject.SetActive(true);
				break;
			default:
				return;
			}
			gameObject.SetActive (true);
			int currentLevel = Game.onhook.GetPlayerBuilsLevel ((int)m_type);
			BuildInfo build = Game.BuildDatamgr.GetBuildInfo ((int)m_type, currentLevel);
			// If the current level has no row, none of the labels are touched.
			if (build != null) {
				m_NowBuildLevel.text = currentLevel + "级";
				m_NowBuildInfo.text = build_name + ": " + build.m_Discription;
				int newLevel = currentLevel + 1;
				// These defaults stay in place at max level, so the requirements then read 0, 0
				// and "none".
				int needPlayerLevel = 0;
				int needCoins  = 0;
				string strNeedItems = string.Empty;
				BuildInfo new_build = Game.BuildDatamgr.GetBuildInfo((int)m_type, newLevel);
				if(new_build != null){
					m_NextBuildLevel.text = newLevel + "级";
					m_NextBuildInfo.text = build_name + ": " + new_build.m_Discription;
					needPlayerLevel = new_build.m_PlayerLevel;
					needCoins = new_build.m_Coins;
					// Only the first two material slots are read. A slot whose id or count is zero
					// or below, or whose item has no data, is skipped.
					for(int i = 0; i < 2; i++){
						int itemId = new_build.m_Materials[i].m_Id;
						int needCount = new_build.m_Materials[i].m_Count;
						if(itemId <= 0 || needCount <= 0)
							continue;
						
						ItemData idata = Game.itemmgr.GetItemData(itemId);
						if(idata == null){
							continue;
						}
						strNeedItems += idata.name;
						int nowCount = Game.bag.GetItemCountByID (itemId);
						// Each entry is name[needed/owned]; for example, needing 5 while owning 3
						// gives "name[5/[ff0000]3[-]];", with the owned count in red NGUI colour
						// markup.
						if(nowCount >= needCount){
							strNeedItems += "[" + needCount + "/" + nowCount + "];";
						}else{
							strNeedItems += "[" + needCount + "/[ff0000]" + nowCount + "[-]];";
						}
					}
				}else{
					m_NextBuildLevel.text = "已经是最大等级";
					m_NextBuildInfo.text = "已经是最大等级";
				}
				m_needPlayerLevl.text = needPlayerLevel.ToString();
				m_needCoins.text = needCoins.ToString();
				// An empty requirement string shows "无" instead.
				strNeedItems = strNeedItems == string.Empty ? "无" : strNeedItems;
				m_needItems.text = strNeedItems;
			}
		}

		public void OnClickLevelUp(){

			RequestLavelUpBuild req = new RequestLavelUpBuild ();
			req.type = m_type;
			Game.network.Send (req);
		}

		public void OnClickCancel(){

			Global.GetUiManager().ClosePanel(UI_NAME.BUILD_LEVELUPUI);
		}
	}
}
