/*
 * A summon cast that plays skill3. On the first hit_point event it spawns the summon effect at
 * height 0.7, yells and marks itself shown. Update reports completion 0.2 seconds after that
 * event.
 */
using UnityEngine;
namespace Game
{
	public class SkillSkillSummonCL : ISkillBase
	{
		private float m_StartTime;
		public SkillSkillSummonCL()
		{
		}
		public override void Start()
		{
			base.Start();
			m_Action.PlayAnimation(3,"skill3",false);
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
            Vector3 pos = new Vector3();
			pos.y =  0.7f;
			m_Action.SpawnEffect("SummonSf", pos,m_Move.m_eDirection == ActorMove.Direction.Right,true);
			m_Sound.playYell(0.5f);
			m_StartTime = Time.time;
			m_Showed = true;
		}

		public override bool Update()
		{
			// m_Showed stays false until the event arrives, so the skill keeps running until then.
			if(m_Showed && Time.time - m_StartTime >= 0.2f)
			{
				return true;
			}
			return false;
		}
		
	}
}
