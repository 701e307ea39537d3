/*
 * Start runs the base start and plays a yell at 1.0, and Stop defers to the base. The skill adds
 * no animation, effect or damage of its own.
 */
using UnityEngine;
using Spine;
 
namespace Game
{
    public class SkillSorDS : ISkillBase
    {
        public SkillSorDS()
        {

        }

        public override void Start()
        {
            base.Start();

            m_Sound.playYell(1.0f);

            Vector3 position = new Vector3();
            position.x = -0.13f;
            position.y = 1.23f;
            position.z = 0.1f;

        }

        public override void Stop()
        {
            base.Stop();
        }

    }
}
