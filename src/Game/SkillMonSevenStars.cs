/*
 * Single-hit skill that plays a cast effect at Start. At the first hit point it spawns an impact
 * effect ahead of the actor, then applies each damage entry in full to its target with a
 * per-target effect. Entries are built per target when none were set, and m_Showed stops repeats.
 */
using UnityEngine;

namespace Game
{
	///<summary>
	///    魔法师_七星珊瑚
	///</summary>
	public class SkillMonSevenStars : ISkillBase
	{
		public SkillMonSevenStars()
		{
		}

		public override void Start ()
		{
			base.Start ();
			m_Action.PlayAnimation(3, "skill1", false);
			m_Sound.playYell(0.5f);

			m_Action.SpawnEffect("monk_qixingshan_sf", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, false);
		}

		public override void HitPointReach (bool isBreak)
		{
			if (m_Showed == true)
			{
				return;
			}
			Vector3 EffectPos = m_Action.gameObject.transform.position;
			if(m_Move.m_eDirection == ActorMove.Direction.Right)
			{
				// Places the impact 1.5 units ahead in world space, on the side the actor faces,
				// at a fixed height of 0.35.
				EffectPos.x += 1.5f;
			}else {
				EffectPos.x -= 1.5f;
			}
			EffectPos.y = 0.35f;
			SpawnEffect("monk_qixingshan_hit", EffectPos, m_Source);

			if (m_DamageList.Count == 0)
			{
				foreach (GameObject target in m_Target)
				{
					DamageInfo info = new DamageInfo(target, m_SkillId, 0, m_Sn);
					SetDamage(info);
				}
			}
			
			foreach (DamageInfo damage in m_DamageList)
			{
				if (damage.m_Target != null)
				{
					ActorAction action = damage.m_Target.GetComponent<ActorAction>();
					
					action.OnHitPoint(damage.m_Damage, damage.m_Flag, m_SkillId, m_Sn,m_Sound.weaponType);
					action.SpawnEffect("monk_qixingshan_shouji", action.m_HitPosition.transform.localPosition, m_Move.m_eDirection == ActorMove.Direction.Right, true);
				}

			}
			m_DamageList.Clear();
			m_Showed = true;
		}
	}
}
