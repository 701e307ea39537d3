/*
 * Help panel with two tabs, "iwant" and "ican", that lists tip rows and sends a clicked tip's
 * choice type to the UI manager. Tab handlers and OnEnable only set the current tab and a dirty
 * flag; Update then calls OnShow once, which selects the matching toggle, clears the grid and
 * refills it. The "iwant" tab lists a fixed set of rows, while "ican" lists only rows whose
 * condition the player currently meets.
 */
using UnityEngine;
using System.Collections.Generic;
using Beltefen;


namespace Game
{
    public class HelpInfoList : MonoBehaviour
    {

        void Start()
        {

        }

        void Update()
        {
          // Rebuilding is deferred to here so several tab changes in one frame cause a single
          // rebuild; clearing the flag after OnShow is safe because the tab handlers OnShow calls
          // return early when the tab already matches, so they do not set it again.
          if (m_IsDirty)
		  {
			  OnShow();
			  m_IsDirty = false;
		  }
        }

        void OnDestroy()
        {

        }

        #region 对外接口
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
        }


        private void OnEnable()
        {
			// Each time the panel is shown it opens on the "iwant" tab and is rebuilt on the next
			// Update.
			m_curType = "iwant";
			m_IsDirty = true;
        }

        private void OnDisable()
        {
			m_curType = "iwant";
        }
        /// <summary>
        /// 关闭界面
        /// </summary>
		public void OnCloseClicked()
		{
			UiManager uiMgr = Global.GetUiManager();
			uiMgr.ClosePanel(UI_NAME.HELPINFOLIST);
		}

		/// <summary>
		/// Brings the toggles in line with m_curType. The handler call returns at once since the
		/// type already matches, so only the toggle is set; an empty or unknown type changes
		/// nothing.
		/// </summary>
		private void CheckTab()
		{
			if (m_curType == "ican")
			{
				OnICanTabClicked();
				m_IcanTab.value = true;
			}
			else if (m_curType == "iwant")
			{
				OnIWantTabClicked();
				m_IwantTab.value = true;
			}
			else
			{
			}
		}

		public void OnShow()
		{
			CheckTab();
			// Removes the old rows. The loop ends only if each call takes child 0 out of the
			// grid's transform, so childCount must fall on every pass.
			while (m_ListGridRoot.transform.childCount > 0)
			{
				NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
			}
			m_ListGridRoot.transform.DetachChildren();
			List<Transform> childList = m_ListGridRoot.GetChildList();
			childList.Clear();


			
			// 填表
			if (m_curType == "iwant")
			{
				// Fixed rows for the "iwant" tab, all clickable, added whatever the player's
				// state.
				AddTipsToList("宝石获取", "", true, CommonDefine.ChoiceType.eGemGet);				
				AddTipsToList("暗金套装获取", "", true, CommonDefine.ChoiceType.eEquipGet);				
				AddTipsToList("装备强化材料获取", "", true, CommonDefine.ChoiceType.eEnhanceMaterialGet);				
				AddTipsToList("传奇之魂获取", "", true, CommonDefine.ChoiceType.eLegentMaterialGet);				
				AddTipsToList("技能经验书获取", "", true, CommonDefine.ChoiceType.eSkillBookGet);				
				AddTipsToList("装备锻造材料获取", "", true, CommonDefine.ChoiceType.eSmithingMaterialGet);
				AddTipsToList("制药材料获取", "", true, CommonDefine.ChoiceType.ePharmacyMaterialGet);
				AddTipsToList("威望获取", "", true, CommonDefine.ChoiceType.ePrestigeGet);
				AddTipsToList("金币获取", "", true, CommonDefine.ChoiceType.eGoldGet);
				AddTipsToList("经验获取", "", true, CommonDefine.ChoiceType.eExpGet);
				AddTipsToList("传奇宝石获取", "", true, CommonDefine.ChoiceType.eGlyphGemGet);
			}
			else if (m_curType == "ican")
			{
				// Each "ican" row is added only when the player's CheckCondition for its choice
				// type is true, so this tab can end up with no rows.
				if (Game.player.CheckCondition(CommonDefine.ChoiceType.eSkill))
				{
					AddTipsToList("角色技能可升级", "", true, CommonDefine.ChoiceType.eSkill);
				}
				if (Game.player.CheckCondition(CommonDefine.ChoiceType.eReward))
				{
					AddTipsToList("签到奖励可领取", "", true, CommonDefine.ChoiceType.eReward);
				}
				if (Game.player.CheckCondition(CommonDefine.ChoiceType.eHoradricEnahce))
				{
					AddTipsToList("装备可强化", "", true, CommonDefine.ChoiceType.eHoradricEnahce);
				}		
				if (Game.player.CheckCondition(CommonDefine.ChoiceType.eHoradricLGEnahce))
				{
					AddTipsToList("传奇属性可养成", "", true, CommonDefine.ChoiceType.eHoradricLGEnahce);
				}
				if (Game.player.CheckCondition(CommonDefine.ChoiceType.eHoradricEmbed))
				{
					AddTipsToList("宝石可镶嵌", "", true, CommonDefine.ChoiceType.eHoradricEmbed);
				}
				if (Game.player.CheckCondition(CommonDefine.ChoiceType.eHoradricCompose))
				{
					AddTipsToList("宝石可合成", "", true, CommonDefine.ChoiceType.eHoradricEmbed);
				}
				if (Game.player.CheckCondition(CommonDefine.ChoiceType.eBabel))
				{
					AddTipsToList("地狱之门可挑战", "", true, CommonDefine.ChoiceType.eBabel);
				}
				if (Game.player.CheckCondition(CommonDefine.ChoiceType.eArena))
				{
					AddTipsToList("竞技场可挑战", "", true, CommonDefine.ChoiceType.eArena);
				}
				if (Game.player.CheckCondition(CommonDefine.ChoiceType.eCowFarm))
				{
					AddTipsToList("奶牛关可挑战", "", true, CommonDefine.ChoiceType.eCowFarm);
				}
				if (Game.player.CheckCondition(CommonDefine.ChoiceType.eRainbowFarm))
				{
					AddTipsToList("彩虹关可挑战", "", true, CommonDefine.ChoiceType.eRainbowFarm);
				}
				if (Game.player.CheckCondition(CommonDefine.ChoiceType.eCastle))
				{
					AddTipsToList("威望可获取", "", true, CommonDefine.ChoiceType.eCastle);
				}
				if (Game.player.CheckCondition(CommonDefine.ChoiceType.ePotionMakeStore))
				{
					AddTipsToList("药品可以制作", "", true, CommonDefine.ChoiceType.ePotionMakeStore);
				}
				if (Game.player.CheckCondition(CommonDefine.ChoiceType.eIronsmithStore))
				{
					AddTipsToList("装备可锻造", "", true, CommonDefine.ChoiceType.eIronsmithStore);
				}
				

			}


			m_ListGridRoot.Reposition();
		}

