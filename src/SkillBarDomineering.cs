/*
 * Plays an animation, effect and sound at start, then lands all queued damage in one pass at the
 * hit point.
 */
using UnityEngine;
using Game;

using DarkTonic.MasterAudio;
/// <summary>
/// 霸气无双
/// </summary>
public class SkillBarDomineering : ISkillBase {
	public override void Start ()
	{
		base.Start ();
		this.m_Action.PlayAnimation(ActorAction.LayerType.SPEAK, "skill1", false);
		this.m_Action.SpawnEffect ("barbarian_baqiwushuang", Vector3.zero, this.m_Move.m_eDirection == ActorMove.Direction.Right, true);
		DarkTonic.MasterAudio.MasterAudio.PlaySound("Bar_Skill", 1f, null, 0, "Bar_BaQiWuShuang");
	}
	
	public override void HitPointReach (bool isBreak)
	{
        if (m_Showed)
        {
            return;
        }

        // With no damage received, each target gets a zero-damage entry so that its hit reaction
        // still plays.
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

                ta.OnHitPoint(di.m_Damage, di.m_Flag, m_SkillId, this.m_Sn, this.m_Sound.weaponType);
            }
        }
        // Clearing the list and setting m_Showed make sure the hits are applied only once.
        m_DamageList.Clear();
        m_Showed = true;
    }
}
