/*
 * Plays "skill1" and the yell. The first HitPointReach delivers every damage entry, building
 * zero-damage ones for all targets when none came. The lightning effect shows on the first target
 * hit only.
 */
using UnityEngine;
using Spine;

namespace Game
{
		public class SkillLightStar :ISkillBase
		{
				
				public SkillLightStar ()
				{
						
				}
		public override void Start ()
		{
			base.Start ();
			m_Action.PlayAnimation (3, "skill1", false);
			m_Sound.playYell (0.8f);
		}
		
		public override void HitPointReach (bool isBreak)
		{
			if(m_Showed)
			{
				return;
			}
			if(m_DamageList.Count == 0)
			{
				foreach(GameObject g in m_Target)
				{
					DamageInfo d = new DamageInfo(g, m_SkillId, 0, m_Sn, 0);
					base.SetDamage(d);
				}
			}
			// idx rises only for entries with a target, so the effect goes to the first non-null
			// target.
			int idx = 0;
			foreach(DamageInfo d in m_DamageList)
			{
				if(d.m_Target != null)
				{
					ActorAction acter = d.m_Target.GetComponent<ActorAction>();
					if(idx == 0)
					{
						acter.SpawnEffect("monster_shandian_qunti", Vector3.zero, (m_Move.m_eDirection == ActorMove.Direction.Right), false);
					}
					acter.OnHitPoint(d.m_Damage, d.m_Flag, m_SkillId, m_Sn, m_Sound.weaponType);
					idx++;
				}
			}
			// Together with m_Showed, emptying the list keeps the cast to one delivery.
			m_DamageList.Clear();
			m_Showed = true;
		}
		}
}
