using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The listeners are kept on the scene's EventManager, so they go with their scene.
/// </summary>
public class EventManager : MonoBehaviour {
    Dictionary<string, System.Action<EventInfo>> listeners = new Dictionary<string, System.Action<EventInfo>>();

    public static void StartListening(string eventName, System.Action<EventInfo> listener)
    {
        EventManager eventManager = Singleton<EventManager>.GetInstance();
        System.Action<EventInfo> current;
        eventManager.listeners.TryGetValue(eventName, out current);
        eventManager.listeners[eventName] = current + listener;
    }

    /// <summary>
    /// An event that nobody listens to does nothing.
    /// </summary>
    public static void TriggerEvent(string eventName, EventInfo info)
    {
        System.Action<EventInfo> listener;
        if (Singleton<EventManager>.GetInstance().listeners.TryGetValue(eventName, out listener))
            listener(info);
    }
}
