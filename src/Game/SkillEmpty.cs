/*
 * A do-nothing skill whose Start skips base.Start and only sets m_EndTime to the current time.
 */
namespace Game
{
	public class SkillEmpty : ISkillBase
	{
		public SkillEmpty()
		{
		}
		
		public override void Start()
		{
			this.m_EndTime = UnityEngine.Time.time;
		}
	}
}
