/*
 * Fires one beam bullet at each target. Each record is matched to exactly one bullet. At the hit
 * point, a bullet takes the first record for its target that is not yet marked m_Set. Records that
 * arrive later go to the first bullet for that target that has no damage yet. The beam clips cycle
 * through three variants.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class SkillSorMagicPour : ISkillBase
    {
        public SkillSorMagicPour()
        {
        }

        /// <summary>
        /// Holds one bullet per target, in m_Target order; SetDamage searches it for late records.
        /// </summary>
        private List<Bullete> m_Bulletes = new List<Bullete>();

        /// <summary>
        /// A bullet that already holds damage is skipped even if it is aimed at the record's
        /// target, and the loop stops after the first match, so one late record reaches at most one
        /// bullet.
        /// </summary>
        public override void SetDamage(DamageInfo damage)
        {
            base.SetDamage(damage);

            foreach (Bullete bullete in m_Bulletes)
            {
                if (bullete.m_DamageList.Count > 0)
                {
                    Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "bullet has damage info, skip");
                    continue;
                }
                else if (damage.m_Target == bullete.m_targetObject)
                {
                    Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "damage info set to " + bullete.ToString());

                    bullete.SetDamageParm(damage);
                    break;
                }
            }
        }

        public override void Start()
        {
            base.Start();

            // ==========================
            // 开始对打击者加法阵特效
            // ==========================
            m_Action.SpawnEffectFollowCarrier("DBL_mifabenliu_03", m_Action.m_CastPiont[0], m_Move.m_eDirection == ActorMove.Direction.Right);

            // ==========================
            // 播攻击动画
            // ==========================
			m_Action.PlayAnimation(ActorAction.LAYER.SKILL, "skill2", false);

            // ==========================
            // 播喊声音
            // ==========================
            m_Sound.playYell(0.2f);
        }

        public override void HitPointReach(bool isBreak)
		{
			if (m_Showed)
				return;

			// ==========================
			// 找目标生成光束
			// ==========================
			int n = 1;

			foreach (GameObject target in m_Target)
			{
				// ==========================
				// 计算施法者和目标的距离
				// ==========================
				Vector3 tems = m_Action.gameObject.transform.position - target.transform.position;
				// The caster-to-target distance is passed as the speed argument, so a farther
				// target gets a larger value, for example 5 units apart gives 5.
				float lenth = tems.magnitude;

				//子弹生成
				Bullete bullete = SpawnBullet("DBL_mifabenliu_01", target, lenth, m_Source, Vector3.zero, 0.0f, "DBL_mifabenliu_02", false, false, true);

				Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "spawn bullet to " + target.name + " for skill " + m_SkillId);

				Animation showAnimation = bullete.GetComponent<Animation>();

				if (showAnimation != null)
				{
					string clipName = "A_xia_mifabenliu_0" + n.ToString();
					showAnimation.Play(clipName);
				}

				n++;

				if (n >= 4)
				{
					n = 1;
				}

				m_Bulletes.Add(bullete);

				m_Action.m_BattleGround.AddBullet(bullete.gameObject);

				// Marking m_Set keeps a record from being given to a second bullet when the same
				// target appears twice in m_Target.
				foreach (DamageInfo damage in m_DamageList)
				{
					if (damage.m_Set)
						continue;

					if (damage.m_Target == target)
					{
						Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "damage info set to " + bullete.ToString());
						bullete.SetDamageParm(damage);

						damage.m_Set = true;
						break;
					}
				}
			}

			m_Showed = true;
		}
    }
}
