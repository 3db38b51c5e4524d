// Replacement for the game's messaging helper: listeners added for an event type receive what is
// broadcast under it.
using System;
using System.Collections.Generic;

public static class Messenger<T>
{
    static Dictionary<string, Action<T>> listeners = new Dictionary<string, Action<T>>();

    public static void AddListener(string eventType, Action<T> handler)
    {
        Action<T> existing;
        listeners.TryGetValue(eventType, out existing);
        listeners[eventType] = existing + handler;
    }

    public static void Broadcast(string eventType, T arg)
    {
        Action<T> handler;
        if (listeners.TryGetValue(eventType, out handler)) handler(arg);
    }
}
