/*
 * Plays "skill1" on track 3 with a yell, then reacts to two Spine animation events. "hit_point"
 * builds zero-damage entries for every target when none were supplied and spawns one effect beside
 * the caster. "hit_end" marks the skill ended and delivers every queued damage entry to its
 * target. m_Showed limits the effect to one spawn per cast.
 */
using Spine;
using UnityEngine;

namespace Game
{
		public class SkillDajiQunti :ISkillBase
		{
				public SkillDajiQunti ()
				{
				
				}
				
				public override void Start ()
				{
						base.Start ();
						m_Action.PlayAnimation (3, "skill1", false);
						m_Sound.playYell (0.5f);
			
				}
		
		public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
		{
			if(e.Data.Name == "hit_point")
			{
				CastingAnimationOver();
			}
			else if(e.Data.Name == "hit_end")
			{
				m_IsEnd = true;
				HitPointReach(false);
			}

		}
		
		/// <summary>
		/// Runs at most once per cast. The effect sits at (-0.8, 0.2) relative to the caster and is
		/// mirrored by facing, but it spawns only when a first damage entry with a target exists.
		/// </summary>
		void CastingAnimationOver()
		{
			if(m_Showed)
			{
				return;
			}
			if(m_DamageList.Count == 0)
			{
				foreach(GameObject g in m_Target)
				{
					DamageInfo d = new DamageInfo(g, m_SkillId, 0, m_Sn, 0);
					base.SetDamage(d);
				}
			}
			// An empty m_Target leaves the list empty here, and nothing is shown.
			DamageInfo dmg = m_DamageList.Count > 0 ? m_DamageList[0] : null;
			if(dmg != null && dmg.m_Target != null)
			{
				ActorAction acter = dmg.m_Target.GetComponent<ActorAction>();
				Vector3 pos = new Vector3();
				pos.x = -0.8f;
				pos.y = 0.2f;
				m_Action.SpawnEffect("monster_daji_qunti", pos, (m_Move.m_eDirection == ActorMove.Direction.Right), false);
			}
			m_Showed = true;
		}
		
		public override void HitPointReach(bool isBreak)
		{
			foreach(DamageInfo d in m_DamageList)
			{
				if(d.m_Target != null)
				{
					ActorAction acter = d.m_Target.GetComponent<ActorAction>();
					acter.OnHitPoint(d.m_Damage, d.m_Flag, m_SkillId, m_Sn, m_Sound.weaponType);
				}
			}
			// Emptying the list means a repeated call finds nothing to deliver again.
			m_DamageList.Clear();
		}
		}
}
