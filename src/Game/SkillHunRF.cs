/*
 * Spreads one damage entry over six hits on a single target. Each call to HitPointReach deals a
 * sixth of the damage and spawns a randomly offset hit effect. m_Phase counts the calls: the first
 * five clear the bit with value 8 from the flag, and the sixth keeps that bit, clears m_DamageList
 * and sets m_Showed so that later calls do nothing.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    ///    剑士_穿透射击
    /// </summary>
	public class SkillHunRF : ISkillBase
	{
		#region Fields
		/// <summary>
		/// Starts at 1. Phases 1 to 5 are the partial hits, and reaching 6 makes the next call the
		/// final one.
		/// </summary>
		private int m_Phase = 1;
		#endregion Fields

		public SkillHunRF ()
		{
		}

		#region Functions
		public override void Start ()
		{
			base.Start ();
			Vector3 localpos = m_Action.m_HitPosition.transform.localPosition;
			// Places the cast effect one unit below the actor's hit point.
			localpos.y -= 1;
			m_Action.SpawnEffect ("hunter_lianshe", localpos, m_Move.m_eDirection == ActorMove.Direction.Right, true);
			m_Action.PlayAnimation (3, "skill3", false);
		}
		
		public override void HitPointReach (bool isBreak)
		{
			if (m_Showed == true)
			{
				return;
			}
			
			GameObject target;
			
			int flag;
			int damage;
			// With no damage entry, the first target is still hit, but with damage and flag both
			// 0.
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
			
			if (m_Phase < 6)
			{
				flag &= ~8;
				if (target != null)
				{
					ActorAction action = target.GetComponent<ActorAction>();
					// Integer division: damage 100 gives 16 per hit, so 96 over the six hits.
					action.OnHitPoint(damage/6, flag, m_SkillId, m_Sn, m_Sound.weaponType);
					Vector3 localpos = action.m_HitPosition.transform.localPosition;
					localpos.x += Random.Range(-0.5f,0.5f);
					localpos.y += Random.Range(-0.5f,0.5f);
					action.SpawnEffect("Behit", localpos, m_Move.m_eDirection == ActorMove.Direction.Right, true);
				}
				++m_Phase;
			}else {
				if (target != null)
				{
					ActorAction action = target.GetComponent<ActorAction>();
					action.OnHitPoint(damage/6, flag, m_SkillId, m_Sn, m_Sound.weaponType);
					action.SpawnEffect("Behit", action.m_HitPosition.transform.localPosition, m_Move.m_eDirection == ActorMove.Direction.Right, true);
				}
				m_DamageList.Clear();
				m_Showed = true;
			}
		}
		
		public override void CastingOver ()
		{
			base.CastingOver ();
		}
		#endregion Functions
	}
}
