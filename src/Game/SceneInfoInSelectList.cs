/*
 * Handles taps on one scene entry in a scene-selection list by comparing the entry's group with
 * the group of the player's furthest defeated boss scene. A tap on a later group either posts a
 * notice or opens the scene info panel for the next level. A tap on an earlier group starts a map
 * fight at that group's last scene, and a tap on the same group replays the defeated boss level.
 * The head tap opens the monster tips panel for m_monsterId.
 */
using UnityEngine;

namespace Game
{
	public class SceneInfoInSelectList : MonoBehaviour
	{
		[HideInInspector] public SceneList m_Parent;
		public int m_GroupLastSceneId;
		public int m_sceneGroupId;
		public int m_monsterId;
		public int m_fight_value;
		
		public void OnIconClicked()
		{
			// If no scene matches the defeated boss level, cur is null and the tap does nothing.
			Scene cur = Game.scenemgr.GetScene(Game.player.HasDefeatedBossLevel);
			if (cur != null)
			{
				if (cur.m_GroupId < m_sceneGroupId)
				{
					// Example: cur.m_Id 12 with 5 parts in its group gives 17; if this entry's
					// last scene id is 20, 17 < 20, so the player is told to finish the previous
					// area first.
					if (cur.m_Id + Game.scenemgr.GetGroupPartCountByGroupId(cur.m_GroupId) < m_GroupLastSceneId)
					{
						// there are more scenes to go 
						string Message = "上一关探索度满才能挑战该场景！";
						Global.GetMainUi().SendNotifyMessage(Message);
					}
					else
					{
						UiManager ui = Global.GetUiManager();
						SceneInfo si = ui.OpenPanel(UI_NAME.SCENE_INFO, true).GetComponent<SceneInfo>();
						si.SetScene(Game.player.HasDefeatedBossLevel + 1);
					}
				}
				else if (cur.m_GroupId > m_sceneGroupId)
				{
					Game.player.GoBattle(Beltefen.BattleType.MAP_FIGHT, m_GroupLastSceneId);
				}
				else
				{
					Game.player.GoBattle(Beltefen.BattleType.MAP_FIGHT, Game.player.HasDefeatedBossLevel);
				}
			}
		}
		
		public void OnHeadClicked()
		{
			UiManager ui = Global.GetUiManager();
			GameObject uiObj = ui.OpenPanel(UI_NAME.MONSTER_TIPS, false);
			MonsterTips MT = uiObj.GetComponent<MonsterTips>();
			if(null != MT)
			{
				MT.ShowTips(this.m_monsterId);
			}
		}
		
		void Start()
		{	
			
		}
		
		// Update is called once per frame
		void Update()
		{

		}

	}

}
