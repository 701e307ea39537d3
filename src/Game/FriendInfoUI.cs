/*
 * Friend screen with four tabs (friends, applications, black list and recommendations) that
 * rebuilds a grid of FriendDataItem rows from the friend manager's data. Each Show method first
 * calls DestroyList to clear the grid and hide the optional widgets, then sets m_CurType, turns
 * its own widgets back on and adds one row per entry. While enabled, the panel redraws on the
 * friend manager's events and updates the friend-point label on the player's event. Update counts
 * down a 10-second cooldown on the recommend refresh button.
 */
using UnityEngine;
using System.Collections.Generic;
using Beltefen;

namespace Game
{
    public class FriendInfoUI : MonoBehaviour
    {
        public UIGrid m_ListGridRoot = null;
        public GameObject m_ListItemPrefab = null;
        public UILabel m_CountTile = null;
        public UILabel m_CountValue = null;
        public UILabel m_FriendValueTile = null;
        public UILabel m_FriendValue = null;
        public UIButton m_Find = null;
        public UIButton m_AllAccept = null;
        public UIButton m_ALLDel = null;
        public UIButton m_Refresh = null;
        public UILabel m_RefreshTime = null;

        /// <summary>
        /// Seconds left on the recommend refresh cooldown; Update lowers it by one for each full
        /// second collected in t.
        /// </summary>
        private int m_RefreshT = 0;
        private float t = 0.0f;
        private ulong m_RefreshTStart = 0;

        public FriendListPlayerInfo m_FriendPlayInfo = null;
        public FindFriend m_FindFriend = null;

        public enum FriendTabType
        {
            FRIEND = 0,
            APPLAY = 1,
            BLACK = 2,
            RECOMMEND = 3,
        };
        private FriendTabType m_CurType = FriendTabType.FRIEND;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            // Frame time is added to t, and one second is dropped whenever t passes 1, so after
            // OnClickRefresh sets 10 the count reaches 0 about ten seconds later. Once the count
            // is 0, the else branch runs every frame: it keeps the cooldown label hidden, even
            // after ShowRecommendList turns it on, and enables the button.
            if (m_RefreshT > 0)
            {
				t += Time.deltaTime;

				if (t > 1f)
				{
                    t = 0f;
					m_RefreshT--;
                    m_RefreshTime.text = "冷却时间" + m_RefreshT + "秒";
				}
            }
            else
            {
                m_RefreshTime.gameObject.SetActive(false);
                m_Refresh.enabled = true;
            }
        }

        void OnEnable()
        {
            // Clears any remaining cooldown on enable when the current time minus m_RefreshTStart
            // is not negative.
            if (Game.GetNowSeconds() - m_RefreshTStart >= 0)
            {
                m_RefreshT = 0;
            }

            // The player detail popup starts hidden each time the panel is enabled.
            m_FriendPlayInfo.gameObject.SetActive(false);
            // Removed again in OnDisable, so a hidden panel does not rebuild its grid when data
            // changes.
            Game.friend.OnRecommendUpdate += ShowRecommendList;
            Game.friend.OnFriendInfoUpdate += ShowFriendList;
            Game.player.OnPlayerFriendValueUpdate += UpdateFightValue;
        }

        void OnDisable()
        {
            Game.friend.OnRecommendUpdate -= ShowRecommendList;
            Game.friend.OnFriendInfoUpdate -= ShowFriendList;
            Game.player.OnPlayerFriendValueUpdate -= UpdateFightValue;
        }

        public void OnShow()
        {
            // Reopens the last tab shown, because m_CurType keeps its value while the panel is
            // disabled; the search popup is closed first.
            m_FindFriend.gameObject.SetActive(false);
            if (m_CurType == FriendTabType.FRIEND)
            {
                ShowFriendList();
            }
            else if (m_CurType == FriendTabType.APPLAY)
            {
                ShowApplyList();
            }
            else if (m_CurType == FriendTabType.BLACK)
            {
                ShowBlackList();
            }
            else if (m_CurType == FriendTabType.RECOMMEND)
            {
                ShowRecommendList();
            }
        }

