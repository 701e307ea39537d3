/*
 * Contract for pinning an option with an optional order (default -1), unpinning it, checking it,
 * and pinning the profiler.
 */
using SRDebugger.Internal;

namespace SRDebugger.Services
{
    public interface IPinnedUIService
    {
        bool IsProfilerPinned { get; set; }

        void Pin(OptionDefinition option, int order = -1);

        void Unpin(OptionDefinition option);

        bool HasPinned(OptionDefinition option);
    }
}
