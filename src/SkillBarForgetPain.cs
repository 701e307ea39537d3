using UnityEngine;
using Game;

using DarkTonic.MasterAudio;
/// <summary>
/// 忘却痛苦
/// </summary>
public class SkillBarForgetPain : ISkillBase {
    /// <summary>
    /// Same effect as SkillBarCrazyFury, but the skill is not ended here.
    /// </summary>
    public override void Start()
    {
        base.Start();
        m_Sound.playYell(1f);
        m_Action.SpawnEffect("barbarian_wangquetongku", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, false);

    }
    public override void Stop()
    {
        base.Stop();
    }
}
