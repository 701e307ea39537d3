/*
 * A magic ball fired at the first target. Start plays the cast animation and yell, and attaches a
 * circle effect to the first cast point. On the hit point, one bullet is spawned, and every record
 * whose target is in the target list is attached to it. Records that arrive later go straight to
 * the bullet.
 */
using UnityEngine;

namespace Game
{
    public class SkillSorMagicBall : ISkillBase
    {
        public SkillSorMagicBall()
        {
        }

        private Bullete m_Bullete;

        public override void SetDamage(DamageInfo damage)
        {
            base.SetDamage(damage);

            if (m_Bullete)
            {
                m_Bullete.SetDamageParm(damage);
            }
        }

        public override void Start()
        {
            base.Start();

            // ==========================
            // 播攻击动画
            // ==========================
			m_Action.PlayAnimation(ActorAction.LAYER.SKILL, "skill2", false);

            // ==========================
            // 播喊声音
            // ==========================
            m_Sound.playYell(0.2f);

            // ==========================
            // 开始对打击者加法阵特效
            // ==========================
            m_Action.SpawnEffectFollowCarrier("sorceress_mifaguangqiu_01", m_Action.m_CastPiont[0], m_Move.m_eDirection == ActorMove.Direction.Right);
        }

        public override void HitPointReach(bool isBreak)
		{
			if(m_Showed)
				return;

			Skill skill = Game.skillmgr.GetSkill(m_SkillId);

			// ==========================
			// 找目标生成球体
			// ==========================
			m_Bullete = SpawnBullet("sorceress_mifaguangqiu_02", m_Target[0], 3.5f, m_Source, Vector3.zero, 0.0f, "sorceress_mifaguangqiu_03",false,true,false);
			m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);

			// A record is attached once for each time its target appears in m_Target, so a target
			// listed twice gets its record twice; a record for an unlisted target is not attached.
			foreach (GameObject targetObj in m_Target)
			{
				foreach (DamageInfo damage in m_DamageList)
				{
					if (damage.m_Target == targetObj)
					{
						m_Bullete.SetDamageParm(damage);
					}
				}
			}

			m_Showed = true;
		}
    }
}
