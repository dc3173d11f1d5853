/*
 * Maps each event type to one handler. Registering a type again replaces its handler. GetHandler
 * uses the indexer, so an unregistered type throws KeyNotFoundException; callers check HasHandler
 * first.
 */
using System;
using System.Collections.Generic;
using TaltaDor.Game;

/// <summary>
/// Handlers for the mission's events, by event type.
/// </summary>
public class ServerEventProcessor
{
    private readonly Dictionary<EventType, Action<Event>> handlers = new Dictionary<EventType, Action<Event>>();

    public void AddHandler(EventType type, Action<Event> handler)
    {
        handlers[type] = handler;
    }

    public bool HasHandler(EventType type)
    {
        return handlers.ContainsKey(type);
    }

    public Action<Event> GetHandler(EventType type)
    {
        return handlers[type];
    }
}
