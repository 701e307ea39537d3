/*
 * Contract exposing average and last frame times plus a circular buffer of profiler frames.
 */
namespace SRDebugger.Services
{
    public interface IProfilerService
    {
        float AverageFrameTime { get; }

        float LastFrameTime { get; }

        CircularBuffer.CircularBuffer<ProfilerFrame> FrameBuffer { get; }
    }
}
