/*
 * The sorceress's basic bolt, with an ice or fire look. CanStart refuses while the actor is
 * already casting. Start picks the look from whether the sorceress actor's skill list contains
 * 2161, then plays the cast effect. The hit point fires one missile at the first target with the
 * matching impact effect.
 */
using UnityEngine;

namespace Game
{
    public class SkillSorNormal : ISkillBase
    {
		public SkillSorNormal()
        {
        }

        private Bullete m_Bullete;
        /// <summary>
        /// The type is spliced into the "_cast", "_missile" and "_impact" effect names, so "ice"
        /// gives "Bullet_ice_missile".
        /// </summary>
        private string m_BulletType = "ice";

        public override void SetDamage(DamageInfo damage)
        {
            base.SetDamage(damage);

            if (m_Bullete)
            {
                m_Bullete.SetDamageParm(damage);
            }
        }

        public override bool CanStart()
        {
            if (m_Action.HasSkillCasting())
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "!!SkillSorNormal cancel start for another skill is running");
                return false;
            }

            return true;
        }

        public override void Start()
        {
            base.Start();

            // If no actor of that class is found, the error is logged and Start returns after
            // base.Start. No animation or cast effect plays, and m_BulletType keeps its current
            // value for the hit.
            ActorData actor = Game.actors.FindActorByPro(Beltefen.Class.Sorceress);
            if (actor == null)
            {
                Game.GameLogError("who cast blizzard?");
                return;
            }
            if (actor.m_Skills.Contains(2161))
            {
                m_BulletType = "ice";
            }
            else
            {
                m_BulletType = "fire";
            }

            // ==========================
            // 播攻击动画
            // ==========================
			m_Action.PlayAnimation(ActorAction.LAYER.SKILL, "skill1", false);

            // ==========================
            // 开始对打击者加法阵特效
            // ==========================
            m_Action.SpawnEffectFollowCarrier("Bullet_" + m_BulletType + "_cast", m_Action.m_CastPiont[0], m_Move.m_eDirection == ActorMove.Direction.Right);
            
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
			// 找目标生成球体
			// ==========================
			m_Bullete = SpawnBullet("Bullet_" + m_BulletType + "_missile", m_Target[0], 3.5f, m_Source, Vector3.zero, 0.0f, "Bullet_" + m_BulletType + "_impact",false,false);
			m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);

			// Only the first record is given to the missile, and only when it is meant for the
			// first target.
			if (m_DamageList.Count > 0 && m_DamageList[0].m_Target == m_Target[0])
			{
				m_Bullete.SetDamageParm(m_DamageList[0]);
			}

			m_Showed = true;
		}
    }
}
