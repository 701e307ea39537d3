/*
 * Ground fire skill. Start plays "skill" plus the skill's action id, or "skill1" when the skill is
 * not found. The first "hit_point" event does all the work: it builds zero-damage entries when
 * none were set, spawns the ground effect at the caster, delivers each entry to its target, shakes
 * the main camera and clears the list. "hit_end" moves the skill to DELAY instead of ending it.
 */
using UnityEngine;
using Spine;

namespace Game
{
		public class SkillDiYuHuo :ISkillBase
		{
		private float m_StartTime;
		public SkillDiYuHuo ()
		{
				
		}
		public override void Start ()
		{
				base.Start ();
				// An action id of 2 gives "skill2".
				string ani = "skill";
				Skill skill = Game.skillmgr.GetSkill(m_SkillId);
				if(skill != null)
				{
						ani += skill.m_actionID;
				}
				else
				{
						ani += "1";
				}
				m_Action.PlayAnimation (3, ani, false);
				m_StartTime = Time.time;
		}
		
		/// <summary>
		/// Set by the first HitPointReach call; later calls return at once.
		/// </summary>
		bool m_isBehit = false;
		
		public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
		{
			if(e.Data.Name == "hit_point")
			{
				CastingAnimationOver();
			}
			else if(e.Data.Name == "hit_end")
			{
				m_IsEnd = false;
				m_State = SkillState.DELAY;
			}

		}
		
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
			Vector3 pos = m_Action.transform.localPosition;
			m_Action.m_BattleGround.GroundSpawnEffect("monster_daboluo_huohuan_qunti", pos, (m_Move.m_eDirection == ActorMove.Direction.Right), true);
			foreach(DamageInfo d in m_DamageList)
			{
				if(d.m_Target != null)
				{
					ActorAction acter = d.m_Target.GetComponent<ActorAction>();
					acter.OnHitPoint(d.m_Damage, d.m_Flag, m_SkillId, m_Sn, m_Sound.weaponType);
				}
			}
			// The shake runs only if the main camera carries a PerlinShake: 0.5 s long, speed 20,
			// magnitude 0.1.
			PerlinShake shake = Camera.main.GetComponent<PerlinShake>();
			if(shake != null)
			{
				shake.duration = 0.5f;
				shake.speed = 20;
				shake.magnitude = 0.1f;
				shake.PlayShake();
			}
			m_DamageList.Clear();
			m_Showed = true;
		}
		
		/// <summary>
		/// Damage is dealt from the animation event, so this override only records that it was
		/// called.
		/// </summary>
		public override void HitPointReach(bool isBreak)
		{
			if(m_isBehit)
			{
				return;
			}
			
			m_isBehit = true;
		}
		}
}
