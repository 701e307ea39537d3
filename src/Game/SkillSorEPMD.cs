/*
 * Fires one bullet per target at the hit point and routes each target's damage to its own bullet.
 * Start plays "skill1", a yell and an effect on the first cast point. HitPointReach spawns the
 * bullets and hands them the existing entries. SetDamage forwards damage that arrives later to the
 * bullet whose target matches.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine;


/**
 * 电能脉动
 */
 
 namespace Game
{

public class SkillSorEPMD : ISkillBase
{
    /// <summary>
    /// Bullets spawned so far, searched by target in SetDamage.
    /// </summary>
    List<Bullete> m_Bulletes = new List<Bullete>();
    public SkillSorEPMD()
    {

    }

    public override void Start()
    {
        base.Start();
		
		m_Action.PlayAnimation(3, "skill1", false);
        m_Sound.playYell(0.5f);

		m_Action.SpawnEffectFollowCarrier("sorceress_diannengmaidong_01", m_Action.m_CastPiont[0], m_Move.m_eDirection == ActorMove.Direction.Right);
    }

    public override void SetDamage(DamageInfo damage)
    {
        base.SetDamage(damage);

        foreach (Bullete Bullete in m_Bulletes)
        {
            if (damage.m_Target == Bullete.m_targetObject)
            {
                Bullete.SetDamageParm(damage);
                // Only the first bullet aimed at that target receives the entry.
                break;
            }
        }
    }

    public override void HitPointReach(bool isBreak)
    {
        if (m_Showed) return;
		if (m_DamageList.Count == 0)
        {
            foreach (GameObject target in m_Target)
            {
                DamageInfo damage = new DamageInfo(target, m_SkillId, 0, m_Sn,0);
                // Calls the base directly, skipping the bullet search, since no bullets exist yet.
                base.SetDamage(damage);
            }
        }

        foreach (GameObject target in m_Target)
        {
            Bullete Bullete = null;

            Bullete = SpawnBullet("sorceress_diannengmaidong_02", target, 3.5f, m_Source,Vector3.zero ,0f, "sorceress_diannengmaidong_01", false, true, false);
            // A target whose bullet fails to spawn is skipped, and its entries are still cleared
            // below.
            if (Bullete == null) continue;
            
            m_Bulletes.Add(Bullete);

            m_Action.m_BattleGround.AddBullet(Bullete.gameObject);
            foreach (DamageInfo damage in m_DamageList)
            {
                // A target with several entries passes all of them to its one bullet.
                if (damage.m_Target == target)
                {
                    Bullete.SetDamageParm(damage);
                }
            }
        }

		m_DamageList.Clear();
        m_Showed = true;
    }

    public override void CastingOver()
    {
        base.CastingOver();
    }
}
}
