/*
 * Contract for showing a PIN keypad against a list of required digits with a message and callback;
 * input blocking and cancelling default to true.
 */
using System.Collections.Generic;

namespace SRDebugger.Services
{
    public interface IPinEntryService
    {
        bool IsShowingKeypad { get; }

        void ShowPinEntry(IList<int> requiredPin, string message, PinEntryCompleteCallback callback, bool blockInput = true, bool allowCancel = true);
    }
}
