/*
 * Plays "skill2" on track 3 with a yell. The "hit_point" event fills zero-damage entries for all
 * targets when none were supplied and spawns one effect beside the caster. "hit_end" marks the
 * skill ended and delivers the queued damage to each target.
 */
using Spine;
using UnityEngine;

namespace Game
{
		public class SkillDajiQuntiGriswold :ISkillBase
		{
				public SkillDajiQuntiGriswold ()
				{
				
				}
				public override void Start ()
				{
						base.Start ();
						m_Action.PlayAnimation (3, "skill2", false);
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
		/// The m_Showed guard makes the effect spawn once even if "hit_point" fires again. The
		/// offset (-0.8, 0.2) is mirrored by the caster's facing.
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
			DamageInfo dmg = m_DamageList[0];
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
			// After delivery the list is empty, so another call delivers nothing.
			m_DamageList.Clear();
		}
		}
}
