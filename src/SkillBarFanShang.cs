/*
 * Plays a yell and an effect, then waits up to one second after start for damage to reflect.
 */
using UnityEngine;
using Game;

using DarkTonic.MasterAudio;
/// <summary>
/// 反伤
/// </summary>
public class SkillBarFanShang : ISkillBase {
    public override void Start()
    {
        // Set before base.Start, so the deadline runs from the moment this skill begins.
        m_EndTime = Time.time + 1;
        base.Start();
        m_Sound.playYell(1f);
        m_Action.SpawnEffect("barbarian_fanshang", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, false);
    }

    public override bool Update()
    {
        // Update returns true to finish: at the one-second deadline, or as soon as queued damage
        // has been applied to its targets.
        if (Time.time >= m_EndTime)
        {
            return true;
        }
        if (m_DamageList.Count > 0)
        {
            foreach (DamageInfo di in m_DamageList)
            {
                if (di.m_Target != null)
                {
                    ActorAction ta = di.m_Target.GetComponent<ActorAction>();

                    ta.OnHitPoint(di.m_Damage, di.m_Flag, m_SkillId, this.m_Sn,this.m_Sound.weaponType);
                }
            }
            m_DamageList.Clear();
            return true;
        }
        return false;
    }
}
