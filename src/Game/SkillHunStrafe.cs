/*
 * Deals damage in three hits, a quarter second apart, once the animation's hit_point event
 * arrives. The event fills the damage list and sets m_Showed. Update then calls HitPointReach on a
 * 0.25-second timer while m_showTimes runs from 1 to 3, and returns true after the third hit to
 * end the skill. If the event never comes, the skill ends when Time.time reaches m_EndTime.
 */
using UnityEngine;
using Spine;

namespace Game
{
    /// <summary>
    ///    剑士_扫射
    /// </summary>
	public class SkillHunStrafe : ISkillBase
	{
		#region Fields
		float m_StartTime;
		
		/// <summary>
		/// Counts hits from 1. m_AllShowTimes is both the number of hits and the divisor for each
		/// hit's damage.
		/// </summary>
		int m_showTimes = 1;
		int m_AllShowTimes = 3;
		#endregion Fields

		public SkillHunStrafe ()
		{
		}
		#region Functions
		
		#endregion Functions
		public override void Start ()
		{
			base.Start();
			m_Action.PlayAnimation(3, "skill1", false);
			
		    m_Action.SpawnEffect("hunter_saoshe", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, false);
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
                // Sets the end time three seconds after the hit point.
                m_EndTime =  Time.time+3f;
                m_Showed = true;		
		}

		public override bool Update()
		{
			if (m_Showed)
			{
                if (m_showTimes <= m_AllShowTimes)
                {
                    // m_StartTime is 0 until the first hit, so the first hit normally lands on the
                    // first Update after the event.
                    if (Time.time - m_StartTime >= 0.25f)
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
            // Stops a fourth hit if this is called after the last one.
            if (m_showTimes > m_AllShowTimes)
            {
                return;
            }
			foreach (DamageInfo damage in m_DamageList)
			{
				if (damage.m_Target != null)
				{
					ActorAction action = damage.m_Target.GetComponent<ActorAction>();
                    int flag = damage.m_Flag;
					// The bit with value 8 is kept only on the last hit.
					if (m_showTimes != m_AllShowTimes)
					{
					    flag &= ~8;
					}
                    // Each target gets a third per hit: 100 damage gives 33 three times, 99 in
                    // all.
                    action.OnHitPoint(damage.m_Damage / m_AllShowTimes, flag, m_SkillId, m_Sn, m_Sound.weaponType);
				}
			}
            m_showTimes++;
			m_StartTime = Time.time;
		}
	}
}
