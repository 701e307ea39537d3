/*
 * Start runs the base start, plays a yell at 1.0 and spawns an effect on the caster with no
 * offset, passing whether it faces right. Stop only defers to the base.
 */
using UnityEngine;
using Spine;


/**
 * 钻石肌肤
 */
 
 namespace Game
 {

    public class SkillSorDdiamondSkin : ISkillBase
    {
        public SkillSorDdiamondSkin()
        {

        }

        public override void Start()
        {
            base.Start();

            m_Sound.playYell(1.0f);
            m_Action.SpawnEffect("sorceress_zuanshizhifu_01", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, false);
        }

        public override void Stop()
        {
            base.Stop();
        }
    }
}
