/*
 * Plays a yell, spawns a self effect that faces the move direction and ends the skill straight
 * away within Start.
 */
using UnityEngine;
using Game;

using DarkTonic.MasterAudio;
/// <summary>
/// 狂怒
/// </summary>
public class SkillBarCrazyFury : ISkillBase {

    public override void Start()
    {
        base.Start();
        m_Sound.playYell(1f);
        m_Action.SpawnEffect("barbarian_wangquetongku", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, false);

        base.End();
    }
    public override void Stop()
    {
        base.Stop();
    }
}