        void DestroyList()
        {
            // The loop depends on each destroy call removing child 0 from the grid, so that
            // childCount drops on every pass.
            while (m_ListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
            }
            m_ListGridRoot.transform.DetachChildren();
            List<Transform> els = m_ListGridRoot.GetChildList(false);
            els.Clear();

            // Hides every optional widget; each Show method turns back on only the ones its tab
            // uses.
            m_Find.gameObject.SetActive(false);
            m_CountTile.gameObject.SetActive(false);
            m_CountValue.gameObject.SetActive(false);
            m_FriendValueTile.gameObject.SetActive(false);
            m_FriendValue.gameObject.SetActive(false);
            m_Refresh.gameObject.SetActive(false);
            m_RefreshTime.gameObject.SetActive(false);
        }

        void ShowFriendList()
        {
            DestroyList();
            m_CurType = FriendTabType.FRIEND;
            m_CountTile.gameObject.SetActive(true);
            m_CountValue.gameObject.SetActive(true);
            int max_count = Game.player.MaxFriendCount;

            List<FriendInfo> list = Game.friend.GetFriendList();
            int count = list.Count;
            m_Find.gameObject.SetActive(true);

            m_CountTile.text = "好友数量";
            m_CountValue.text = count + "/" + max_count;
            UpdateFightValue();

            foreach (FriendInfo info in list)
            {
                // The guid ulong.MaxValue is skipped in every list and in the bulk accept and
                // refuse, so it never produces a row or goes into a message.
                if (info.m_guid == ulong.MaxValue)
                {
                    continue;
                }
                // AddChild places a new instance of the row prefab under the grid; Reposition
                // after the loop lays the rows out.
                GameObject obj = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
                FriendDataItem dataInfo = obj.GetComponent<FriendDataItem>();
                dataInfo.SetFirndInfo(info, FriendTabType.FRIEND, this);
            }
            m_ListGridRoot.Reposition();
        }


        public void UpdateFightValue()
        {
            m_FriendValueTile.gameObject.SetActive(true);
            m_FriendValue.gameObject.SetActive(true);
            m_FriendValue.text = Game.player.m_friend_value.ToString();
        }

        void ShowApplyList()
        {
            DestroyList();
            m_CurType = FriendTabType.APPLAY;
            m_CountTile.gameObject.SetActive(true);
            m_CountValue.gameObject.SetActive(true);
            // The application and black-list caps shown are fixed at 30, unlike the friend cap,
            // which comes from the player.
            int max_count = 30;

            Dictionary<ulong, FriendInfo> dic = Game.friend.GetApply();
            int count = dic.Count;

            m_CountTile.text = "申请数量";
            m_CountValue.text = count + "/" + max_count;

            foreach (KeyValuePair<ulong, FriendInfo> pair in dic)
            {
                if (pair.Key == ulong.MaxValue)
                {
                    continue;
                }
                GameObject obj = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
                FriendDataItem dataInfo = obj.GetComponent<FriendDataItem>();
                dataInfo.SetFirndInfo(pair.Value, FriendTabType.APPLAY, this);
            }
            m_ListGridRoot.Reposition();
        }

        void ShowBlackList()
        {
            DestroyList();
            m_CurType = FriendTabType.BLACK;
            m_CountTile.gameObject.SetActive(true);
            m_CountValue.gameObject.SetActive(true);
            int max_count = 30;

            Dictionary<ulong, FriendInfo> dic = Game.friend.GetBlack();
            int count = dic.Count;

            m_CountTile.text = "黑名单数";
            m_CountValue.text = count + "/" + max_count;

            foreach (KeyValuePair<ulong, FriendInfo> pair in dic)
            {
                if (pair.Key == ulong.MaxValue)
                {
                    continue;
                }
                GameObject obj = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
                FriendDataItem dataInfo = obj.GetComponent<FriendDataItem>();
                dataInfo.SetFirndInfo(pair.Value, FriendTabType.BLACK, this);
            }
            m_ListGridRoot.Reposition();
        }

