/*
 * Interface for an object that receives named custom events with a world position, checks its
 * event names, lists its event groups, and registers or unregisters itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace DarkTonic.MasterAudio {
    #region ICustomEventReceiver
    public interface ICustomEventReceiver {
        void CheckForIllegalCustomEvents();

        void ReceiveEvent(string customEventName, Vector3 originPoint);

        bool SubscribesToEvent(string customEventName);

        void RegisterReceiver();

        void UnregisterReceiver();

        IList<AudioEventGroup> GetAllEvents();
    }

    #endregion
}
