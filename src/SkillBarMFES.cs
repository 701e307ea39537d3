/*
 * Strikes every target four times, each hit for a quarter of the damage. The "hit_point" event
 * spawns the ground effect once, and "hit_end" puts the skill into DELAY. Update then calls
 * HitPointReach every 0.6 until m_showTimes goes past 4.
 */
using UnityEngine;
using Game;
using Spine;


using DarkTonic.MasterAudio;
/// <summary>
/// 野蛮人 山崩地裂
/// </summary>
public class SkillBarMFES : ISkillBase {
    private float m_StartTime;
    /// <summary>
    /// Starts at 1 and goes up once per hit, so ticks 1 to 4 give four hits before Update returns
    /// true.
    /// </summary>
    private int m_showTimes = 1;
    public override void Start()
    {
        base.Start();
        m_Action.PlayAnimation(ActorAction.LayerType.SPEAK, "skill1", false);
        m_Sound.playYell(0.8f);
    }
    public override bool Update()
    {
        if (m_showTimes <= 4)
        {
            if (Time.time - m_StartTime >= 0.6f)
            {
                HitPointReach(false);
            }
            return false;
        }
        m_DamageList.Clear();
        return true;
    }

    public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.Data.Name == "hit_point")
        {
            CastingAnimationOver();
        }
        else if (e.Data.Name == "hit_end")
        {
            m_IsEnd = false;
            m_State = SkillState.DELAY;
        }
    }

    void CastingAnimationOver()
    {
        if (m_Showed)
        {
            return;
        }
        if (m_DamageList.Count == 0)
        {
            foreach (GameObject target in m_Target)
            {
                DamageInfo damage = new DamageInfo(target, m_SkillId, 0, m_Sn,0);
                SetDamage(damage);
            }
        }



        // The effect is placed 1.5 ahead in the facing direction, at a fixed height of -0.5.
        Vector3 shpos = m_Action.gameObject.transform.localPosition;
        if (m_Move.m_eDirection == ActorMove.Direction.Right)
        {
            shpos.x += 1.5f;
        }
        else
        {
            shpos.x -= 1.5f;
        }
        shpos.y = -0.5f;

        GameObject go = m_Action.m_BattleGround.GroundSpawnEffect("barbarian_shangbengdilie", shpos, m_Move.m_eDirection == ActorMove.Direction.Right, false);
        if (go != null)
        {
            m_Action.m_BattleGround.AddDeleteObj(go);
        }
        m_Showed = true;
    }

    public override void HitPointReach(bool isBreak)
    {
        if (m_DamageList.Count == 0)
        {
            foreach (GameObject target in m_Target)
            {
                DamageInfo damage = new DamageInfo(target, m_SkillId, 0,m_Sn, 0);
                SetDamage(damage);
            }
        }

        foreach (DamageInfo di in m_DamageList)
        {
            if (di.m_Target != null)
            {
                ActorAction ta = di.m_Target.GetComponent<ActorAction>();

                // Integer quarter per hit: a damage of 103 lands as 25 four times.
                ta.OnHitPoint(di.m_Damage/4, di.m_Flag, m_SkillId, this.m_Sn, this.m_Sound.weaponType);
            }
        }

        // The time of this hit is recorded, so Update waits another 0.6 before the next one.
        m_StartTime = Time.time;
        m_showTimes++;
    }
}
