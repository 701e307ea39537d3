/*
 * Plays the "skill1" clip on track 3 with a yell, then, once the hit point is reached, deals the
 * recorded damage in three equal ticks one second apart. HitPointReach fills m_DamageList, resets
 * the counter and timer and attaches onUpdate to framework.onUpdate. onUpdate detaches itself
 * after the third tick.
 */
using UnityEngine;
using Spine;


namespace Game
{
public class SkillMonTDLY : ISkillBase
{
    /// <summary>
    /// Ticks already dealt, from 0 to 3.
    /// </summary>
    int times;
    /// <summary>
    /// Seconds left until the next tick. It is reset to zero in HitPointReach, so the first tick
    /// lands on the first update.
    /// </summary>
    float interval_time;
    public SkillMonTDLY()
    {

    }

    public override void Start()
    {
        base.Start();

        m_Action.PlayAnimation(3, "skill1", false);

        m_Sound.playYell(0.5f);
    }

    public override void HitPointReach(bool isBreak)
    {
        if (m_Showed) return;

        // With no damage recorded, each target gets a zero-damage entry so the hit reactions still
        // play.
        if (m_DamageList.Count == 0)
        {
            foreach (GameObject target in m_Target)
            {
                DamageInfo damage = new DamageInfo(target, m_SkillId, 0, m_Sn,0);
                SetDamage(damage);
            }
        }


        times = 0;
        interval_time = 0f;

        framework.onUpdate += onUpdate;
    }

    public void onUpdate()
    {
        if( times < 3)
        {
            if ( interval_time < 0.00001f)
            {
                times++;
                interval_time = 1f;

                foreach (DamageInfo damage in m_DamageList)
                {
                    if (damage.m_Target != null)
                    {
                        ActorAction Act = damage.m_Target.GetComponent<ActorAction>();
                        // Integer division: a damage of 100 gives 33 per tick, 99 in total over
                        // the three ticks.
                        Act.OnHitPoint(damage.m_Damage / 3, damage.m_Flag, m_SkillId, m_Sn, m_Sound.weaponType);

                        Act.SpawnEffect("Starlight", Act.m_HitPosition.transform.localPosition, m_Move.m_eDirection == ActorMove.Direction.Right, true);
                    }
                }

            }
            else
            {
                interval_time -= Time.deltaTime;
            }
       
        }
        else
        {
            // After the third tick the list is emptied and m_Showed is set, so later HitPointReach
            // calls return at once.
            m_DamageList.Clear();
            m_Showed = true;
            framework.onUpdate -= onUpdate;
        }
        

    }
}

}
