/*
 * Yells at full volume on start, with no animation, effect or damage of its own.
 */
using Game.UI;

namespace Game
{
    public class SkillBarWOB : ISkillBase
    {
        public SkillBarWOB() : base()
		{
        }

        public override void Start()
        {
            base.Start();
            this.m_Sound.playYell(1f);
        }

        public override void Stop()
        {
            base.Stop();
        }
    }
}
