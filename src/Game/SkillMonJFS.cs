/*
 * Plays an animation, an effect and a sound at Start. At the first hit point it only spawns an
 * effect on each actor in m_Target. This class never calls OnHitPoint, and m_Showed keeps the
 * effects from repeating.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    ///    魔法师_金风沙
    /// </summary>
	public class SkillMonJFS : ISkillBase
	{
		#region Fields
		#endregion Fields

		public SkillMonJFS ()
		{
		}
		

		public override void Start ()
		{
			base.Start ();
			
			m_Action.PlayAnimation(3, "skill2", false);

		    m_Action.SpawnEffect("monk_jinfengsha", new Vector3(0,0,0), m_Move.m_eDirection == ActorMove.Direction.Right, false);
		    DarkTonic.MasterAudio.MasterAudio.PlaySound("Mon_Skill", 1f, null, 0f, "Mon_JinFengSha");
		}
		
		public override void HitPointReach (bool isBreak)
		{
			if (m_Showed == true)
			{
				return;
			}
            foreach (GameObject target in m_Target)
            {
                ActorAction action = target.GetComponent<ActorAction>();
                action.SpawnEffect("barbarian_wangquetongku", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, false);
            }
            m_Showed = true;
		}
	}
}
