/*
 * Same flow as the frost breath skill but with animation "skill4": a frost effect 0.7 up, one
 * damage delivery on "hit_point", and DELAY on "hit_end".
 */
using UnityEngine;

namespace Game
{
		public class SkillFrostBreathDog :ISkillBase
		{
				public SkillFrostBreathDog ()
				{
				
				}
				public override void Start ()
				{
						base.Start ();
						m_Action.PlayAnimation (3, "skill4", false);
						Vector3 pos = Vector3.zero;
						pos.y = 0.7f;
						m_Action.SpawnEffect("monster_bingshuang_guangchuan", pos, (m_Move.m_eDirection == ActorMove.Direction.Right), true);
						m_Sound.playYell (0.5f);
				}
		public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
		{
			if(e.Data.Name == "hit_point")
			{
					// This guard is what keeps the hit to a single delivery; HitPointReach only
					// rejects isBreak.
					if(!m_Showed)
					{
							HitPointReach(false);
					}
			}
			else if(e.Data.Name == "hit_end")
			{
					m_IsEnd = false;
					m_State = SkillState.DELAY;
			}

		}
		public override void HitPointReach(bool isBreak)
		{
			if(isBreak)
			{
				return;
			}
			// If nothing was supplied, every target gets a zero-damage entry and still receives an
			// OnHitPoint call.
			if(m_DamageList.Count == 0)
			{
				foreach(GameObject g in m_Target)
				{
					DamageInfo d = new DamageInfo(g, m_SkillId, 0, m_Sn, 0);
					base.SetDamage(d);
				}
			}
			foreach(DamageInfo d in m_DamageList)
			{
				if(d.m_Target != null)
				{
					ActorAction acter = d.m_Target.GetComponent<ActorAction>();
					acter.OnHitPoint(d.m_Damage, d.m_Flag, m_SkillId, m_Sn, m_Sound.weaponType);
				}
			}
			// The list is emptied so the same entries are not delivered a second time.
			m_DamageList.Clear();
			m_Showed = true;
		}
		}
}
