/*
 * Contract for a log console exposing error, warning and info counts, the Entries and AllEntries
 * lists, a Clear method and an Updated event.
 */
using System.Collections.Generic;

namespace SRDebugger.Services
{
    public delegate void ConsoleUpdatedEventHandler(IConsoleService console);

    public interface IConsoleService
    {
        event ConsoleUpdatedEventHandler Updated;

        int ErrorCount { get; }

        int WarningCount { get; }

        int InfoCount { get; }

        IList<ConsoleEntry> Entries { get; }

        IList<ConsoleEntry> AllEntries { get; }

        void Clear();
    }
}
