/*
 * Yells and spawns the "barbarian_sneer" effect facing the actor's direction on start. It deals no
 * damage itself.
 */
using Game.UI;

namespace Game
{
	public class SkillBarSneer : ISkillBase
	{
		public SkillBarSneer()
		{
		}
		
		public override void Start()
		{
			base.Start();
			this.m_Sound.playYell(1f);
			this.m_Action.SpawnEffect("barbarian_sneer", UnityEngine.Vector3.zero, this.m_Move.m_eDirection == ActorMove.Direction.Right , false);
		}
		
		public override void Stop()
		{
			base.Stop();
		}
	}
}
