/*
 * Dashes the actor toward a target while an effect plays for about the travel time, then deals
 * single-hit damage. SetDamage handles the movement: it aims one unit left of the target, starts
 * SkillRunTo and subscribes OnActorReachTarget. On its first call it also plays the animation from
 * 0.35 seconds in and sets the effect's lifetime. HitPointReach applies each entry's full damage
 * once. When it has to build entries, it calls SetDamage for each target, which also starts the
 * run.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

namespace Game
{
    /// <summary>
    /// 魔法师_疯爆奔袭
    /// </summary>
	public class SkillMonFBBX : ISkillBase
	{
		#region Fields
        private UnityEngine.GameObject m_BarRageEffect;

		private UnityEngine.Vector3 m_MyPosion;
		private UnityEngine.Vector3 m_TargetPosion;
		private bool m_isback;
		private bool m_Reach = false;
	    /// <summary>
	    /// Makes the animation and effect start only on the first SetDamage call.
	    /// </summary>
	    private bool m_BeEffect;
		/// <summary>
		/// Used only for the effect lifetime; the run itself is given 2.5.
		/// </summary>
		private float m_Speed = 1.4f;

        #endregion Fields
		
		public SkillMonFBBX ()
		{
		}
		

		public override void Start ()
		{
			base.Start ();
            MasterAudio.PlaySound("Mon_Skill", 1f, null, 0f, "Mon_FnegBaoBenXi");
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
			
			m_Move.SkillRunTo(m_TargetPosion, 2.5f);
			// Each SetDamage call adds one subscription, and the handler removes one when the
			// target is reached.
			m_Move.OnReachTarget += OnActorReachTarget;
            if (!m_BeEffect)
		    {
                    Spine.TrackEntry entry = m_Action.PlayAnimation(3, "skill1", false);
                    if (entry != null)
                    {
                        entry.Time = 0.35f;
                        m_BarRageEffect = m_Action.SpawnEffect("monk_fengbaobenxi", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, true);
                        float dis = m_TargetPosion.x - m_MyPosion.x;
                        dis = Mathf.Abs(dis);
                        DeleteSelfAfterTime delete = m_BarRageEffect.GetComponent<DeleteSelfAfterTime>();
                        // A gap of 7 units gives 7 × 1.1 / 1.4 = 5.5 seconds.
                        delete.m_Time = dis * 1.1f / m_Speed;
                        m_BeEffect = true;
                    }
		    }
		}

		#region Functions
		private void OnActorReachTarget(ActorMove thisComponent)
		{
			m_Move.OnReachTarget -= OnActorReachTarget;
			m_Reach = true;
		}
		
		#endregion Functions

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

		
		public  override void NextBattle()
		{
			m_isback = true;
		}
	}
}
