/*
 * Shows the current actor's class skills in a list and up to three equipped skill slots, and turns
 * drag-and-drop between them into SetSkill and UnSetSkill messages to the server. SetCurrentActor
 * activates the panel and picks the actor. OnEnable then requests skill data and subscribes to
 * actor changes, and the next Update builds the view through InitSkillShow. The drop callbacks
 * only send messages and change no slot themselves; the slots are redrawn from actor data on each
 * SKILL_DATA change. OnDisable unsubscribes, clears the actor's new-skill flag and empties the
 * drag root.
 */
using UnityEngine;
using Beltefen;
using DarkTonic.MasterAudio;

namespace Game
{
	public class ActorSkillPanel2 : MonoBehaviour
	{
        public    SkillInUse[]      m_SkillInUse;       // 当前已经放上去的3个拖拉技能
        public    SkillList         m_SkillList;        // 装有职业技能的列表
		public    UILabel           m_Title;			// 标题
		public    GameObject        m_DragRoot;         // the root of drag object
        /// <summary>
        /// Set by SetCurrentActor and consumed by the next Update, which runs InitSkillShow once,
        /// so the build happens on a frame after activation.
        /// </summary>
        private   bool              m_Shoot;            // special for update
		private ActorData    m_CurActor;			// 当前角色

        /// <summary>
        /// Handles a drop from the skill list onto a slot. When the surface's SkillInUse allows use
        /// and the dropped group differs from the one in slot s, it sends SetSkill with the list
        /// skill's group and level for s.slotId and plays the notice sound. Every other case,
        /// including a null s or sl, plays the error sound and sends nothing.
        /// </summary>
        private void InListCallBack(GameObject surface, SkillInList sl, SkillInUse s)
        {
            if (s != null && sl != null)
            {
                SkillInUse used = surface.GetComponent<SkillInUse>();
                if (used.CanUse())
                {
                    if(sl.m_SkillGroupId != s.m_SkillGroupId)
                    {
						SetSkill send = new SetSkill();
                        send.actor_guid = sl.m_ActorGuid;
                        send.skill_groupid = sl.m_SkillGroupId;
                        send.skill_level = sl.m_SkillLeve;
                        send.skill_index = s.slotId;
                        Game.network.Send(send);
                        MasterAudio.PlaySound("UI_LightNotice");
                        return;
                    }

               }
            }
            MasterAudio.PlaySound("UI_Error");
        }
        // 技能放到使用栏的时候，拷贝栏留下，原始栏清空
        private void InUseCallBack(GameObject go, SkillInUse s, SkillInUse st)
        {
            // A drop outside any slot arrives with st null, and only the source slot is cleared on
            // the server.
            if (st == null)
            {
                UnSetSkill send     = new UnSetSkill();
                send.actor_guid     = s.m_ActorGuid;
                send.skill_index    = s.slotId;
                Game.network.Send(send);
            }
            else if (s.slotId != st.slotId)
            {
                // Between two different slots the source is cleared first. If the target accepts
                // use, the source skill is set into the target. When the target held a skill
                // (group id other than -1 or 0), that skill is then set into the source slot,
                // which gives a swap. A drop back on the same slot sends nothing.
                UnSetSkill send = new UnSetSkill();
                send.actor_guid     = s.m_ActorGuid;
                send.skill_index    = s.slotId;
                Game.network.Send(send);
                if (st.CanUse())
                {
                    SetSkill send2      = new SetSkill();
                    send2.actor_guid    = s.m_ActorGuid;
                    send2.skill_groupid = s.m_SkillGroupId;
                    send2.skill_level   = s.m_SkillLevel;
                    send2.skill_index   = st.slotId;
                    Game.network.Send(send2);

                    if (st.m_SkillGroupId == -1 || st.m_SkillGroupId == 0)
                    {
                    }
                    else
                    {
                        SetSkill send3 = new SetSkill();
                        send3.actor_guid     = st.m_ActorGuid;
                        send3.skill_groupid  = st.m_SkillGroupId;
                        send3.skill_level    = st.m_SkillLevel;
                        send3.skill_index    = s.slotId;
                        Game.network.Send(send3);
                    }
                }
                else
                {

                }
            }
        }


		// 初始化技能需要的物品数据
	
        void InitSkillShow()
  		{
			if (m_CurActor == null)
			{
				return;
			}

			m_Title.text = "查看[ff7900]" + m_CurActor.name + "[-]的职业技能";
            // Caps the count at three even if the actor holds more settings, so m_SkillInUse needs
            // at least that many entries; the drag callback is registered again on every rebuild.
            int SettingMin = Mathf.Min(3, m_CurActor.m_SettingSkills.Length);	
            for (int i = 0; i < SettingMin; ++i)
            {
				m_SkillInUse[i].SetSkill(m_CurActor.m_SettingSkills[i].skillgroupid, m_CurActor.m_SettingSkills[i].skilllevel, m_CurActor.guid);
                SkillInUseDragItem s = m_SkillInUse[i].GetComponent<SkillInUseDragItem>();
                s.SetCallBack(InUseCallBack);
            }
            m_SkillList.SetSkill(m_CurActor, InListCallBack);
		}

		// Use this for initialization
		void Start () 
		{
		}

        void OnDestroy()
        {
        }

		void Update()
		{
            if (m_Shoot)
            {
                InitSkillShow();
                m_Shoot = false;
            }
		}

		void OnEnable()
        {
			Game.player.SendSkillRequest();
            Game.actors.OnActorDataChange += this.actors_OnActorDataChange;
            // The loop ends only as destroyed children leave m_DragRoot and childCount falls;
            // DetachChildren then unparents anything still attached.
            while (m_DragRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_DragRoot.transform.GetChild(0).gameObject);
            }
            m_DragRoot.transform.DetachChildren();
        }

        private void actors_OnActorDataChange(ulong guid, ActorManager.ACTOR_DATA_CHANGE_TYPE type, int value, int oldValue)
        {
            if (type == ActorManager.ACTOR_DATA_CHANGE_TYPE.SKILL_DATA)
            {
                InitSkillShow();
            }
        }

        void OnDisable()
        {
            if (m_CurActor != null)
            {
                // The actor being left has its new-skill flag cleared before the reference is
                // dropped.
                m_CurActor.ClearHasNewSkill();
            }
            m_CurActor = null;
            Game.actors.OnActorDataChange -= this.actors_OnActorDataChange;
            while (m_DragRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_DragRoot.transform.GetChild(0).gameObject);
            }
            m_DragRoot.transform.DetachChildren();
        }

        // 采用不传值的方式，使用member variable来记录
        public void SetCurrentActor(ulong guid, bool isHyper)
        {
            // When the panel was inactive, SetActive(true) runs OnEnable first, so the skill
            // request and the subscription happen before the deferred build.
            base.gameObject.SetActive(true);
            if(m_CurActor != null)
            {
                m_CurActor.ClearHasNewSkill();
            }
            m_CurActor = Game.actors.FindActor(guid);
            // A failed lookup leaves m_CurActor null and m_Shoot unchanged; InitSkillShow returns
            // early on a null actor.
            if (m_CurActor == null)
            {
                return;
            }
            m_Shoot = true;
        }
		
	}
}
