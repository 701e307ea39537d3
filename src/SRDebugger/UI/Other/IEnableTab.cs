/*
 * Declares a contract for tabs that report, through a read-only property, whether they are
 * enabled.
 */
using UnityEngine;

namespace SRDebugger.UI.Other
{
    public interface IEnableTab
    {
        bool IsEnabled
        {
            get;
        }
    }
}