        void ShowRecommendList()
        {
            DestroyList();
            m_CurType = FriendTabType.RECOMMEND;
            // The recommend tab shows no count; it shows the refresh button and the cooldown label
            // instead.
            m_CountTile.gameObject.SetActive(false);
            m_CountValue.gameObject.SetActive(false);
            m_Refresh.gameObject.SetActive(true);
            m_RefreshTime.gameObject.SetActive(true);

            Dictionary<ulong, FriendInfo> dic = Game.friend.GetRecommend();

            foreach (KeyValuePair<ulong, FriendInfo> pair in dic)
            {
                if (pair.Key == ulong.MaxValue)
                {
                    continue;
                }
                GameObject obj = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
                FriendDataItem dataInfo = obj.GetComponent<FriendDataItem>();
                dataInfo.SetFirndInfo(pair.Value, FriendTabType.RECOMMEND, this);
            }
            m_ListGridRoot.Reposition();
        }

        public void OnClickFriendTabClick()
        {
            ShowFriendList();
        }

        public void OnClickApplyTabClick()
        {
            ShowApplyList();
        }

        public void OnClickBlackTabClick()
        {
            ShowBlackList();
        }

        public void OnClickRecommendTabClick()
        {
            ShowRecommendList();
        }

        public void OnClickFind()
        {
            m_FindFriend.gameObject.SetActive(true);
        }

        /// <summary>
        /// Puts every application guid into one AcceptFriend message, and sends nothing if none
        /// remain after skipping ulong.MaxValue.
        /// </summary>
        public void OnClickAllAccept()
        {
            AcceptFriend accept = new AcceptFriend();
            int count = 0;
            Dictionary<ulong, FriendInfo> dic = Game.friend.GetApply();

            foreach (KeyValuePair<ulong, FriendInfo> pair in dic)
            {
                if (pair.Key == ulong.MaxValue)
                {
                    continue;
                }
                count++;
                accept.player_guid.Add(pair.Key);
            }
            if (count > 0)
            {
                Game.network.Send(accept);
            }
        }

        /// <summary>
        /// Works like accept-all but refuses every application with a single RefuseFriend message.
        /// </summary>
        public void OnClickALLDel()
        {
            RefuseFriend refuse = new RefuseFriend();
            int count = 0;
            Dictionary<ulong, FriendInfo> dic = Game.friend.GetApply();

            foreach (KeyValuePair<ulong, FriendInfo> pair in dic)
            {
                if (pair.Key == ulong.MaxValue)
                {
                    continue;
                }
                count++;
                refuse.player_guid.Add(pair.Key);
            }
            if (count > 0)
            {
                Game.network.Send(refuse);
            }
        }

        public void OnClickRefresh()
        {
            // Disables the button, sends one recommend request and starts the 10-second cooldown
            // that Update counts down before re-enabling the button.
            m_Refresh.enabled = false;
            
            AskRecommendFriends recommend = new AskRecommendFriends();
            Game.network.Send(recommend);
            m_RefreshT = 10;
            m_RefreshTime.gameObject.SetActive(true);
        }

        public void OnClickCancel()
        {
            this.gameObject.SetActive(false);
        }

        public void RequestPlayerInfo(ulong playerguid)
        {
            // The guid is looked up only in the current tab's data, and an unknown guid leaves the
            // detail popup as it is.
            FriendInfo info = Game.friend.GetInfo(m_CurType, playerguid);
            if (info != null)
            {
                m_FriendPlayInfo.SetFriendInfo(info, m_CurType);
            }
        }
    }
}
