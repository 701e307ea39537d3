/*
 * Declares a callback that receives the entered values as an int list, along with a cancel flag.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SRDebugger.UI.Controls
{
    public delegate void PinEntryControlCallback(IList<int> result, bool didCancel);
}
