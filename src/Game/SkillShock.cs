/*
 * A single-blast skill. At the hit point it spawns a strike effect at height 0.7, yells, and
 * applies every queued damage entry once, using zero-damage entries for all targets when nothing
 * was queued. m_Showed and the cleared list keep the blast from repeating.
 */
using UnityEngine;
namespace Game
{
	public class SkillShock : ISkillBase
	{
		public SkillShock()
		{
		}
		public override void Start()
		{
			base.Start();
			m_Action.PlayAnimation(3,"skill1",false);
		}
		
		public override void HitPointReach(bool isBreak)
		{
			if(m_Showed)
				return;
			Vector3 pos = new Vector3();
			pos.y = 0.7f;
			m_Action.SpawnEffect("monster_daji_danti_01", pos,m_Move.m_eDirection == ActorMove.Direction.Right,true);
			m_Sound.playYell(0.5f);
			if(m_DamageList.Count==0)
			{
				foreach(GameObject target in m_Target)
				{
					DamageInfo damageInfo = new DamageInfo(target,m_SkillId,0,m_Sn,0);
					base.SetDamage(damageInfo);
				}
			}
			foreach(DamageInfo info in m_DamageList)
			{
				if(info.m_Target != null)
				{
					ActorAction skillActor = info.m_Target.GetComponent<ActorAction>();
					skillActor.OnHitPoint(info.m_Damage,info.m_Flag,m_SkillId, m_Sn,m_Sound.weaponType);
				}
			}
			m_DamageList.Clear();
			m_Showed = true;
			
		}
		
	}
}
