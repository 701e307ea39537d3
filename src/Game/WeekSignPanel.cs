/*
 * Builds and refreshes a weekly sign-in reward list and sends sign requests. OnShow rebuilds one
 * item per reward and picks each item's state from the player's sign flag and reward count. It
 * then hides the grid and sets a timer so Update scrolls the view 0.1 s later. Update moves the
 * view by the offset from the first claimable item to the first item, then shows the grid again.
 * OnRefresh keeps the existing items and only updates their states.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;
using Beltefen;

namespace Game
{
public class WeekSignPanel : MonoBehaviour {

    public UIGrid m_ListGridRoot;
    public GameObject m_ListItemPrefab;
    public UIScrollView m_View;
    private UiManager m_UiManger;
    private MainSceneManager m_MainSceneManager;
    /// <summary>
    /// Time.time at which the delayed scroll runs; 0 means no scroll is scheduled.
    /// </summary>
    private float m_Timer = 0;
    /// <summary>
    /// Index of the first claimable item found while building or refreshing, or -1 when none has
    /// been found.
    /// </summary>
    private int m_CurFocusCount = -1;

    void Start () {
	}

    void Update () {
        if (m_Timer != 0 && m_Timer < Time.time)
        {
            Transform t1 = null;
            Transform t2 = null;

            // With no claimable item the focus falls on the first item, so the offset is zero.
            if (m_CurFocusCount == -1)
            {
                m_CurFocusCount = 0;
            }

            t1 = m_ListGridRoot.GetChild(0);
            t2 = m_ListGridRoot.GetChild(m_CurFocusCount);

            // If either lookup yields null, the timer stays set and the check repeats next frame.
            if (t1 != null && t2 != null)
            {
                m_ListGridRoot.gameObject.SetActive(true);
                // Difference between the first item's position and the focused item's; the view is
                // reset to its start and then shifted by this offset.
                Vector3 t3 = t1.position - t2.position;
                m_View.ResetPosition();
                m_View.MoveOffset(t3);
                m_Timer = 0;
                m_CurFocusCount = -1;
            }
        }
    }

    void OnDestroy() {

    }

    private void InitData() {

    }

    void OnEnable() {
    }

    void OnDisable() {
    }

    /// <summary>
    /// Sends a sign request using the clicked reward's m_id as the day; the list itself is not
    /// changed here.
    /// </summary>
    public void OnSignClicked(SignRewardData data) {
        Beltefen.WeekSignRequest req = new Beltefen.WeekSignRequest();
        req.player_guid = Game.player.Guid;
        req.day = data.m_id;
        Game.network.Send(req);
    }

    public void OnRefresh() {
        if (m_ListGridRoot != null)
        {
            List<Transform> children = m_ListGridRoot.GetChildList(false);
            for (int i = 0;i < children.Count;i++)
            {
                WeekSignItem item = children[i].GetComponent<WeekSignItem>();
                if (item == null)
                {
                    continue;
                }

                // An item whose index bit_32_check reports as set in m_weekSignFlag is shown as
                // signed. Otherwise, indexes below m_weekSignRewardCount are claimable and the
                // rest get e_none; for example, count 4 with no flag set gives reward for indexes
                // 0 to 3.
                if (CommonDefine.bit_32_check(Game.player.m_weekSignFlag,i))
                {
                    //已经领过

                    RefreshSignItemInList(item, Reward.signState.e_signed);
                }
                else
                {
                    if (i < Game.player.m_weekSignRewardCount)
                    {
                        // Only the first claimable index is kept. OnRefresh sets no timer, so this
                        // value only matters if a scroll is already scheduled.
                        if (m_CurFocusCount == -1)
                        {
                            m_CurFocusCount = i;
                        }

                        RefreshSignItemInList(item, Reward.signState.e_reward);
                    }
                    else
                    {
                        RefreshSignItemInList(item, Reward.signState.e_none);
                    }
                }
            }
        }
    }

    public void OnShow(){
        //清空签到物品列表
        m_CurFocusCount = -1;
        // Old items are removed before rebuilding so items do not pile up across calls.
        while (m_ListGridRoot.transform.childCount > 0)
        {
            NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
        }
        m_ListGridRoot.transform.DetachChildren();

        List<Transform> children = m_ListGridRoot.GetChildList(false);
        children.Clear();

        //重新填充签到物品列表
        List<SignRewardData> signRewards = Game.RewardMgr.GetWeekRewardData();
        for (int i = 0; i < signRewards.Count; i++)
        {
            if (CommonDefine.bit_32_check(Game.player.m_weekSignFlag, i))
            {
                //已经领过

                AddSignItemToList(signRewards[i], Reward.signState.e_signed);
            }
            else
            {
                if (i < Game.player.m_weekSignRewardCount)
                {
                    if (m_CurFocusCount == -1)
                    {
                        m_CurFocusCount = i;
                    }

                    AddSignItemToList(signRewards[i], Reward.signState.e_reward);
                }
                else
                {
                    AddSignItemToList(signRewards[i], Reward.signState.e_none);
                }
            }
        }
        m_ListGridRoot.Reposition();
        m_ListGridRoot.gameObject.SetActive(false);
        // The grid stays hidden until Update performs the scroll, no sooner than 0.1 s from now.
        m_Timer = Time.time + 0.1f;
    }

    private void AddSignItemToList(SignRewardData instance,Reward.signState SignedState){
        // Each item is named I_ plus the reward id and gets its data and a reference to this panel
        // before OnShow sets its state.
        GameObject go = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
        go.name = "I_" + instance.m_id;
        WeekSignItem item = go.transform.GetComponent<WeekSignItem>();
        if (item != null)
        {
            item.m_data = instance;
            item.m_parrent = this;
            item.OnShow(SignedState);
        }
    }


    private void RefreshSignItemInList(WeekSignItem listItem, Reward.signState SignedState){
        if (listItem != null)
        {
            listItem.OnShow(SignedState);
        }
    }

}
}
