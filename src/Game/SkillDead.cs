/*
 * Death skill: on start it plays the yell and spawns the "Explosion2" effect at the actor's hit
 * position, mirrored by facing. Stop only defers to the base.
 */
using Spine;
using UnityEngine;

namespace Game
{
		public class SkillDead :ISkillBase
		{
				public SkillDead ()
				{
				
				}
				public override void Start ()
				{
						base.Start ();
						m_Sound.playYell (1);
						m_Action.SpawnEffect ("Explosion2", m_Action.m_HitPosition.transform.localPosition, (m_Move.m_eDirection == ActorMove.Direction.Right), true);
	
				}
		public override void Stop ()
		{
			base.Stop ();
		}
		}
}
