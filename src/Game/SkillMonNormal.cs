/*
 * Basic single-target attack that can't start while another skill is casting. At the first hit
 * point it spawns an effect at the actor's hit position. It then hits the first entry's target
 * with that entry's damage and flag, or the first target with zero damage and flag when no entry
 * exists, and adds a hit effect there.
 */
using UnityEngine;

namespace Game
{
	// 魔法师_普攻
	public class SkillMonNormal : ISkillBase
	{
		public SkillMonNormal ()
		{
		}

		public override bool CanStart()
		{
			// Refuses to start rather than overlap another cast.
			if (m_Action.HasSkillCasting() == true)
			{
				return false;
			}
			return true;
		}
		
		public override void Start ()
		{
			base.Start ();
			m_Action.PlayAnimation(3, "skill2", false);
			

			m_Sound.playYell(0.2f);
		}
		public override void HitPointReach (bool isBreak)
		{
			if (m_Showed == true)
			{
				return;
			}

			m_Action.SpawnEffect("monknormal", m_Action.m_HitPosition.transform.localPosition, m_Move.m_eDirection == ActorMove.Direction.Right, true);
			GameObject target;
			
			int flag;
			int damage;
			if (m_DamageList.Count == 0)
			{
				target = m_Target[0];
				flag = 0;
				damage = 0;
			}
			else
			{
				DamageInfo info = m_DamageList[0];
				target = info.m_Target;
				flag = info.m_Flag;
				damage = info.m_Damage;
			}
			
			if (target != null)
			{
				ActorAction action = target.GetComponent<ActorAction>();
				action.OnHitPoint(damage, flag, m_SkillId, m_Sn,m_Sound.weaponType);
				Vector3 localpos = action.m_HitPosition.transform.localPosition;
                action.SpawnEffect("Behit", localpos, m_Move.m_eDirection == ActorMove.Direction.Right, true);
            }
			
			// Any further entries are dropped, since only the first is applied.
			m_DamageList.Clear();
			m_Showed = true;
		}
		
		public override void CastingOver ()
		{
			base.CastingOver ();
		}
	}
}
