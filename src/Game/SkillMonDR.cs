/*
 * Single-hit skill. At Start it plays the animation, a yell and an effect at the actor's hit
 * position. At the first hit point each damage entry lands in full on its target, with a hit
 * effect at that target's hit position. Entries are built per target when none were set, and
 * m_Showed stops repeat hits.
 */
using UnityEngine;

namespace Game
{
	// 魔法师_冒险小王子
	public class SkillMonDR : ISkillBase
	{
		public SkillMonDR ()
		{
		}
		
		public override void Start ()
		{
			base.Start ();
			m_Action.PlayAnimation(3, "skill3", false);
		    m_Sound.playYell(0.5f);
            m_Action.SpawnEffect("Liekongbo", m_Action.m_HitPosition.transform.localPosition, m_Move.m_eDirection == ActorMove.Direction.Right, true);
		}
		
		public override void HitPointReach (bool isBreak)
		{
			if (m_Showed == true)
			{
				return;
			}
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
					
					action.OnHitPoint(damage.m_Damage, damage.m_Flag, m_SkillId, m_Sn, m_Sound.weaponType);
					action.SpawnEffect("Behit", action.m_HitPosition.transform.localPosition, m_Move.m_eDirection == ActorMove.Direction.Right, true);
				}
			}
			m_DamageList.Clear();
			m_Showed = true;
		}
	}
}
