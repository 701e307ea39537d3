/*
 * Plays a cast animation and sound, shows trap effects on each target at the hit point, and deals
 * the damage two seconds after Start. HitPointReach only shows effects. CastDamage, called from
 * Update, applies each entry's full damage and flag, then clears the list, and Update returns true
 * to end the skill.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

namespace Game
{
    /// <summary>
    ///     剑士_剑刺陷阱
    /// </summary>
	public class SkillHunSpikeTrap : ISkillBase
	{
		float m_StartTime;
		public SkillHunSpikeTrap ()
		{
		    	
		}
		

		public override void Start ()
		{
			base.Start ();
			
			m_Action.PlayAnimation(3, "skill2", false);
			
		    m_Action.SpawnEffect("hunter_jiancixianjing_sf", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, true);
		    MasterAudio.PlaySound("Hun_Skill", 1f, null, 0f, "Hun_JianCiXianJing");
		    // The two-second delay in Update is timed from here, not from the hit point.
		    m_StartTime = Time.time;
		}

		public override void HitPointReach (bool isBreak)
		{
			if (m_Showed == true)
			{
				return;
			}
			// Fills the list here so the effects cover each target even when no damage was set.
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
					
					action.SpawnEffect("hunter_jiancixianjing", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, true);
					action.SpawnEffect("hunter_jiancixianjing_baozha", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, true);
				}
			}
			m_Showed = true;
		}
		
		public void CastDamage(){
			// Fills the list only if it is still empty, so entries built earlier by HitPointReach
			// are the ones used here.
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
				}
			}	
			m_DamageList.Clear();
		}

		public override bool Update()
		{
			// Makes one damage pass, then ends, two seconds after Start whatever the animation is
			// doing.
			if(Time.time - m_StartTime >= 2.0f)
			{ 
                CastDamage();
				return true;
			}
			return false;
		}
	}
}
