/*
 * Plays a cast animation, effect and yell at Start. At the first hit point it deals each entry's
 * full damage and flag to its target, building one entry per target if none were set. m_Showed and
 * the cleared list keep later hit points from dealing damage again.
 */
using UnityEngine;

namespace Game
{
	////  魔法师_魔法破
	public class SkillMagicBreak : ISkillBase
	{
		public SkillMagicBreak ()
		{
		}
		

		public override void Start ()
		{
			base.Start ();
			m_Action.PlayAnimation(3, "skill1", false);

            m_Action.SpawnEffect("monk_fumopo", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, false);
            m_Sound.playYell(0.8f);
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
				}
			}
			m_DamageList.Clear();
			m_Showed = true;
		}
	}
}
