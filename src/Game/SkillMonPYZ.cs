/*
 * Plays an effect, animation and sound at Start, then at the first hit point applies each damage
 * entry's full damage and flag to its target. If no entries were set, SetDamage makes one per
 * target. The list is then cleared and m_Showed set, so the hit lands only once.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 僧侣_排云掌
    /// </summary>
	public class SkillMonPYZ : ISkillBase
	{
		public SkillMonPYZ()
		{
		   	    	
		}

        public override void Start()
        {
            base.Start();
            m_Action.SpawnEffect("monk_paiyunzhang", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, true);
            m_Action.PlayAnimation(3, "skill2", false);
            DarkTonic.MasterAudio.MasterAudio.PlaySound("Mon_Skill", 1f, null, 0f, "Mon_PaiYunZhang");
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
					DamageInfo info = new DamageInfo(target, m_SkillId,0, m_Sn);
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
