/*
 * Plays an animation, a yell and an effect at the actor's hit position, then at the first hit
 * point applies each damage entry in full to its target. When no entries were set, SetDamage first
 * creates one per target. The list is then cleared and m_Showed set, so the hit happens only once.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    ///     魔法师_致命一触
    /// </summary>
	public class SkillMonDeadlyReach : ISkillBase
	{
		public SkillMonDeadlyReach ()
		{
		    	 
		}
		

		public override void Start ()
		{
			base.Start ();
			m_Action.PlayAnimation(3, "skill1", false);
			
		    m_Sound.playYell(0.5f);

		    m_Action.SpawnEffect("monk_duankongbo", m_Action.m_HitPosition.transform.localPosition, m_Move.m_eDirection == ActorMove.Direction.Right, false);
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
