/*
 * Start plays "skill3", the yell and an effect at the hit position. The first HitPointReach
 * delivers each supplied damage entry to its target, and m_Showed blocks repeats.
 */
using UnityEngine;
using Spine;

namespace Game
{
		public class SkillFireArrow :ISkillBase
		{
				public SkillFireArrow ()
				{
				
				}
				public override void Start ()
				{
						base.Start ();
					m_Action.PlayAnimation (3, "skill3", false);
					m_Sound.playYell (0.2f);
					m_Action.SpawnEffect ("hunter_yuansujian", m_Action.m_HitPosition.transform.localPosition, (m_Move.m_eDirection == ActorMove.Direction.Right), false);
				
				}
		public override void HitPointReach(bool isBreak)
		{
			if(m_Showed)
			{
				return;
			}
			// No zero-damage entries are built here, so an empty list means the hit reaches
			// nobody.
			foreach(DamageInfo d in m_DamageList)
			{
				if(d.m_Target != null)
				{
					ActorAction acter = d.m_Target.GetComponent<ActorAction>();
					acter.OnHitPoint(d.m_Damage, d.m_Flag, m_SkillId, m_Sn, m_Sound.weaponType);
				}
			}
			m_Showed = true;
		}
		}
}
