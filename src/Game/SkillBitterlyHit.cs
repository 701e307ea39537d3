/*
 * A melee strike on one target. On the first hit point, CastingAnimationOver makes records if none
 * exist, spawns the slash effect and raises m_Showed. HitPointReach then applies only the first
 * record. As in the other direct-hit skills, "hit_end" sets DELAY instead of ending the skill.
 */
using UnityEngine;

namespace Game
{
    public class SkillBitterlyHit : ISkillBase
    {
        public SkillBitterlyHit()
        {
        }

        public override void Start()
        {
            base.Start();

			m_Action.PlayAnimation(ActorAction.LAYER.SKILL, "skill1", false);
        }

        public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
        {
            if (e.Data.Name == "hit_point")
            {
                // CastingAnimationOver raises m_Showed, so a repeated hit_point event skips both
                // calls.
                if (!m_Showed)
                {
                    CastingAnimationOver();
                    HitPointReach(false);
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
                foreach (GameObject goTarget in m_Target)
                {
                    DamageInfo damage = new DamageInfo(goTarget, m_SkillId, 0, m_Sn, 0);

                    SetDamage(damage);
                }
            }

            Vector3 v = new Vector3();
            v.y = 0.7f;
            m_Action.SpawnEffect("monster_zhanji_danti_01", v, m_Move.m_eDirection == ActorMove.Direction.Right, true);

            m_Showed = true;
        }

        /// <summary>
        /// This has no m_Showed guard and ignores isBreak, so Stop still runs it; only the first
        /// record is applied, and with no records it hits m_Target[0] with damage and flag 0.
        /// </summary>
        public override void HitPointReach(bool isBreak)
        {
			GameObject target;
			int flag;
			int Damage;

			if (m_DamageList.Count == 0)
			{
				target = m_Target[0];
				flag = 0;
				Damage = 0;
			}
			else
			{
				DamageInfo damage = m_DamageList[0];

				target = damage.m_Target;
				flag = damage.m_Flag;
				Damage = damage.m_Damage;
			}

			if (target != null)
			{
				ActorAction actorAction = target.GetComponent<ActorAction>();
				actorAction.OnHitPoint(Damage,
				                       flag,
				                       m_SkillId,
				                       m_Sn,
				                       m_Sound.weaponType);
			}

			// After this, any further call takes the fallback path above.
			m_DamageList.Clear();

            m_Showed = true;
        }
    }
}
