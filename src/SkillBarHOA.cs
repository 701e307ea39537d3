/*
 * Plays a skill animation and sound, then reacts to Spine animation events. On "hit_point" it
 * spawns the ground effect once at the first target. On "hit_end" it marks the skill as ended and
 * applies all queued damage.
 */
using UnityEngine;
using Game;
using Spine;

using DarkTonic.MasterAudio;
/// <summary>
/// 野蛮人 先祖之锤
/// </summary>
public class SkillBarHOA : ISkillBase {

    public override void Start()
    {
        base.Start();
        m_Action.PlayAnimation(ActorAction.LayerType.SPEAK, "skill2", false);

        DarkTonic.MasterAudio.MasterAudio.PlaySound("Bar_Skill", 1f, null, 0, "Bar_XianZuZhiChui");
    }
    /// <summary>
    /// Event names not handled here are ignored.
    /// </summary>
    public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.Data.Name == "hit_point")
        {
            CastingAnimationOver();
        }
        else if (e.Data.Name == "hit_end")
        {
            m_IsEnd = true;
            HitPointReach(false);
        }
    }

    /// <summary>
    /// Spawns the effect once at the first damage target, raised 0.2. When m_DamageList is empty,
    /// zero-damage entries are added for the targets; with no targets nothing is spawned.
    /// </summary>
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
                DamageInfo damage = new DamageInfo(target, m_SkillId, 0,m_Sn, 0);
                SetDamage(damage);
            }
        }
        if (m_DamageList.Count == 0)
        {
            return;
        }
        DamageInfo di = m_DamageList[0];
        if (di != null)
        {
            if (di.m_Target != null)
            {
                ActorAction ta = di.m_Target.GetComponent<ActorAction>();
                Vector3 pos = ta.transform.localPosition;

                pos.y += 0.2f;
                GameObject go = ta.m_BattleGround.GroundSpawnEffect("xianzuzhichui", pos, this.m_Move.m_eDirection == ActorMove.Direction.Right, false);
                if (go != null)
                {
                    m_Action.m_BattleGround.AddDeleteObj(go);
                }
            }
        }
        m_Showed = true;
    }

    /// <summary>
    /// Unlike the effect step, this has no m_Showed guard; clearing the list keeps a repeat call
    /// from dealing the damage twice.
    /// </summary>
    public override void HitPointReach(bool isBreak)
    {
        foreach (DamageInfo di in m_DamageList)
        {
            if (di.m_Target != null)
            {
                ActorAction ta = di.m_Target.GetComponent<ActorAction>();

                ta.OnHitPoint(di.m_Damage, di.m_Flag, m_SkillId, this.m_Sn, this.m_Sound.weaponType);
            }
        }
        m_DamageList.Clear();
    }

    public override void CastingOver()
    {
        base.CastingOver();
    }
}
