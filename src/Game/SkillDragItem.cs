using UnityEngine;
using DarkTonic.MasterAudio;

namespace Game
{
	public class SkillDragItem : UIDragDropItem
	{
		// to get data and call back skill mgr
		[HideInInspector]
		public DropCallBack m_CallBack;

		public void SetCallBack( DropCallBack c ) {
			m_CallBack = c;
		}

		// 拖拽开始时处理
		protected override void OnDragDropStart(GameObject source) {

			SkillInList li1 = this.gameObject.GetComponent<SkillInList> ();
			SkillInList li2 = source.GetComponent<SkillInList> ();

			// The drag clone takes over the source row's skill data, so the drop callback sees
			// which skill was picked up.
			li1.m_SkillGroupId = li2.m_SkillGroupId;
			li1.m_SkillLeve = li2.m_SkillLeve;
			li1.m_Learned = li2.m_Learned;
			li1.m_ActorGuid = li2.m_ActorGuid;

			// The callback comes from the source row, because a fresh clone has none of its own.
			m_CallBack = source.GetComponent<SkillDragItem>().m_CallBack;

			if(li1.m_Learned) // Get the skill what player has learnt
			{
				base.OnDragDropStart( source );
			}
			else
			{
				// An unlearned skill is released on the spot, so it can never be dragged into a
				// slot.
				base.OnDragDropRelease( this.gameObject );
			}

			MasterAudio.PlaySound("UI_LightNotice");
		}

		// 拖拽结束时处理
		protected override void OnDragDropRelease(GameObject surface) {

			SkillInUse usr = surface != null ? surface.GetComponent<SkillInUse> () : null;
			SkillInList li = this.gameObject.GetComponent<SkillInList> ();

			// With no callback set, the drop only finishes the NGUI drag and assigns nothing.
			if (m_CallBack != null) {

				m_CallBack(surface, li, usr); // a function to call back who is the owner of this
			}

			base.OnDragDropRelease( surface );
		}

		public delegate void DropCallBack(GameObject surface, SkillInList skillSource, SkillInUse skillTarget);
	}
}
