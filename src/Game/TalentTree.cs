/*
 * Displays the battle or production talent tree and checks a talent upgrade before sending it to
 * the server. Set_TalentTree picks the tree and shows its root object. Show redraws every node
 * from the player's owned talents, then reselects the current talent or a default: id 0 for battle
 * and 1000 for production. OnTalentClick fills the name, the descriptions, the button text and the
 * point cost, and stores the selection in m_CurTalentID. OnLevelupClick later checks that
 * selection against parent, mutex, level and point rules. Each node stands for one group id that
 * lists several talent ids.
 */
using UnityEngine;
using System.Collections.Generic;
using Beltefen;

namespace Game
{
    public class TalentTree : MonoBehaviour
    {
        /// <summary>
        /// Battle tree nodes, each tied to one talent group through m_groupid.
        /// </summary>
        public TalentData[] m_BattleTalents;
        /// <summary>
        /// Production tree nodes, laid out the same way as the battle nodes.
        /// </summary>
        public TalentData[] m_ProductTalents;
        public UILabel m_LeftPointsText;
        public UILabel m_TalentName;
        public UILabel m_CurTalentDiscription;
        public UILabel m_NextTalentDiscription;
        public UILabel m_NeedTalentPoints;
        public UILabel m_AddTalentLabel;
        public GameObject m_BattleTree;
        public GameObject m_ProductTree;

        /// <summary>
        /// Selected talent id, or -1 for none. It is reset when the tree type changes, so that Show
        /// picks the default.
        /// </summary>
        private int m_CurTalentID = -1;
        /// <summary>
        /// Tree type currently shown. It is set only by Set_TalentTree.
        /// </summary>
        private TalentType m_CurTalentTreeType;
        // Use this for initialization
        private void Start()
        {
        }

        // Update is called once per frame
        private void Update()
        {
        }

        private void OnEnable()
        {
            // Only battle nodes are hidden here. ShowBattleTalent turns back on those whose group
            // resolves to talent data.
            foreach (TalentData td in m_BattleTalents)
            {
                td.gameObject.SetActive(false);
            }

            SetPlayerData();
            Show();
        }

        private void OnDestroy()
        {
           
        }

        public void SetPlayerData()
        {
        }

        public void Set_TalentTree(TalentType type)
        {
            if (type != m_CurTalentTreeType)
            {
                m_CurTalentID = -1;
            }
            m_CurTalentTreeType = type;
            // Any other type leaves both root objects as they were, but still calls Show.
            if (m_CurTalentTreeType == TalentType.BATTLETALENT)
            {
                m_BattleTree.gameObject.SetActive(true);
                m_ProductTree.gameObject.SetActive(false);
            }
            else if (m_CurTalentTreeType == TalentType.PRODUCTTALENT)
            {
                m_BattleTree.gameObject.SetActive(false);
                m_ProductTree.gameObject.SetActive(true);
            }
            Show();
        }

        public void Show()
        {
            if (m_CurTalentTreeType == TalentType.BATTLETALENT)
            {
                ShowBattleTalent();
                // With no selection, the battle tree selects talent id 0.
                if (m_CurTalentID == -1)
                {
                    OnTalentClick(0);
                }
                else
                {
                    // The stored id is resolved to its group, and the node with that group is
                    // selected by the talent id the node now holds. A node that now shows a
                    // different level of the same group therefore stays selected.
                    St_PlayerTalentData st = Game.Talentmgr.GetTalentIDByTalentID(m_CurTalentID, m_CurTalentTreeType);

                    if (st != null)
                    {
                        for (int i = 0; i < m_BattleTalents.Length; i++)
                        {
                            if (st.m_GroupID == m_BattleTalents[i].m_groupid)
                            {
                                OnTalentClick(m_BattleTalents[i].m_talentid);
                                break;
                            }
                        }
                    }
                }
            }
            else if (m_CurTalentTreeType == TalentType.PRODUCTTALENT)
            {
                ShowProductTalent();
                if (m_CurTalentID == -1)
                {
                    // With no selection, the production tree selects talent id 1000.
                    OnTalentClick(1000);
                }
                else
                {
                        St_PlayerTalentData st = Game.Talentmgr.GetTalentIDByTalentID(m_CurTalentID, m_CurTalentTreeType);

                        if(st !=null)
                        {
                            for (int i = 0; i < m_ProductTalents.Length; i++)
                            {
                                if (st.m_GroupID ==m_ProductTalents[i].m_groupid)
                                {
                                    OnTalentClick(m_ProductTalents[i].m_talentid);
                                    break;
                                }
                            }
                        }
                }
            }
        }


