/*
 * Plays "skill1" with an effect 0.7 up. The first hit point delivers each damage entry to its
 * target, creating zero-damage entries for all targets when none were supplied. m_Showed turns
 * later calls into no-ops.
 */
using UnityEngine;

namespace Game
{
		public class SkillHuiWu :ISkillBase
		{
				public SkillHuiWu ()
				{
				
				}
				public override void Start ()
				{
						base.Start ();
						m_Action.PlayAnimation (3, "skill1", false);
						Vector3 pos = Vector3.zero;
						pos.y = 0.7f;
						m_Action.SpawnEffect("monster_zhanji_qunti_01", pos, (m_Move.m_eDirection == ActorMove.Direction.Right), true);
				}
		public override void HitPointReach(bool isBreak)
		{
			if(m_Showed)
			{
				return;
			}
			// Three targets with no supplied damage give three entries of 0 damage, one per
			// target.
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
			m_DamageList.Clear();
			m_Showed = true;
		}
		}
}
