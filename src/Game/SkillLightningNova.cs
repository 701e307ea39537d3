/*
 * The "hit_point" event builds default entries and records the time, and Update deals the hit 0.2
 * s later and finishes. Start's 2 s deadline finishes the skill without damage if the event never
 * comes. "hit_end" only moves the skill to DELAY.
 */
using UnityEngine;
using Spine;

namespace Game
{
		public class SkillLightningNova : ISkillBase
		{
				/// <summary>
				/// Time of the hit point event; the 0.2 s delay counts from it.
				/// </summary>
				float m_StartTime;
				public SkillLightningNova ()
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
					// The guard keeps a second "hit_point" from resetting the 0.2 s timer.
					if(!m_Showed)
					{
							CastingAnimationOver();
					}
			}
			else if(e.Data.Name == "hit_end")
			{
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
						// Returns true on the first Update after showing once 0.2 s has
						// passed.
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
			// Normally already filled by CastingAnimationOver; this only runs again when that left
			// the list empty.
			if(m_DamageList.Count == 0)
			{
				foreach(GameObject g in m_Target)
				{
					DamageInfo d = new DamageInfo(g, m_SkillId, 0, m_Sn, 0);
					base.SetDamage(d);
				}
			}
			// Only the first entry with a non-null target spawns the lightning effect; idx skips
			// null targets.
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
