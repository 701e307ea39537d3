/*
 * Drag handling for an equipped skill slot, built on UIDragDropItem. When a drag starts, this item
 * copies the source's slot id, skill group, level and actor, remembers the source object and takes
 * over its callback. On release, the callback receives the source object, this item's SkillInUse
 * and the SkillInUse under the drop point, or null when there is none.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

namespace Game
{
	public class SkillInUseDragItem : UIDragDropItem {

		private GameObject m_Source = null;
		
		// to get data and call back skill mgr
		[HideInInspector]
		public DropCallBack m_CallBack;

		public void SetCallBack( DropCallBack c ) {
			m_CallBack = c;
		}

		// 拖拽开始时处理
		protected override void OnDragDropStart(GameObject source) {
			
			SkillInUse su1 = this.gameObject.GetComponent<SkillInUse>();
			SkillInUse su2 = source.GetComponent<SkillInUse>();
			
			su1.slotId = su2.slotId;
			su1.m_SkillGroupId = su2.m_SkillGroupId;
			su1.m_ActorGuid = su2.m_ActorGuid;
			su1.m_SkillLevel = su2.m_SkillLevel;

			m_Source = source;
			
			m_CallBack = source.GetComponent<SkillInUseDragItem>().m_CallBack;

			// block useless drag
			if( (su1.m_SkillGroupId != -1) 
			   && (su1.m_SkillGroupId!=0) )
			{
				base.OnDragDropStart( source );
			}
			else
			{
				base.OnDragDropRelease( this.gameObject );
			}
			
			MasterAudio.PlaySound("UI_LightNotice");
		}
		
		// 拖拽结束时处理
		protected override void OnDragDropRelease(GameObject surface) {

			SkillInUse su1 = this.gameObject.GetComponent<SkillInUse>();
			SkillInUse su2 = (surface != null) ? surface.GetComponent<SkillInUse>() : null;
			
			if (m_CallBack != null)
            {
				// The first argument is the remembered source object, not the drop surface.
				m_CallBack(m_Source, su1, su2); // a function to call back who is the owner of this
			}
			
			base.OnDragDropRelease( surface );
		}

		public delegate void DropCallBack(GameObject source, SkillInUse skillSource, SkillInUse skillTarget);
	}
}
