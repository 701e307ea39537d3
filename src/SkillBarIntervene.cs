/*
 * Charges toward the first target and spawns an effect on the way. Start does nothing when there
 * are no targets. NextBattle only sets the return flag.
 */
using UnityEngine;
using Game;

using DarkTonic.MasterAudio;

/// <summary>
/// 野蛮人-横身阻挡
/// </summary>
public class SkillBarIntervene : ISkillBase
{
    private Vector3 m_MyPosion;
    private Vector3 m_TargetPosion;
    private bool m_isback = false;//true回家，false进攻
    private float m_speed = 5.0f;
    public override void Start()
    {
        if (m_Target.Count == 0)
        {
            return;
        }
        base.Start();
        base.m_Action.SpawnEffect("barbarian_sneer", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, false);
        // The start position is saved before the run begins, together with a target point 0.5
        // along x.
        m_MyPosion = m_Move.gameObject.transform.localPosition;
        GameObject target = m_Target[0];
        m_TargetPosion = target.gameObject.transform.localPosition;
        if (m_Move.m_eDirection == ActorMove.Direction.Right)
        {
            m_TargetPosion.x += 0.5f;
        }
        else
        {
            m_TargetPosion.x += 0.5f;
        }
        m_Move.SkillRunTo(m_TargetPosion, m_speed);
    }
    public override void NextBattle()
    {
        m_isback = true;
    }

    public override void Stop()
    {
        base.Stop();
    }
}
