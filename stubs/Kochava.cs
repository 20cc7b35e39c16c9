// Plain stand-in for the Kochava tracker: the events are printed instead of sent.
using UnityEngine;

namespace Kochava
{
    public static class Tracker
    {
        public static void SendEvent(string eventName, string eventData)
        {
            Debug.Log("Kochava: event " + eventName + " " + eventData);
        }
    }
}