	private void AddTipsToList(string text, string icon, bool ClickAble,
				CommonDefine.ChoiceType choiceType)
		{
			bool clickAble = ClickAble;
			// One row per call, made from the prefab under the grid; its name is "I_" plus the
			// enum name, for example "I_eGemGet".
			GameObject listItemObj = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
			listItemObj.name = "I_" + choiceType.ToString();
			TipsInList recordInItem = listItemObj.transform.GetComponent<TipsInList>();
            UILabel itemInfo = listItemObj.transform.FindChild("Info").GetComponent<UILabel>();
            itemInfo.text = text;
            
            // The row's Button child is shown only for clickable rows; every call in this file
            // passes true.
            if (clickAble)
			{
				listItemObj.transform.FindChild("Button").GetComponent<UISprite>().gameObject.SetActive(true);
			}
			else
			{
				listItemObj.transform.FindChild("Button").GetComponent<UISprite>().gameObject.SetActive(false);
			}

			// The row's TipsInList keeps the choice type and this panel's object, linking the row
			// back to this panel and its tip.
			recordInItem.m_choiceType = choiceType;
			recordInItem.m_Parent = gameObject;

			
		}

		public void OnTipsClicked(CommonDefine.ChoiceType choiceType)
		{
			// Navigation runs first, then any OnTipsButtonClick subscribers are told which choice
			// type was picked; with no subscribers only the navigation happens.
			UiManager uiMgr = Global.GetUiManager();
			uiMgr.OnUIGoTo(choiceType);
            if (OnTipsButtonClick != null)
            {
                OnTipsButtonClick(choiceType);
            }
		}

		public void OnICanTabClicked()
		{
			// Clicking the tab that is already current does nothing, so it neither marks the list
			// dirty nor causes a rebuild.
			if (m_curType == "ican")
			{
				return;
			}
			m_curType = "ican";
			m_IsDirty = true;
		}

		public void OnIWantTabClicked()
		{
			if (m_curType == "iwant")
			{
				return;
			}
			m_curType = "iwant";
			m_IsDirty = true;
		}
		#endregion

		#region 本地属性

		public UIGrid m_ListGridRoot;   // 列表式根节点
		public GameObject m_ListItemPrefab;  // 列表item模式
		public UIToggle m_IcanTab;
		public UIToggle m_IwantTab;

		private bool m_IsDirty = false;
		/// <summary>
		/// Empty until OnEnable; for any value other than "ican" or "iwant", OnShow only clears the
		/// list.
		/// </summary>
		private string m_curType = string.Empty;

        #endregion

        public event OnTipsButtonClickHandler OnTipsButtonClick;
        public delegate void OnTipsButtonClickHandler(CommonDefine.ChoiceType type);
    }
}
