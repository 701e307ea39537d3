/*
 * Lightning skill driven by an animation event and Update together. The first "hit_point" fills
 * default entries and stores the time. Update delivers the hit 0.2 s later, clears the list and
 * finishes. If the event never arrives, Update finishes at the 2 s deadline from Start without
 * dealing damage.
 */
using UnityEngine;

namespace Game
{
		public class SkillLightImpulse : ISkillBase
		{
				/// <summary>
				/// When the hit point event arrived; Update waits 0.2 s from it.
				/// </summary>
				float m_StartTime;
				public SkillLightImpulse ()
				{
				
				}
				public override void Start ()
				{
						base.Start ();
						m_Action.PlayAnimation (3, "skill1", false);
						m_EndTime = Time.time + 2.0f;
				}
		public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
		{
			if(e.Data.Name == "hit_point")
			{
					if(!m_Showed)
					{
							CastingAnimationOver();
					}
			}
			else if(e.Data.Name == "hit_end")
			{
					// "hit_end" only sets DELAY; the skill finishes when Update returns true.
					m_IsEnd = false;
					m_State = SkillState.DELAY;
			}
		}
		
		void CastingAnimationOver()
		{
			if(m_DamageList.Count == 0)
			{
				foreach(GameObject g in m_Target)
				{
					DamageInfo d = new DamageInfo(g, m_SkillId, 0, m_Sn, 0);
					base.SetDamage(d);
				}
			}
			m_StartTime = Time.time;
			m_Showed = true;
		}
		public override bool Update ()
		{
				if(m_Showed)
				{
						// Once 0.2 s has passed since the flag was set, the hit is applied,
						// the list is cleared and the skill ends.
						if(Time.time - m_StartTime >= 0.2f)
						{
								HitPointReach(false);
								m_DamageList.Clear();
								return true;
						}
						return false;
				}
				if(Time.time >= m_EndTime)
				{
						m_DamageList.Clear();
						return true;
				}
				return false;
		}
		public override void HitPointReach(bool isBreak)
		{
			if(isBreak)
			{
				return;
			}
			// Usually the list is already filled, because CastingAnimationOver builds the same
			// entries before Update can call this.
			if(m_DamageList.Count == 0)
			{
				foreach(GameObject g in m_Target)
				{
					DamageInfo d = new DamageInfo(g, m_SkillId, 0, m_Sn, 0);
					base.SetDamage(d);
				}
			}
			// idx counts only entries that have a target, so the lightning effect appears once, on
			// the first entry with a non-null target.
			int idx = 0;
			foreach(DamageInfo d in m_DamageList)
			{
				if(d.m_Target != null)
				{
					ActorAction acter = d.m_Target.GetComponent<ActorAction>();
					if(idx == 0)
					{
						acter.SpawnEffect("monster_shandian_qunti", Vector3.zero, (m_Move.m_eDirection == ActorMove.Direction.Right), true);
					}
					acter.OnHitPoint(d.m_Damage, d.m_Flag, m_SkillId, m_Sn, m_Sound.weaponType);
					idx++;
				}
			}
		}
		}
}
