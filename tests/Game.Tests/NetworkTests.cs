/*
 * Checks the client's message plumbing: ServerConnection talking to the test server, and
 * ResponseProcessor dispatching each message to the handlers registered for its module and type.
 * The first test queues a heartbeat before connecting and records which thread runs the handler.
 * The second writes two messages into one stream and reads them back in order.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using TaltaDor.Clock;
using UnityEngine;
using Xunit;

public class NetworkTests : EngineTest
{
    // A heartbeat sent before the connection is made goes once it is, and the stand-in server's answer
    // reaches the handler on the main thread.
    [Fact]
    public void HeartbeatIsAnsweredOverTheConnection()
    {
        var server = new GameServer(0, 0);
        try
        {
            var connection = new GameObject("lobby").AddComponent<ServerConnection>();
            connection.processor = new ResponseProcessor();
            HeartbeatResponse answer = null;
            int thread = 0;
            // The handler records the body and the thread it ran on; the thread is compared with
            // the test's own at the end.
            connection.processor.AddHandler(ClockConstants.moduleId, MessageType.HeartbeatResponse, m =>
            {
                answer = (HeartbeatResponse)m.body;
                thread = Thread.CurrentThread.ManagedThreadId;
            });
            connection.SendServerMessageAsync(new HeartbeatRequest { ClientTime = 1234 });
            connection.Connect(AppConfig.serverHost, server.port);
            Assert.True(EngineLoop.RunUntil(() => answer != null, 5f));
            Assert.Equal(1234, answer.ClientTime);
            Assert.True(answer.ServerTime > 0);
            // A matching thread id means the handler was run from the frame loop, not from the
            // thread that read the socket.
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread);
        }
        finally
        {
            server.Stop();
        }
    }

    // Every handler added for a message gets it, a removed one doesn't, and another message of the
    // module reaches none of them.
    [Fact]
    public void MessageReachesEveryHandlerAddedForIt()
    {
        var stream = new MemoryStream();
        MessageRegistry.Write(stream, new HeartbeatResponse { ClientTime = 1, ServerTime = 2 });
        // The request shares the module but has a different type, so none of the heartbeat
        // response handlers may receive it.
        MessageRegistry.Write(stream, new HeartbeatRequest { ClientTime = 3 });
        stream.Position = 0;
        var processor = new ResponseProcessor();
        var calls = new List<string>();
        ResponseProcessor.Handler removed = m => calls.Add("removed");
        processor.AddHandler(ClockConstants.moduleId, MessageType.HeartbeatResponse, m => calls.Add("first " + m.messageType));
        processor.AddHandler(ClockConstants.moduleId, MessageType.HeartbeatResponse, removed);
        processor.AddHandler(ClockConstants.moduleId, MessageType.HeartbeatResponse, m => calls.Add("second " + ((HeartbeatResponse)m.body).ServerTime));
        // Removal by the same delegate instance drops only that handler and leaves the two
        // lambdas.
        processor.RemoveHandler(ClockConstants.moduleId, MessageType.HeartbeatResponse, removed);
        processor.ProcessMessage(MessageRegistry.Read(stream));
        processor.ProcessMessage(MessageRegistry.Read(stream));
        // Handlers are called in the order they were added.
        Assert.Equal(new[] { "first HeartbeatResponse", "second 2" }, calls);
    }
}
