/*
 * Builds the list of skills an actor's profession can release, split into an active grid and a
 * passive grid. SetSkill empties both grids, then resolves each release entry's level-1 skill and
 * picks the grid by that skill's class. It instantiates one prefab per skill, wired to the
 * caller's drop callback. SetSkillOne fills each entry's unlock text and, when the unlock
 * condition is met, the learned level and experience.
 */
namespace Game
{
    using System.Collections.Generic;
    using UnityEngine;

    public class SkillList : MonoBehaviour
    {
        public UIGrid m_ActivateSkillGrid;
        public UIGrid m_PassiveSkillGrid;
        public GameObject m_SkillPrefab;

        /// <summary>
        /// Adds a prefab instance under the active grid, fills it, and repositions the grid after
        /// each addition; AddPassiveSkill does the same for the passive grid.
        /// </summary>
        private void AddActivateSkill(SkillGroupRelease s, Skill ss, ActorData actor, SkillDragItem.DropCallBack callBack)
        {
            GameObject go = NGUITools.AddChild(this.m_ActivateSkillGrid.gameObject, this.m_SkillPrefab);
            SkillInList component = go.GetComponent<SkillInList>();
            this.SetSkillOne(s, ss, component, actor);
            component.GetComponent<SkillDragItem>().SetCallBack(callBack);
            this.m_ActivateSkillGrid.Reposition();
        }

        private void AddPassiveSkill(SkillGroupRelease s, Skill ss, ActorData actor, SkillDragItem.DropCallBack callBack)
        {
            GameObject go = NGUITools.AddChild(this.m_PassiveSkillGrid.gameObject, this.m_SkillPrefab);
            SkillInList component = go.GetComponent<SkillInList>();
            this.SetSkillOne(s, ss, component, actor);
            component.GetComponent<SkillDragItem>().SetCallBack(callBack);
            this.m_PassiveSkillGrid.Reposition();
        }

        /// <summary>
        /// The loop relies on each destroy removing child 0 from the grid's transform at once;
        /// otherwise childCount would not drop. The grid's child list is then cleared as well.
        /// </summary>
        private void ResetActivateSkill()
        {
            while (this.m_ActivateSkillGrid.transform.childCount > 0)
            {
                NGUITools.Destroy(this.m_ActivateSkillGrid.transform.GetChild(0).gameObject);
            }
            this.m_ActivateSkillGrid.transform.DetachChildren();
            List<Transform> childList = this.m_ActivateSkillGrid.GetChildList(false);
            childList.Clear();
        }

        private void ResetPassiveSkill()
        {
            while (this.m_PassiveSkillGrid.transform.childCount > 0)
            {
                NGUITools.Destroy(this.m_PassiveSkillGrid.transform.GetChild(0).gameObject);
            }
            this.m_PassiveSkillGrid.transform.DetachChildren();
            List<Transform> childList = this.m_PassiveSkillGrid.GetChildList(false);
            childList.Clear();
        }

        public void SetSkill(ActorData actor, SkillDragItem.DropCallBack callBack)
        {
            this.ResetActivateSkill();
            this.ResetPassiveSkill();
            // Release entries are looked up by the actor's profession. Entries with no level-1
            // skill are skipped without logging, and skill classes other than 0 and 1 are logged.
            List<SkillGroupRelease> skillReleaseInfo = Game.skillmgr.GetSkillReleaseInfo(actor.profession);
            foreach (SkillGroupRelease release2 in skillReleaseInfo)
            {
                Skill skillByInfo = Game.skillmgr.GetSkillByInfo(release2.groupId, 1);
                if (skillByInfo == null)
                {
                }
                else if (skillByInfo.m_SkillClass == 0)
                {
                    this.AddPassiveSkill(release2, skillByInfo, actor, callBack);
                }
                else if (skillByInfo.m_SkillClass == 1)
                {
                    this.AddActivateSkill(release2, skillByInfo, actor, callBack);
                }
                else
                {
                    Game.GameLogError("invalide skill class " + skillByInfo.m_SkillClass);
                }
            }
        }

        /// <summary>
        /// A level id other than -1 unlocks the skill at that actor level; for example, levelId 10
        /// unlocks at level 10 or above. Otherwise a scene id other than -1 unlocks it once the
        /// player's defeated boss level reaches that id, and the label comes from the scene
        /// manager. When both are -1, the text is a fixed error string and the skill stays locked.
        /// </summary>
        private void SetSkillOne(SkillGroupRelease s, Skill ss, SkillInList sil, ActorData actor)
        {
            string text;
            bool flag = false;
            if (s.levelId != -1)
            {
                text = s.levelId + "级解锁";
                if (actor.level >= s.levelId)
                {
                    flag = true;
                }
            }
            else if (s.sceneId != -1)
            {
                text = Game.scenemgr.GetShorIdBySceneId(s.sceneId);
                if (Game.player.HasDefeatedBossLevel >= s.sceneId)
                {
                    flag = true;
                }
            }
            else
            {
                text = "错误";
            }
            // Each entry is first set at level 1 with its unlock text. Only unlocked entries are
            // then given the actor's learned level and experience.
            sil.SetSkill(ss, actor.guid, text, 1, 1);
            if (flag)
            {
                if (actor.m_LearnSkills.ContainsKey(s.groupId))
                {
                    sil.SetSkillLearned(actor.m_LearnSkills[s.groupId].skilllevel, actor.m_LearnSkills[s.groupId].exp);
                }
                else
                {
                    // An unlocked skill missing from the actor's learned skills logs an error and
                    // keeps the level-1 defaults.
                    Game.GameLogError("not learn skill group " + s.groupId);
                }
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