        /// <summary>
        /// For each node, the shown talent is the first id in the group that the player owns, or
        /// else the group's first id. Havetd tells SetTalent which of the two cases applies. A
        /// group with no ids, or an id without talent data, leaves the node untouched.
        /// </summary>
        public void ShowBattleTalent()
        {
            m_LeftPointsText.text = Game.player.m_BattleTalentLeftPoints.ToString();

            foreach (TalentData td in m_BattleTalents)
            {
                List<int> tlist = Game.Talentmgr.GetTalentIDByGroupID(td.m_groupid, TalentType.BATTLETALENT);

                if (tlist.Count == 0)
                {
                    continue;
                }

                int id = 0;
                bool Havetd = false;
                id = tlist[0];

                foreach (int talentid in tlist)
                {
                    if (Game.player.IsHaveTalent(TalentType.BATTLETALENT, talentid))
                    {
                        id = talentid;
                        Havetd = true;
                        break;
                    }
                }

                St_PlayerTalentData st = Game.Talentmgr.GetTalentIDByTalentID(id, TalentType.BATTLETALENT);

                if (st == null)
                {
                    continue;
                }

                td.gameObject.SetActive(true);
                td.SetTalent(st,Havetd);
                // The detail labels are blanked here, and OnTalentClick refills them once Show has
                // redrawn the nodes.
                m_NextTalentDiscription.text = string.Empty;
                m_CurTalentDiscription.text = string.Empty;
                m_NeedTalentPoints.text = string.Empty;
            }
        }

        /// <summary>
        /// Works like ShowBattleTalent, but for the production tree and its own point counter.
        /// </summary>
        public void ShowProductTalent()
        {
            m_LeftPointsText.text = Game.player.m_ProductTalentLeftPoints.ToString();

            foreach (TalentData td in m_ProductTalents)
            {
                List<int> tlist = Game.Talentmgr.GetTalentIDByGroupID(td.m_groupid, TalentType.PRODUCTTALENT);

                if (tlist.Count == 0)
                {
                    continue;
                }

                int id = 0;
                bool Havetd = false;
                id = tlist[0];

                foreach (int talentid in tlist)
                {
                    if (Game.player.IsHaveTalent(TalentType.PRODUCTTALENT, talentid))
                    {
                        id = talentid;
                        Havetd = true;
                        break;
                    }
                }

                St_PlayerTalentData st = Game.Talentmgr.GetTalentIDByTalentID(id, TalentType.PRODUCTTALENT);

                if (st == null)
                {
                    continue;
                }

                td.gameObject.SetActive(true);
                td.SetTalent(st, Havetd);
                m_NextTalentDiscription.text = string.Empty;
                m_CurTalentDiscription.text = string.Empty;
                m_NeedTalentPoints.text = string.Empty;
            }
        }


        /// <summary>
        /// Selects a talent id in the current tree. An unknown id only logs an error and keeps the
        /// previous selection. The node whose group matches gets its select marker, and every other
        /// node loses its marker.
        /// </summary>
        public void OnTalentClick(int id)
        {
                St_PlayerTalentData st = Game.Talentmgr.GetTalentIDByTalentID(id, m_CurTalentTreeType);

                if (st == null)
                {
                    Game.GameLogError("No Talent id"+id);
                    return;
                }

                m_TalentName.text = st.m_TalentName;

                m_CurTalentID = id;

                if (m_CurTalentTreeType == TalentType.BATTLETALENT)
                {
                    foreach (TalentData td in m_BattleTalents)
                    {

                        if (td.m_groupid == st.m_GroupID)
                        {
                            td.m_Select.gameObject.SetActive(true);
                        }
                        else
                        {
                            td.m_Select.gameObject.SetActive(false);
                        }
                    }
                }
                else if (m_CurTalentTreeType == TalentType.PRODUCTTALENT)
                {
                    foreach (TalentData td in m_ProductTalents)
                    {

                        if (td.m_groupid == st.m_GroupID)
                        {
                            td.m_Select.gameObject.SetActive(true);
                        }
                        else
                        {
                            td.m_Select.gameObject.SetActive(false);
                        }
                    }
                }



                bool Haveid = false;

                if (Game.player.IsHaveTalent(m_CurTalentTreeType, m_CurTalentID))
                {
                    Haveid = true;
                }

            

                m_CurTalentDiscription.text = st.m_discription;

                string ntext = string.Empty;

              
                // An unowned talent offers activation and shows its own cost. An owned talent
                // offers an upgrade and shows the next talent's cost below.
                if (!Haveid)
                {
                    m_AddTalentLabel.text = "激活";

                    ntext = "激活需要天赋点:" + st.m_NeedPoints;
                }
                else
                {
                    m_AddTalentLabel.text = "升级";
                }

                // An m_NeedPoints of -1, or a next id with no data, shows the max-level text. In
                // both cases an owned talent's cost line stays empty.
                if (st.m_NeedPoints !=-1)
                {
                    St_PlayerTalentData nst = Game.Talentmgr.GetTalentIDByTalentID(st.m_NextTalentId, m_CurTalentTreeType);
                    if (nst != null)
                    {

                        m_NextTalentDiscription.text = nst.m_discription;
                        if (Haveid)
                        {
                            ntext = "升级需要天赋点:" + nst.m_NeedPoints;
                        }

                    }
                    else
                    {
                        m_NextTalentDiscription.text = "已经升至满级";
                    }
                }
                else
                {
                    m_NextTalentDiscription.text = "已经升至满级";
                }

                m_NeedTalentPoints.text = ntext;



        }

