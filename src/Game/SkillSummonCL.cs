/*
 * A summon cast that does all its work in Start. It plays skill3, spawns the summon effect at
 * offset 0.8, 3.5, yells and marks itself shown. Because m_Showed is already true, the hit_point
 * event never calls CastingAnimationOver.
 */
using UnityEngine;
namespace Game
{
	public class SkillSummonCL : ISkillBase
	{
		private float m_StartTime;
		public SkillSummonCL()
		{
		}
		public override void Start()
		{
			base.Start();
			m_Action.PlayAnimation(3,"skill3",false);
			Vector3 pos = new Vector3();
            pos.x = 0.8f;
			pos.y = 3.5f;
			m_Action.SpawnEffect("SummonSf", pos,m_Move.m_eDirection == ActorMove.Direction.Right,true);
			m_Sound.playYell(0.5f);
			m_StartTime = Time.time;
			m_Showed = true;
			m_EndTime = Time.time + 3.0f;

			
		}
		//播放动作中
		public override void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
		{
			
			if(e.Data.Name == "hit_point")
			{
				if(!m_Showed)
					CastingAnimationOver();
			}else if(e.Data.Name == "hit_end")
			{
				m_IsEnd = false;
				m_State = SkillState.DELAY;
			}
		}
		private void CastingAnimationOver()
		{

		}

		public override bool Update()
		{
			// The 0.2-second wait counts from Start, not from any animation event.
			if(m_Showed && Time.time - m_StartTime >= 0.2f)
			{
				return true;
			}
			return false;
		}
		
	}
}
