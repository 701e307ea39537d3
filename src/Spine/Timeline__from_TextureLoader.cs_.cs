/*
 * Contract for applying to a skeleton between lastTime and time, with an event list and alpha.
 */
namespace Spine
{
    using System.Collections.Generic;

    public interface Timeline
    {
        void Apply(Skeleton skeleton, float lastTime, float time, List<Event> events, float alpha);
    }
}
