/*
 * Moves the actor toward its target with an effect timed to the distance, then deals single-hit
 * damage. SetDamage handles the movement on every call: it aims one unit left of the target, runs
 * there at m_Speed, restarts the animation from 0.35 seconds in, yells and spawns the effect.
 * HitPointReach applies each entry's full damage once, with a hit effect. When it builds entries
 * itself, each SetDamage call restarts the run.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 魔法师_暗影突击
    /// </summary>
	public class SkillMonShadowHit : ISkillBase
	{
		#region Fields

		private UnityEngine.Vector3 m_MyPosion;
		private UnityEngine.Vector3 m_TargetPosion;
		private UnityEngine.GameObject m_BarRageEffect;
		private bool m_isback;
		private bool m_Reach = false;
		private float m_Speed = 1.4f;

		#endregion Fields
	
		#region Functions		
		#endregion Functions

		public SkillMonShadowHit ()
		{
		}

		public override void Start ()
		{
			base.Start();
		}
		
		public override void SetDamage(DamageInfo damage)
		{
			base.SetDamage(damage);

            m_MyPosion = m_Move.gameObject.transform.localPosition;
		    GameObject target;
		    // Takes the first entry's target when there is one, otherwise the first target.
		    if (m_DamageList.Count == 0)
		    {
		        target = m_Target[0];
		    }
		    else
		    {
		        DamageInfo info = m_DamageList[0];
		        target = info.m_Target;
		    }
			
			m_TargetPosion = target.gameObject.transform.localPosition;
			m_TargetPosion.x -= 1;
			m_Move.SkillRunTo(m_TargetPosion, m_Speed);
			
			Spine.TrackEntry entry = m_Action.PlayAnimation(3, "skill2", false);
			entry.Time = 0.35f;
		    m_Sound.playYell(0.5f);

            m_BarRageEffect = m_Action.SpawnEffect("monk_shunyingda", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, true);
		    if (m_BarRageEffect != null)
			{
				float dis = m_TargetPosion.x - m_MyPosion.x;
				dis = Mathf.Abs(dis);
			    DeleteSelfAfterTime delete = m_BarRageEffect.GetComponent<DeleteSelfAfterTime>();
			    // The same m_Speed drives the run, so a 7-unit gap gives 7 × 1.1 / 1.4 = 5.5
			    // seconds.
			    delete.m_Time = dis * 1.1f / m_Speed;
			}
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
					action.SpawnEffect("Behit", action.m_HitPosition.transform.localPosition, m_Move.m_eDirection == ActorMove.Direction.Right, true);
				}
			}
			m_DamageList.Clear();
			m_Showed = true;
		}
		
		public override void NextBattle()
		{
			m_isback = true;
		}
	}
}
