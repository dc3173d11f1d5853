using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Thrift.Protocol;
using UnityEngine;

/// <summary>
/// A connection to one of the game's servers. It connects and reads on a background thread, and once a
/// frame Update hands what has arrived to its processor on the main thread, so handlers may touch the
/// scene. Messages sent before the connection is made wait for it; after it has ended they are dropped.
/// </summary>
public class ServerConnection : MonoBehaviour
{
    public ResponseProcessor processor;

    private TcpClient client;
    private Stream stream;
    private bool ended;
    private readonly List<TBase> unsent = new List<TBase>();
    private readonly Queue<MessageRegistry.Message> received = new Queue<MessageRegistry.Message>();

    // Connects to the server at host:port, as AppConfig names it.
    public void Connect(string host, int port)
    {
        client = new TcpClient();
        var reader = new Thread(() => Run(client, host, port)) { IsBackground = true, Name = "ServerConnection" };
        reader.Start();
    }

    private void Run(TcpClient tcp, string host, int port)
    {
        try
        {
            tcp.Connect(host, port);
            lock (unsent)
            {
                stream = tcp.GetStream();
                foreach (TBase body in unsent)
                    MessageRegistry.Write(stream, body);
                unsent.Clear();
            }
            while (true)
            {
                MessageRegistry.Message message = MessageRegistry.Read(stream);
                lock (received)
                    received.Enqueue(message);
            }
        }
        catch (Exception e)
        {
            if (tcp == client)
                Log.Error("Connection to {0}:{1} ended: {2}", host, port, e.Message);
        }
        lock (unsent)
        {
            stream = null;
            ended = true;
        }
    }

    // Sends the message and returns at once; answers come to the processor's handlers.
    public void SendServerMessageAsync(TBase body)
    {
        lock (unsent)
        {
            if (ended)
                Log.Warning("Not sent, the connection has ended: {0}", body);
            else if (stream == null)
                unsent.Add(body);
            else
                MessageRegistry.Write(stream, body);
        }
    }

    public void Close()
    {
        TcpClient tcp = client;
        client = null;
        if (tcp != null)
            tcp.Close();
    }

    void Update()
    {
        while (processor != null)
        {
            MessageRegistry.Message message;
            lock (received)
            {
                if (received.Count == 0)
                    return;
                message = received.Dequeue();
            }
            processor.ProcessMessage(message);
        }
    }

    void OnDestroy()
    {
        Close();
    }
}
