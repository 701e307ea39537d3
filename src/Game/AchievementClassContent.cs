/*
 * Shows one achievement class: its name, icon, point progress, and a grid with one AchievementItem
 * row per achievement group in that class. SetClassContent rebuilds the grid from the prefab.
 * RefreshContent keeps the existing rows and gives each one the player's current record for the
 * group id that row stored. AchievementUi calls SetClassContent when a class is opened and
 * RefreshContent on later achievement updates, so rows keep the order they were built in until the
 * class is opened again.
 */
using UnityEngine;
using System.Collections.Generic;
using Beltefen;

namespace Game
{
	public class AchievementClassContent : MonoBehaviour {

		public UILabel		m_AchievementClassName;
		public UILabel		m_ProcessLable;
		public UISprite		m_ProcessBar;
		public UISprite		m_Icon;

		public GameObject	m_AchievementPrefab;
		public UIGrid		m_ListGridRoot;
	
	
		void Start () {
	
		}
		
		void Update () {
	
		}

		void OnEnable()
		{
	
		}

		/// <summary>
		/// Updates the progress text and bar. For every row it looks up the player's record by the
		/// row's own m_GroupId and passes it to SetIt, which also accepts a null record.
		/// </summary>
		public void RefreshContent(int max, int now)
		{
			m_ProcessLable.text = now.ToString()+"/"+max.ToString();
			m_ProcessBar.fillAmount = (float)now / (float)max;
			
			List<Transform> children = m_ListGridRoot.GetChildList();
			foreach(Transform transform in children)
			{
				AchievementItem item = transform.GetComponent<AchievementItem>();
				PlayerAchievementData rData = player.GetAchievementGroup(item.m_GroupId);
				
				item.SetIt(item.m_GroupId, rData);
			}
		}

		public void SetClassContent(int max, int now, AchievementClass aclass)
		{
			m_AchievementClassName.text = AchievementMgr.GetNameOfAchievementClass(aclass);
			m_Icon.spriteName = AchievementMgr.GetIconOfAchievementClass(aclass);

            m_ProcessLable.text = now.ToString() + "/" + max.ToString();
            m_ProcessBar.fillAmount = (float)now / (float)max;
            // Old rows are removed first; this loop only ends if each destroy takes the child off
            // the grid's transform at once.
            while (m_ListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
            }
            m_ListGridRoot.transform.DetachChildren();
            List<Transform> children = m_ListGridRoot.GetChildList();
            children.Clear();

			List<int> groupids = AchievementMgr.GetAchievementGroupInClass(aclass);

			// Two passes set the grid order. This pass adds only groups whose next level exists
			// and whose value already meets it, i.e. rewards ready to take; e.g. a next-level
			// value of 10 with achieve_value 12 is added here.
			foreach(int gid in groupids)
			{
                PlayerAchievementData rData = player.GetAchievementGroup(gid);
                Achievement achievement = rData == null ? null : AchievementMgr.GetAchievement(rData.achieve_group_id, rData.achieve_rewardlevel + 1);
                
                if (achievement != null)
                {
                    if(achievement.value > rData.achieve_value)
                        continue;
                }
                else
                    continue;

                GameObject go = NGUITools.AddChild(m_ListGridRoot.gameObject, m_AchievementPrefab);
                AchievementItem item = go.GetComponent<AchievementItem>();
                item.SetIt(gid, rData);
			}

            // The second pass adds every other group, including ones with no player record or no
            // next level, so claimable rows come first.
            foreach (int gid in groupids)
            {
                PlayerAchievementData rData = player.GetAchievementGroup(gid);
                Achievement achievement = rData == null ? null : AchievementMgr.GetAchievement(rData.achieve_group_id, rData.achieve_rewardlevel + 1);

                if (achievement != null)
                {
                    if (achievement.value <= rData.achieve_value)
                        continue;
                }

                GameObject go = NGUITools.AddChild(m_ListGridRoot.gameObject, m_AchievementPrefab);
                AchievementItem item = go.GetComponent<AchievementItem>();
                item.SetIt(gid, rData);
            }

			m_ListGridRoot.Reposition();
		}

	}
}
