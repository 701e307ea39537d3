/*
 * Edits the skills each actor carries into a formation, using slot widgets (SkillInUse) and a list
 * of available skills (SkillList) that can be dragged into them. A dictionary keyed by actor guid
 * holds the chosen skill ids. SetFormation loads that dictionary, SetActor saves the shown slots
 * and switches actors, ShowSkill redraws the slots from the dictionary, and GetSkills saves and
 * then returns one actor's list. Slot index 2 takes only passive skills (class 0), and the other
 * slots take only active skills (class 1). The slots are saved back into the dictionary on disable
 * and before switching to another actor.
 */
namespace Game
{
    using Beltefen;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class FormationModifySkill : MonoBehaviour
    {
        /// <summary>
        /// Actor whose skills are shown. ShowSkill only logs an error while this is null.
        /// </summary>
        private ActorData m_Seclecr_Actor;
        public SkillInUse[] m_SkillInUse;
        public SkillList m_SkillList;
        /// <summary>
        /// Guid whose skills the slots show. ulong.MaxValue means no actor has been selected yet.
        /// </summary>
        private ulong m_Selected = ulong.MaxValue;
        /// <summary>
        /// Skill ids per actor guid, in slot order. A list can be shorter than the slot count,
        /// because SaveSkillsToArray skips empty slots.
        /// </summary>
        private Dictionary<ulong, List<int>> m_SkillIds = new Dictionary<ulong, List<int>>();

        /// <summary>
        /// Clears only the first three slots, so m_SkillInUse needs at least three entries.
        /// </summary>
        private void ClearSkillOnUi()
        {
            for (int i = 0; i < 3; i++)
            {
                this.m_SkillInUse[i].SetSkill(-1, this.m_Selected);
            }
        }

        private void OnDisable()
        {
            this.SaveSkillsToArray();
        }

        private void OnEnable()
        {
            this.ShowSkill();
        }

        /// <summary>
        /// Rebuilds the selected actor's list by resolving each slot's group and level to a skill
        /// id, in slot index order. Slots whose lookup gives null, such as cleared ones, are left
        /// out. For example, if slot 1 is empty, the list holds only the ids from slots 0 and 2.
        /// </summary>
        private void SaveSkillsToArray()
        {
            if (this.m_Selected != ulong.MaxValue)
            {
                if (!this.m_SkillIds.ContainsKey(this.m_Selected))
                {
                    this.m_SkillIds.Add(this.m_Selected, new List<int>());
                }
                this.m_SkillIds[this.m_Selected].Clear();
                for (int i = 0; i < this.m_SkillInUse.Length; i++)
                {
                    Skill skillByInfo = Game.skillmgr.GetSkillByInfo(this.m_SkillInUse[i].m_SkillGroupId, this.m_SkillInUse[i].m_SkillLevel);
                    if (skillByInfo != null)
                    {
                        this.m_SkillIds[this.m_Selected].Add(skillByInfo.m_Id);
                    }
                }
            }
        }

        /// <summary>
        /// Drop handler from the available list onto slot s. A passive skill is rejected outside
        /// slot 2, an active skill is rejected in slot 2, and a group already in any slot is
        /// rejected; each rejection shows a notice and plays an error sound. Otherwise slot s takes
        /// the dragged group, level and actor guid. Skills the lookup cannot find are ignored
        /// without a notice.
        /// </summary>
        private void InListCallBack(GameObject surface, SkillInList sl, SkillInUse s)
        {
            if ((s != null) && (sl != null))
            {
                Skill skillByInfo = Game.skillmgr.GetSkillByInfo(sl.m_SkillGroupId, sl.m_SkillLeve);
                if (skillByInfo != null)
                {
                    if ((skillByInfo.m_SkillClass == 0) && (s.slotId != 2))
                    {
                        Global.GetMainUi().SendNotifyMessage("被动技能不能放在这个槽");
                        DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Error", 1f, null, 0f, null, false, false);
                    }
                    else if ((skillByInfo.m_SkillClass == 1) && (s.slotId == 2))
                    {
                        Global.GetMainUi().SendNotifyMessage("这个槽只能放被动技能");
                        DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Error", 1f, null, 0f, null, false, false);
                    }
                    else
                    {
                        for (int i = 0; i < this.m_SkillInUse.Length; i++)
                        {
                            if (this.m_SkillInUse[i].m_SkillGroupId == sl.m_SkillGroupId)
                            {
                                Global.GetMainUi().SendNotifyMessage("不能重复设置同样的技能");
                                DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Error", 1f, null, 0f, null, false, false);
                                return;
                            }
                        }
                        s.SetSkill(sl.m_SkillGroupId, sl.m_SkillLeve, sl.m_ActorGuid);
                    }
                }
            }
        }

        /// <summary>
        /// Drop handler between slots. If st is null, the slot on go is cleared. If the slots
        /// differ, any move touching slot 2 is rejected. Otherwise the slot on go is cleared first;
        /// then, if st can be used, go's slot receives st's skill unless st was empty (-1 or 0),
        /// and st receives the group and level read from s.
        /// </summary>
        private void InUseCallBack(GameObject go, SkillInUse s, SkillInUse st)
        {
            SkillInUse component = go.GetComponent<SkillInUse>();
            if (st == null)
            {
                component.SetSkill(-1, ulong.MaxValue);
            }
            else if (s.slotId != st.slotId)
            {
                if ((s.slotId == 2) || (st.slotId == 2))
                {
                    Global.GetMainUi().SendNotifyMessage("不能交换主动技能和被动技能");
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Error", 1f, null, 0f, null, false, false);
                }
                else
                {
                    component.SetSkill(-1, ulong.MaxValue);
                    if (st.CanUse())
                    {
                        int groupId = s.m_SkillGroupId;
                        int level = s.m_SkillLevel;
                        if ((st.m_SkillGroupId != -1) && (st.m_SkillGroupId != 0))
                        {
                            component.SetSkill(st.m_SkillGroupId, st.m_SkillLevel, st.m_ActorGuid);
                        }
                        st.SetSkill(groupId, level, s.m_ActorGuid);
                    }
                }
            }
        }

        private void ResetIt()
        {
            this.m_SkillIds.Clear();
        }

        /// <summary>
        /// The first call only records the guid and clears the slots; OnEnable's ShowSkill does the
        /// drawing. Later calls make sure a list exists for the new guid, save the current slots,
        /// clear them, switch to the new guid and redraw from its list.
        /// </summary>
        public void SetActor(bool init, ulong guid)
        {
            this.m_Seclecr_Actor = Game.actors.FindActor(guid);
            if (this.m_Selected == ulong.MaxValue)
            {
                this.m_Selected = guid;
                this.ClearSkillOnUi();
            }
            else
            {
                if (!this.m_SkillIds.ContainsKey(guid))
                {
                    this.m_SkillIds.Add(guid, new List<int>());
                }
                // With init set, the save is skipped, so the previously selected actor's stored
                // list is kept rather than replaced by the current slot contents.
                if (!init)
                {
                    this.SaveSkillsToArray();
                }
                for (int i = 0; i < 3; i++)
                {
                    this.m_SkillInUse[i].SetSkill(-1, ulong.MaxValue);
                }
                this.m_Selected = guid;
                this.ShowSkill();
            }
        }

        /// <summary>
        /// Replaces the stored list of each actor in the formation with its skill ids. Entries with
        /// guid ulong.MaxValue are skipped, and actors not in the formation keep their lists.
        /// </summary>
        public void SetFormation(Beltefen.FormationInfo formation)
        {
            foreach (FormationActor actor in formation.actors)
            {
                if (actor.actor_guid != ulong.MaxValue)
                {
                    if (!this.m_SkillIds.ContainsKey(actor.actor_guid))
                    {
                        this.m_SkillIds.Add(actor.actor_guid, new List<int>());
                    }
                    else
                    {
                        this.m_SkillIds[actor.actor_guid].Clear();
                    }
                    foreach (int num3 in actor.skillids)
                    {
                        this.m_SkillIds[actor.actor_guid].Add(num3);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the shown actor's slots first, so the result includes edits made in the UI. It
        /// returns the dictionary's own list rather than a copy, or null when the guid has none.
        /// </summary>
        public List<int> GetSkills(ulong guid)
        {
            this.SaveSkillsToArray();
            if (this.m_SkillIds.ContainsKey(guid))
            {
                return this.m_SkillIds[guid];
            }
            return null;
        }

        public void ShowSkill()
        {
            if (this.m_Seclecr_Actor == null)
            {
                Game.GameLogError("no select actor");
            }
            else if (!this.m_SkillIds.ContainsKey(this.m_Selected))
            {
                Game.GameLogError("no select actor2");
            }
            else
            {
                this.ClearSkillOnUi();
                // Storing more ids than there are slots only logs an error; the ids beyond the
                // slot count are not shown.
                if (this.m_SkillInUse.Length < this.m_SkillIds[this.m_Selected].Count)
                {
                    Game.GameLogError("illleagle skill count");
                }
                int num = Mathf.Min(this.m_SkillInUse.Length, this.m_SkillIds[this.m_Selected].Count);
                for (int i = 0; i < num; i++)
                {
                    int skillID = this.m_SkillIds[this.m_Selected][i];
                    Skill skill = Game.skillmgr.GetSkill(skillID);
                    if (skill != null)
                    {
                        // A passive skill always goes to slot 2, whatever its list position, and
                        // an active skill goes to the slot matching its position. For example, the
                        // list [active A, passive P] puts A in slot 0 and P in slot 2.
                        if (skill.m_SkillClass == 0)
                        {
                            this.m_SkillInUse[2].SetSkill(skillID, this.m_Seclecr_Actor.guid);
                        }
                        else
                        {
                            this.m_SkillInUse[i].SetSkill(skillID, this.m_Seclecr_Actor.guid);
                        }
                        SkillInUseDragItem component = this.m_SkillInUse[i].GetComponent<SkillInUseDragItem>();
                        component.SetCallBack(new SkillInUseDragItem.DropCallBack(this.InUseCallBack));
                    }
                }
                // The available list is rebuilt for the actor on every call, with InListCallBack
                // wired to each entry.
                this.m_SkillList.SetSkill(this.m_Seclecr_Actor, new SkillDragItem.DropCallBack(this.InListCallBack));
            }
        }

        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}
