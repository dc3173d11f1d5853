using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// The messages exchanged with the servers. A message is addressed by its module's id (the module's
/// constants class) and a member of the module's MessageType; its body is the class of the same name in
/// the module's namespace, whatever the case. On the wire a message is a frame: its length (4 bytes,
/// big-endian), then the module id and the message type (i32 each), then the body in Thrift binary.
/// </summary>
public class MessageRegistry
{
    public class Message
    {
        public int moduleId;
        // The module's MessageType value, or the bare number when the module has no such member.
        public object messageType;
        // Null when no body class is registered for the message.
        public object body;
    }

    private static readonly Dictionary<long, Type> bodyTypes = new Dictionary<long, Type>();
    private static readonly Dictionary<Type, Message> addresses = new Dictionary<Type, Message>();
    private static readonly Dictionary<int, Type> messageTypes = new Dictionary<int, Type>();

    static MessageRegistry()
    {
        Type[] types = typeof(MessageRegistry).Assembly.GetTypes();
        var bodies = types.Where(t => typeof(TBase).IsAssignableFrom(t))
            .ToLookup(t => t.FullName.ToLowerInvariant());
        foreach (Type constants in types.Where(t => t.Name.EndsWith("Constants", StringComparison.OrdinalIgnoreCase)))
        {
            FieldInfo moduleField = constants.GetField("moduleId", BindingFlags.Public | BindingFlags.Static);
            Type enumType = constants.Assembly.GetType(constants.Namespace + ".MessageType");
            if (moduleField == null || enumType == null)
                continue;
            int moduleId = (int)moduleField.GetValue(null);
            messageTypes[moduleId] = enumType;
            foreach (object messageType in Enum.GetValues(enumType))
            {
                Type body = bodies[(constants.Namespace + "." + messageType).ToLowerInvariant()].FirstOrDefault();
                if (body == null)
                    continue;
                bodyTypes[Key(moduleId, (int)messageType)] = body;
                addresses[body] = new Message { moduleId = moduleId, messageType = messageType };
            }
        }
    }

    // One number for a module id and a message type.
    public static long Key(int moduleId, int messageType)
    {
        return ((long)moduleId << 32) | (uint)messageType;
    }

    // Writes the body as one frame; its class gives the module and the message type.
    public static void Write(Stream stream, TBase body)
    {
        Message address;
        if (!addresses.TryGetValue(body.GetType(), out address))
            throw new ArgumentException(body.GetType().FullName + " is not a registered message");
        var frame = new MemoryStream();
        var protocol = new TBinaryProtocol(new TStreamTransport(null, frame));
        protocol.WriteI32(0);
        protocol.WriteI32(address.moduleId);
        protocol.WriteI32((int)address.messageType);
        body.Write(protocol);
        frame.Position = 0;
        protocol.WriteI32((int)frame.Length - 4);
        stream.Write(frame.GetBuffer(), 0, (int)frame.Length);
        stream.Flush();
    }

    // Reads the next frame, waiting for it; throws EndOfStreamException once the stream has ended.
    public static Message Read(Stream stream)
    {
        var transport = new TStreamTransport(stream, null);
        byte[] frame = new byte[new TBinaryProtocol(transport).ReadI32()];
        transport.ReadAll(frame, 0, frame.Length);
        var protocol = new TBinaryProtocol(new TStreamTransport(new MemoryStream(frame), null));
        var message = new Message { moduleId = protocol.ReadI32() };
        int messageType = protocol.ReadI32();
        Type enumType, bodyType;
        message.messageType = messageTypes.TryGetValue(message.moduleId, out enumType) ? Enum.ToObject(enumType, messageType) : messageType;
        if (bodyTypes.TryGetValue(Key(message.moduleId, messageType), out bodyType))
        {
            TBase body = (TBase)Activator.CreateInstance(bodyType);
            body.Read(protocol);
            message.body = body;
        }
        return message;
    }
}
