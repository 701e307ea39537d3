/*
 * Plays a skill animation and a yell when the skill starts. At the hit point it fires one bullet
 * at the first target. The bullet takes over every damage entry that has a target, and the skill
 * then ends.
 */
using UnityEngine;
using Game;

using DarkTonic.MasterAudio;
/// <summary>
/// 野蛮人-古之神矛
/// </summary>
public class SkillBarAncientSpear : ISkillBase {
	Bullete m_Bullete = null;
	/// <summary>
	/// Damage that comes in after the bullet exists is passed on to it as well.
	/// </summary>
	public override void SetDamage (DamageInfo damage)
	{
		base.SetDamage (damage);
		if(m_Bullete)
			m_Bullete.SetDamageParm(damage);
	}
	public override void Start ()
	{
		base.Start ();
		this.m_Action.PlayAnimation(ActorAction.LayerType.SPEAK, "skill2", false);
		m_Sound.playYell(0.2f);
	}
	
	public override void HitPointReach (bool isBreak)
	{
        // Guards against a second bullet if the hit point is reached again.
        if (m_Showed)
        {
            return;
        }

		Skill skill = Game.Game.skillmgr.GetSkill(m_SkillId);

		m_Bullete = SpawnBullet("barbarian_shangguzhimiao_zidan" ,m_Target[0],5.5f,m_Source,Vector3.zero,0,"barbarian_shangguzhimao_mingzhong",true,true,false);
		m_Action.m_BattleGround.AddBullet(m_Bullete.gameObject);
		foreach (DamageInfo di in m_DamageList)
		{
			if(di.m_Target != null)
				m_Bullete.SetDamageParm(di);
		}
        m_Showed = true;

        base.End();
    }
}
