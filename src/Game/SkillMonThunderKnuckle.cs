/*
 * Runs the caster up to its target and strikes once on arrival. SetDamage records the target's
 * position shifted 0.5 left on x, starts SkillRunTo at speed 1.4 and plays "skill3" from 0.35
 * seconds in. The OnReachTarget callback unhooks itself and calls HitPointReach. HitPointReach
 * applies the first damage entry's value and flag and spawns a hit effect.
 */
using UnityEngine;
using Spine;


namespace Game
{
	public class SkillMonThunderKnuckle : ISkillBase
	{
		public SkillMonThunderKnuckle()
		{
	
		}
		
		Vector3 m_MyPosion;
		Vector3 m_TargetPosion;
		bool m_isback = false;
		bool m_Reach = false;
	
		private float m_Speed = 1.4f;
		
		public override void Start()
		{
      base.Start();
		}
		
		public override void SetDamage(DamageInfo damage)
		{
			base.SetDamage(damage);
	
			m_MyPosion = m_Move.gameObject.transform.localPosition;
			GameObject target;
			// Falls back to the first of m_Target when m_DamageList is empty, so m_Target must
			// hold at least one entry.
			if (m_DamageList.Count == 0)
			{
                target = m_Target[0];
            }
            else
            {
                DamageInfo dmamg = m_DamageList[0];
                target = dmamg.m_Target;
            }

            m_TargetPosion = target.gameObject.transform.localPosition;
			m_TargetPosion.x -= 0.5f;
	
			// Removing before adding keeps a single subscription even if SetDamage runs more than
			// once.
			m_Move.OnReachTarget -= OnActorReachTarget;
			m_Move.OnReachTarget += OnActorReachTarget;
			m_Move.SkillRunTo(m_TargetPosion, m_Speed);

			TrackEntry entry = m_Action.PlayAnimation(3, "skill3", false);
			// Starts the clip 0.35 seconds in rather than from its beginning.
			entry.Time = 0.35f;
	
			m_Sound.playYell(0.2f);
		}
		
		void OnActorReachTarget(ActorMove thisComponent)
		{
			// Unhooks at once, so a later arrival of the same mover does not strike again.
			m_Move.OnReachTarget -= OnActorReachTarget;
            
            m_Reach = true;
            HitPointReach(true);
        }
	
        public override void HitPointReach(bool isBreak)
        {
            if (m_Showed) return;
           
            GameObject target;
            int flag;
            int damageV;
            // With nothing recorded, the hit uses m_Target[0] with zero damage and flag 0.
            if (m_DamageList.Count == 0)
            {
                target = m_Target[0];
                flag = 0;
                damageV = 0;
            }
            else
            {
                DamageInfo damage = m_DamageList[0];
                target = damage.m_Target;
                flag = damage.m_Flag;
                damageV = damage.m_Damage;
            }

            if (target != null)
            {
                ActorAction Act = target.GetComponent<ActorAction>();
                Act.OnHitPoint(damageV, flag, m_SkillId, m_Sn, m_Sound.weaponType);

                Act.SpawnEffect("monk_benleiquan", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, true);
            }
            // The list is cleared and m_Showed set even when the target is gone, so the strike
            // happens at most once.
            m_DamageList.Clear();
            m_Showed = true;
        }

        public override void NextBattle()
		{
			m_isback = true;
		}
	
	}

}
