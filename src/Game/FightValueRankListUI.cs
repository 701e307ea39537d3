/*
 * Shows one of several player rank lists and keeps it fresh from the server. Every frame, Update
 * works out how many seconds remain until the cached list is due for a refresh: 60 for fight
 * value, 3600 for the others. It sends a request if there is no cached list or the time has run
 * out, then shows the countdown. The send flag holds back further requests until OnRankListUpdate
 * clears it and rebuilds the grid. The tab handlers change m_Type through OnShow.
 */
using UnityEngine;
using Beltefen;
using System.Collections.Generic;

namespace Game
{
    public class FightValueRankListUI : MonoBehaviour
    {
        public UIGrid m_ListGridRoot;
        public GameObject m_ListItemPrefab;
        public UILabel m_RankNum;
        public UILabel m_Titlelabel;

        public UILabel m_RefreshTimeLabel;

		/// <summary>
		/// Seconds left until the next refresh, recomputed from scratch each frame.
		/// </summary>
		private int m_RefreshTime;

		private bool send;
		
		private RankListType m_Type = RankListType.FightValue;

		private MainSceneManager m_MainSceneManager;
		private UiManager  m_UIManager;

        void Start()
        {
        }

		void Awake()
		{
			m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
			m_UIManager = Global.GetUiManager();
		}

        void Update()
        {
			// Example: a fight-value list fetched 45 seconds ago leaves 60 - 45 = 15. At 60
			// seconds or more the value reaches 0 or below, a request goes out and the label shows
			// 0.
			m_RefreshTime = 3600;
			if(m_Type == RankListType.FightValue)
			{
				m_RefreshTime = 60;
			}
			PlayerRankList d = Game.fightvalue.GetRankListByType(m_Type);
			if(d == null)
			{
				// While no list is cached this branch runs every frame, and the send flag keeps it
				// to one request.
				SendGetPlayerRankList();
			}
			else
			{
				m_RefreshTime -= (int)(Game.GetNowSeconds()-d.m_RefreshTime);
				if(m_RefreshTime <= 0)
				{
					SendGetPlayerRankList();
					m_RefreshTime = 0;
				}
			}
			m_RefreshTimeLabel.text = Game.TransformSecondToStrSimple(m_RefreshTime);
		}

        void OnEnable()
        {
			Game.fightvalue.OnPlayerFightValueUpdate +=OnRankListUpdate;
			// The send flag is reset here and when a list update arrives, so at most one request
			// is pending at a time.
			send = false;
        }

        void OnDisable()
        {
			Game.fightvalue.OnPlayerFightValueUpdate -= OnRankListUpdate;
        }

		void SendGetPlayerRankList()
		{
			// Sends only once the player exists and the main scene is ready; otherwise Update
			// simply tries again next frame.
			if(!send && Game.player != null && Game.player.m_MainSceneOk)
			{
				GetPlayerRankList msg = new GetPlayerRankList();
                Game.network.Send(msg);
				send = true;
			}
		}

		void SetListItem(GameObject item,int RankNum,string Rankname,int FightValue,ulong playerGuid,int headindex)
		{
			FightValueItem itemScript = item.GetComponent<FightValueItem>();
			if (itemScript != null)
			{
				itemScript.m_PlayerName.text = Rankname;
				itemScript.m_Rank.text = RankNum.ToString();
				itemScript.m_Value.text = FightValue.ToString();
				itemScript.m_PlayerGuid = playerGuid;
                itemScript.m_HeadIcon.spriteName = PlayerManager.GetHeadIcon(headindex, false);
			}
		}

		/// <summary>
		/// 更新排行榜列表
		/// </summary>
		public void UpdateList()
		{
			// childCount must fall on each pass for this loop to end, so it relies on
			// NGUITools.Destroy taking the child off the grid at once.
			while (m_ListGridRoot.transform.childCount > 0) {
				NGUITools.Destroy (m_ListGridRoot.transform.GetChild (0).gameObject);
			}
			// 分离的子节点，会被析构
			m_ListGridRoot.transform.DetachChildren ();
			List<Transform> childs = m_ListGridRoot.GetChildList();
			// 只是清空列表
			childs.Clear();

			m_Titlelabel.text = Game.fightvalue.GetTypeNameByType(m_Type);
			PlayerRankList ranklist = Game.fightvalue.GetRankListByType(m_Type);

			if (ranklist == null) {
				return;
			}
			// Ranks count from 1 in list order. selfRankNum stays 0 when the local player is not
			// in the list, which selects the fallback text.
			int Rank = 1;
			int selfRankNum = 0;
			foreach (PlayerRankData data in ranklist.m_PlayerRankData) {
				GameObject obj = NGUITools.AddChild(m_ListGridRoot.gameObject,m_ListItemPrefab);
				SetListItem(obj.gameObject,Rank,data.m_PlayerName,data.m_Value,data.m_PlayerGuid,data.m_HeadIndex);
				if(Game.player.Guid == data.m_PlayerGuid )
				{
					selfRankNum = Rank;
				}
				++Rank;
			}
			m_ListGridRoot.Reposition();
			if(selfRankNum != 0)
			{
				m_RankNum.text = selfRankNum.ToString();
			}
			else
			{
				m_RankNum.text = "未上榜";
			}
		}

		void OnRankListUpdate()
		{
			send = false;
			UpdateList();
		}

		public void OnCancelClicked()
		{
			UiManager uiManager = Global.GetUiManager();
			uiManager.ClosePanel(UI_NAME.FIGHT_VALUE_RANK_LIST);
		}

		public void OnShow(RankListType type)
		{
			// Switches the shown list and rebuilds it from the cache. If that type is not cached,
			// the grid is cleared and left empty until Update's request is answered.
			m_Type = type;
			UpdateList();
		}

		public void OnClickFightValue()
		{
			OnShow(RankListType.FightValue);
		}


		public void OnClickCoin()
		{
			OnShow(RankListType.Coin);
		}

		public void OnClickLevel()
		{
			OnShow(RankListType.Level);
		}

		public void OnClickBabel()
		{
			OnShow(RankListType.Babel);
		}

		public void OnClickRank()
		{
			OnShow(RankListType.Rank);
		}
    }
}
