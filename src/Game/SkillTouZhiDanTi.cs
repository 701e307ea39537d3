/*
 * A single-target throw skill that acts on the hit_point animation event. It spawns a throw effect
 * at height 0.7, yells, and applies every queued damage entry once. When nothing was queued, it
 * falls back to zero-damage entries for all targets.
 */
using UnityEngine;
namespace Game
{
	public class SkillTouZhiDanTi : ISkillBase
	{
		public SkillTouZhiDanTi()
		{
		}
		public override void Start()
		{
			base.Start();
			m_Action.PlayAnimation(3,"skill3",false);
		}
		//播放动作中
		public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
		{
			
			if(e.Data.Name == "hit_point")
			{
				// m_Showed makes a repeated hit_point event do nothing.
				if(!m_Showed)
					HitPointReach(false);
			}else if(e.Data.Name == "hit_end")
			{
				m_IsEnd = false;
				m_State = SkillState.DELAY;
			}
		}
		public override void HitPointReach(bool isBreak)
		{
			if(isBreak)
				return;
			Vector3 pos = new Vector3();
			pos.y = 0.7f;
			m_Action.SpawnEffect("monster_touzhi_danti_01", pos,m_Move.m_eDirection == ActorMove.Direction.Right,true);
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
			// Clearing the list after delivery stops a later call from applying the same entries
			// again.
			m_DamageList.Clear();
			m_Showed = true;
		}
	}
}
