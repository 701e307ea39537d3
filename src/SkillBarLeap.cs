/*
 * Leaps at one target and strikes it once. SetDamage picks the target, runs toward it when needed
 * and plays the animation and yell. HitPointReach applies the damage and spawns the ground effect
 * once.
 */
using UnityEngine;
using Game;

using DarkTonic.MasterAudio;
/// <summary>
/// 野蛮人-越级攻杀
/// </summary>
public class SkillBarLeap : ISkillBase
{
    private Vector3 m_MyPosion;
    private Vector3 m_TargetPosion;
    private float m_speed;
    private bool m_isback = false;//true回家，false进攻
    private float m_StartTime;

    public override void Start()
    {
        base.Start();
        m_StartTime = Time.time;
    }

    public override void SetDamage(DamageInfo damage)
    {
        base.SetDamage(damage);
        m_MyPosion = m_Move.gameObject.transform.localPosition;

        GameObject target;
        // Without damage entries the first listed target is used; otherwise the target of the
        // first damage entry.
        if (m_DamageList.Count == 0)
            target = m_Target[0];
        else
        {
            DamageInfo di = m_DamageList[0];
            target = di.m_Target;
        }

        m_TargetPosion = target.gameObject.transform.localPosition;

        m_TargetPosion.x -= 0.5f;
        // The run only happens when the point is out of reach and lies to the right, at larger x.
        if (m_Move.CheckBeReach(m_TargetPosion) == false)
        {
            if (m_TargetPosion.x > m_MyPosion.x)
            {
                Vector3 dir = m_MyPosion - m_TargetPosion;

                // The speed is set from the distance so the run takes 1.24 time units: a 3.1 gap
                // gives a speed of 2.5.
                m_speed = dir.magnitude / 1.24f;
                m_Move.SkillRunTo(m_TargetPosion, m_speed);
            }
        }
        m_Action.PlayAnimation(ActorAction.LayerType.SPEAK, "skill2", false);
        m_Sound.playYell(0.8f);
    }
    public override void HitPointReach(bool isBreak)
    {
        if (m_Showed)
        {
            return;
        }
        GameObject target;
        int flag;
        int damage;
        // Without damage the first target still plays a hit with zero damage and flag 0.
        if (m_DamageList.Count == 0)
        {
            target = m_Target[0];
            flag = 0;
            damage = 0;
        }
        else
        {
            DamageInfo di = m_DamageList[0];
            target = di.m_Target;
            flag = di.m_Flag;
            damage = di.m_Damage;

        }

        if (target != null)
        {
            ActorAction ta = target.GetComponent<ActorAction>();
            ta.OnHitPoint(damage, flag, m_SkillId, this.m_Sn, this.m_Sound.weaponType);
            GameObject go=ta.m_BattleGround.GroundSpawnEffect("Skill_yueji02", ta.transform.localPosition, this.m_Move.m_eDirection == ActorMove.Direction.Right, true);
            if (go != null)
            {
                m_Action.m_BattleGround.AddDeleteObj(go);
            }
        }

        m_DamageList.Clear();
        m_Showed = true;

    }
    public override void CastingOver()
    {
        base.CastingOver();
    }
    public override void NextBattle()
    {
        m_isback = true;
    }
}
