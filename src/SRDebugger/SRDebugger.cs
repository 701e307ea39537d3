using System;
using UnityEngine;
 
namespace SRDebugger {
	/// <summary>
    /// Current API version
    /// </summary>
    public static class VersionInfo
    {
        /// <summary>
        /// A const is copied into callers when they compile, so changing it needs their rebuild.
        /// </summary>
        public const string Version = "1.4.1";
    }

    /// <summary>
    /// Determines which tab to perform a tab operation on.
    /// </summary>
    public enum DefaultTabs
    {
        SystemInformation,
        Options,
        Console,
        Profiler,
        BugReporter,
    }

    /// <summary>
    /// Set through IDockConsoleService.Alignment.
    /// </summary>
    public enum ConsoleAlignment
    {
        Top,
        Bottom,
    }

    public enum PinAlignment
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }

    public delegate void VisibilityChangedDelegate(bool isVisible);

    public delegate void ActionCompleteCallback(bool success);
}
