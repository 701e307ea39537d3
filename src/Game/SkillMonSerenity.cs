/*
 * Only plays a yell and an effect at Start. It handles no hit points, plays no animation, and its
 * Stop just calls the base class.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    ///    魔法师_静如止水
    /// </summary>
	public class SkillMonSerenity : ISkillBase
	{
		#region Functions
		
		#endregion Functions
		
		#region Fields
		#endregion Fields
		public SkillMonSerenity ()
		{
		    	
		}
		

		public override void Start ()
		{
			base.Start ();
		    m_Sound.playYell(1.0f);

            m_Action.SpawnEffect("monk_mingjingzhishui", Vector3.zero, m_Move.m_eDirection == ActorMove.Direction.Right, false);
		}

		public override void Stop ()
		{
			base.Stop ();
		}
	}
}