        public void OnResetClick()
        {
            SetPlayerData();
            Show();
        }

        /// <summary>
        /// The checks run in order and stop at the first failure with a notice. An owned talent
        /// must have a next level. An unowned talent must have no parent (parentid -1), and the
        /// player must own no talent with the same m_MutexNum. Then the player's level must reach
        /// the limit, and the tree's remaining points must cover the cost. Only after all of these
        /// is a LevelUpTalent request sent.
        /// </summary>
        public void OnLevelupClick()
        {
            St_PlayerTalentData st = Game.Talentmgr.GetTalentIDByTalentID(m_CurTalentID, m_CurTalentTreeType);

            if (st == null)
            {
                Game.GameLogError("No Talent id" + m_CurTalentID);
                return;
            }

            bool Haveid = false;

            if (Game.player.IsHaveTalent(m_CurTalentTreeType, m_CurTalentID))
            {
                Haveid = true;
            }

            int needpoints = 0;
            int limitLevel = 0;

            if (Haveid)
            {
                // An owned talent whose own m_NeedPoints is -1 skips the next-level lookup, so the
                // cost and the level limit stay 0 for the checks below.
                if (st.m_NeedPoints != -1)
                {
                    St_PlayerTalentData nst = Game.Talentmgr.GetTalentIDByTalentID(st.m_NextTalentId, m_CurTalentTreeType);

                    if (nst != null)
                    {
                        needpoints = nst.m_NeedPoints;
                        limitLevel = nst.m_LimitLevel;

                    }
                    else
                    {
                        string str = "天赋已经满级";
                        Global.GetMainUi().SendNotifyMessage(str);
                        return;
                    }
                }
            }
            else
            {
                int parentid = Game.Talentmgr.GetTalentParentId(m_CurTalentID,m_CurTalentTreeType);

                if (parentid != -1)
                {
                    string str = "必须从1级开始升级";
                    Global.GetMainUi().SendNotifyMessage(str);
                    return;
                }

                bool hasTalent = Game.player.IsHaveMutexTalent(m_CurTalentTreeType, st.m_MutexNum);

                if (hasTalent)
                {
                    string str = "冲突的天赋只能激活一个";
                    Global.GetMainUi().SendNotifyMessage(str);
                    return;
                }

                needpoints = st.m_NeedPoints;
                limitLevel = st.m_LimitLevel;
            }


            // For example, a limit of 20 with the player at level 18 stops here.
            if (limitLevel > Game.player.Level)
            {
                string str = "等级不足";
                Global.GetMainUi().SendNotifyMessage(str);
                return;
            }

            // Each tree type is checked against its own remaining-points counter.
            if (m_CurTalentTreeType == TalentType.BATTLETALENT)
            {
                if (needpoints > Game.player.m_BattleTalentLeftPoints)
                {
                    string str = "需要天赋点:" + needpoints;
                    Global.GetMainUi().SendNotifyMessage(str);
                    return;
                }
            }
            else if (m_CurTalentTreeType == TalentType.PRODUCTTALENT)
            {
                if (needpoints > Game.player.m_ProductTalentLeftPoints)
                {
                    string str = "需要天赋点:" + needpoints;
                    Global.GetMainUi().SendNotifyMessage(str);
                    return;
                }
            }


            LevelUpTalent request = new LevelUpTalent();
            request.type = m_CurTalentTreeType;
            request.talentid = m_CurTalentID;
            Game.network.Send(request);
        }


        /// <summary>
        /// Sends a clear request for the whole current tree, with no local check.
        /// </summary>
        public void OnClearClick()
        {
            ClearTalent request = new ClearTalent();
            request.type = m_CurTalentTreeType;
            Game.network.Send(request);
        }

        /// <summary>
        /// Looks up the selection in the battle tree whatever tree is shown, then only redraws; it
        /// sends nothing.
        /// </summary>
        public void OnAddClick()
        {
            St_PlayerTalentData st = Game.Talentmgr.GetTalentIDByTalentID(m_CurTalentID, TalentType.BATTLETALENT);

            if (st == null)
            {
                string str = "请选择天赋";
                Global.GetMainUi().SendNotifyMessage(str);
                return;
            }


            Show();
        }

        public void OnSubClick()
        {
        }

      
    }
}
