/*
 * Declares a callback that reports whether a valid PIN was entered.
 */
namespace SRDebugger.Services
{
    using Internal;
    using UI;
    using UI.Controls;

    public delegate void PinEntryCompleteCallback(bool validPinEntered);
}
