/*
 * Contract for the debug panel: loaded and visible state, a nullable active tab, unloading, and
 * opening a tab.
 */
using System;

namespace SRDebugger.Services
{
    public interface IDebugPanelService
    {
        event Action<IDebugPanelService, bool> VisibilityChanged;

        bool IsLoaded { get; }

        bool IsVisible { get; set; }

        DefaultTabs? ActiveTab { get; }

        void Unload();

        void OpenTab(DefaultTabs tab);
    }
}
