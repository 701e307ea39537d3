/*
 * Holds four double timing values for a single profiler frame in a plain, mutable value type.
 */
using UnityEngine;
using SRF.Service;

namespace SRDebugger.Services
{
    using SRDebugger.Internal;

    public struct ProfilerFrame
    {
        public double FrameTime;
        public double OtherTime;
        public double RenderTime;
        public double UpdateTime;
    }
}
