/*
 * One system information entry: a title, a value, and a private flag.
 */
namespace SRDebugger.Services
{
    public interface ISystemInfo
    {
        string Title { get; }

        object Value { get; }

        bool IsPrivate { get; }
    }
}
