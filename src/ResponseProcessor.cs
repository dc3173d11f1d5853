using System;
using System.Collections.Generic;

/// <summary>
/// Hands each message received on a connection to the handlers added for its module and message type;
/// several handlers may share one message.
/// </summary>
public class ResponseProcessor
{
    public delegate void Handler(MessageRegistry.Message message);

    private readonly Dictionary<long, Handler> handlers = new Dictionary<long, Handler>();

    private static long Key(int moduleId, object messageType)
    {
        return MessageRegistry.Key(moduleId, Convert.ToInt32(messageType));
    }

    public void AddHandler<T>(int moduleId, T messageType, Handler handler)
    {
        long key = Key(moduleId, messageType);
        Handler existing;
        handlers.TryGetValue(key, out existing);
        handlers[key] = existing + handler;
    }

    public void RemoveHandler<T>(int moduleId, T messageType, Handler handler)
    {
        long key = Key(moduleId, messageType);
        Handler existing;
        if (handlers.TryGetValue(key, out existing))
            handlers[key] = existing - handler;
    }

    // Called on the main thread by the connection, for each message it has received.
    public void ProcessMessage(MessageRegistry.Message message)
    {
        Handler handler;
        if (handlers.TryGetValue(Key(message.moduleId, message.messageType), out handler) && handler != null)
            handler(message);
        else
            Log.Debug("{0}: no handler for {1}", GetType().Name, message.messageType);
    }
}
