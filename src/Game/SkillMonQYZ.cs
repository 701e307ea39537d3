/*
 * Hits a single target three times, 0.2 seconds apart, after the animation's hit_point event.
 * Start gives that event two seconds to arrive, stored in m_EndTime. The event fills the damage
 * list, spawns an effect behind and above the actor and sets m_Showed. Update then drives
 * HitPointReach until m_showTimes passes 3. A hit_end event puts the skill in SkillState.DELAY.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    ///    魔法师_千叶指
    /// </summary>
    public class SkillMonQYZ : ISkillBase
    {
		#region Fields
		float m_StartTime;
        int m_showTimes = 1;
        int m_AllShowTimes = 3;
		#endregion Fields

        public SkillMonQYZ()
        {
        }

        public override void Start()
        {
            base.Start();
			m_Action.PlayAnimation(3, "skill2", false);
			
		    // If hit_point hasn't come within two seconds, Update ends the skill with no damage.
		    m_EndTime =  Time.time + 2.0f;
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Hun_Skill", 1f, null, 0f, "Hun_FuYingDan");
        }
		
		public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
		{
			if (e.Data.Name == "hit_point")
			{
				if (!m_Showed)
				{
					CastingAnimationOver();
				}
			}
			else if (e.Data.Name == "hit_end")
			{
				m_IsEnd = false;
				m_State = SkillState.DELAY;
			}
		}
		


		private void CastingAnimationOver()
		{
			if (m_DamageList.Count == 0)
			{
				foreach (GameObject target in m_Target)
				{
					DamageInfo info = new DamageInfo(target, m_SkillId, 0, m_Sn);
					SetDamage(info);
				}
			}

            Vector3 effectpos = Vector3.zero;
            effectpos.x = -1.2f;
            effectpos.y = 0.8f;
            m_Action.SpawnEffect("monk_qianyezhi", effectpos, m_Move.m_eDirection == ActorMove.Direction.Right, false);


            m_Showed = true;		
		}

		public override bool Update()
		{
			if (m_Showed)
			{
				if (m_showTimes <= m_AllShowTimes)
				{
					// m_StartTime starts at 0, so the first hit normally lands on the first Update
					// after the event.
					if (Time.time - m_StartTime >= 0.2f)
					{
						HitPointReach(false);
					}
					return false;
				}
				else
				{
					m_DamageList.Clear();
					return true;
				}
			}
			else {
				if (Time.time>=m_EndTime)
				{
					m_DamageList.Clear();
					return true;
				}
			}
			return false;
		}

		public override void HitPointReach (bool isBreak)
		{
            if (m_showTimes > m_AllShowTimes)
            {
                return;
            }
			GameObject target;
			
			int flag;
			int damage;
			// Only the first entry is used; other targets get nothing.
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
                // The bit with value 8 is kept only on the third hit.
                if (m_showTimes != m_AllShowTimes)
				{
					flag &= ~8;
				}
				// 100 damage gives 33 per hit, 99 in all.
				action.OnHitPoint(damage/m_AllShowTimes, flag, m_SkillId, m_Sn, m_Sound.weaponType);
            }
            m_showTimes++;
			m_StartTime = Time.time;
		}
	}
}
