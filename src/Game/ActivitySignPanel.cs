/*
 * Builds and refreshes the scrolling list of activity reward rows for one activity type, then
 * scrolls to the first row whose reward can be claimed. OnShow stores the type, destroys the old
 * rows and calls OnRefresh. OnRefresh creates one row per open activity of that type when the grid
 * is empty, and otherwise re-states the existing rows. Each row's state comes from a bit of the
 * type's activity flag, at the row's position in the list. OnShow then hides the grid and arms
 * m_Timer. Once the timer has passed, Update shows the grid and scrolls to the focus row.
 */
using System.Collections.Generic;
using UnityEngine;
using Beltefen;
using Button = UIButton;

namespace Game
{
    public class ActivitySignPanel : MonoBehaviour
    {
        /// <summary>
        /// Game time after which Update scrolls to the focus row. Zero means no scroll is pending.
        /// </summary>
        private float m_Timer = 0.0f;
        public GameObject m_ItemPrefab;
        public UIScrollView m_ScrollView;
        public UIGrid m_ItemRootGrid;

        /// <summary>
        /// Index of the first claimable row, or -1 when none has been found. Update falls back to
        /// row 0.
        /// </summary>
        int m_CurFocusCount = -1;
        CommonDefine.eFunctionType m_CurFuncType = CommonDefine.eFunctionType.eInvalidType;

        /// <summary>
        /// Prefix for each row object's name; the activity id is appended to it.
        /// </summary>
        string m_name = "ActivitySignItem_";
        /// <summary>
        /// m_switch value that marks an activity as open when rows are created.
        /// </summary>
        int FLAG_ACTIVITYOPEN = 1;
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

            // Runs on every frame until a scroll succeeds.
            if (m_Timer != 0 && m_Timer < Time.time)
            {
                Transform focus = null;
                Transform first = null;

                // 没有记录就取第一个
                if (m_CurFocusCount == -1)
                {
                    m_CurFocusCount = 0;
                }

                first = m_ItemRootGrid.GetChild(0);
                focus = m_ItemRootGrid.GetChild(m_CurFocusCount);

                if (first != null && focus != null)
                {
                    m_ItemRootGrid.gameObject.SetActive(true);
                    // The offset is the distance from the focused row to the first row.
                    // ResetPosition returns the view to its start, and MoveOffset then shifts the
                    // view by that distance. A focus index of 0 gives a zero offset.
                    Vector3 offset = first.position - focus.position;
                    m_ScrollView.ResetPosition();
                    m_ScrollView.MoveOffset(offset);

                    // Both values are cleared only after a scroll has happened, so the check
                    // repeats each frame while either child is missing.
                    m_Timer = 0;
                    m_CurFocusCount = -1;
                }
            }
        }

        public void OnRefresh()
        {
            if (m_ItemRootGrid != null)
            {
                // If rows already exist, their states are recomputed in place. If there are none,
                // rows are created from the manager's activity data.
                List<Transform> childlist = m_ItemRootGrid.GetChildList(false);
                int cnt = 0;

                // data 有值
                if (childlist.Count > 0)
                {
                    for (int j = 0; j < childlist.Count; j++)
                    {
                        if (childlist != null)
                        {
                            ActivitySignItem item = childlist[j].GetComponent<ActivitySignItem>();
                            if (item != null)
                            {
                                // 已经领取
                                if (CommonDefine.bit_32_check(Game.RewardMgr.GetActivityFlag(m_CurFuncType), cnt) == true)
                                {
                                    item.OnShow(m_CurFuncType, Reward.signState.e_signed);
                                }
                                else	// 未领取  或  完成 ， 未领取
                                {
                                    if (Game.RewardMgr.CheckActivity(m_CurFuncType, item.m_data) == true)
                                    {
                                        item.OnShow(m_CurFuncType, Reward.signState.e_reward);

                                        // Only the first claimable row is recorded as the focus
                                        // row.
                                        if (m_CurFocusCount == -1)
                                        {
                                            m_CurFocusCount = cnt;
                                        }
                                    }
                                    else	// 未完成
                                    {
                                        item.OnShow(m_CurFuncType, Reward.signState.e_none);
                                    }
                                }

                                // cnt advances only for children that carry an ActivitySignItem.
                                cnt += 1;

                            } // end if(item != null
                        }
                    }
                }
                else
                {
                    Dictionary<string, ActivityRewardData> Activitylist = Game.RewardMgr.GetActivityRewardData();

                    // 服务端返回
                    if (Activitylist.Count > 0)
                    {
                        foreach (var it in Activitylist)
                        {
                            // Only activities that are switched on and match the current type
                            // become rows, and only those advance cnt. Bit positions therefore
                            // follow the dictionary's enumeration order of the entries that were
                            // kept.
                            if (FLAG_ACTIVITYOPEN == it.Value.m_switch && Game.RewardMgr.CheckType(m_CurFuncType, it.Value) == true)
                            {
                                Reward.signState state;

                                // 已经领取
                                if (CommonDefine.bit_32_check(Game.RewardMgr.GetActivityFlag(m_CurFuncType), cnt) == true)
                                {
                                    state = Reward.signState.e_signed;
                                }
                                else    // 未领取  或  完成 ， 未领取
                                {
                                    if (Game.RewardMgr.CheckActivity(m_CurFuncType, it.Value) == true)
                                    {
                                        state = Reward.signState.e_reward;

                                        if (m_CurFocusCount == -1)
                                        {
                                            m_CurFocusCount = cnt;
                                        }
                                    }
                                    else    // 未完成
                                    {
                                        state = Reward.signState.e_none;
                                    }
                                }

                                cnt += 1;

                                AddActivitySignItemToScrollView(it.Value, state);
                            }
                        }
                    }
                }
            }
        }


        public void OnShow(CommonDefine.eFunctionType type)
        {
            // focus count init
            m_CurFocusCount = -1;
            // function type init
            m_CurFuncType = type;

            // Destroys the first transform child on each pass, for as long as the grid still lists
            // children.
            while (m_ItemRootGrid.GetChildList(false).Count > 0)
            {
                NGUITools.Destroy(m_ItemRootGrid.transform.GetChild(0).gameObject);
            }
            // clear + refresh
            m_ItemRootGrid.transform.DetachChildren();
            m_ItemRootGrid.GetChildList(false).Clear();
            // With the grid emptied, OnRefresh takes its creation path.
            OnRefresh();
            // reposition
            m_ItemRootGrid.Reposition();

            // The grid stays hidden until Update scrolls it, 0.1 s later at the earliest.
            m_ItemRootGrid.gameObject.SetActive(false);
            m_Timer = Time.time + 0.1f;
        }

        private void AddActivitySignItemToScrollView(ActivityRewardData data, Reward.signState SignState)
        {
            // Creates the prefab under the grid. The row receives its data before OnShow, which
            // OnShow needs.
            GameObject go = NGUITools.AddChild(m_ItemRootGrid.gameObject, m_ItemPrefab);
            go.name = m_name + data.m_id;
            ActivitySignItem item = go.transform.GetComponent<ActivitySignItem>();
            if (item != null)
            {
                item.m_data = data;
                item.OnShow(m_CurFuncType, SignState);
            }
        }

    }
}
