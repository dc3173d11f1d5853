using System;
using System.IO;
using System.Net.Sockets;
using TaltaDor.UdpHandshake;

/// <summary>
/// The mission server's UDP side. Its handshake runs over the mission's TCP connection: the client's
/// UdpHello opens it, the server's UdpHello names its UDP port and a nonce, the client sends that nonce
/// in a datagram to the port, and the server answers UdpReceived once the datagram has come, or UdpFail.
/// </summary>
public class UdpGameServerConnection
{
    private readonly ServerConnection connection;
    private readonly string host;
    private UdpClient udp;

    // Whether the server has received this client's datagram.
    public bool Available { get; private set; }

    public UdpGameServerConnection(ServerConnection connection, string host)
    {
        this.connection = connection;
        this.host = host;
    }

    public void StartUdpHandshake()
    {
        Available = false;
        connection.SendServerMessageAsync(new UdpHello());
    }

    public void HandleUdpHello(MessageRegistry.Message m)
    {
        UdpHello hello = (UdpHello)m.body;
        var datagram = new MemoryStream();
        MessageRegistry.Write(datagram, new UdpHello { Nonce = hello.Nonce });
        Close();
        udp = new UdpClient();
        udp.Send(datagram.ToArray(), (int)datagram.Length, host, hello.Port);
    }

    public void HandleUdpReceived(MessageRegistry.Message m)
    {
        Available = true;
        Log.Info("UDP handshake done");
    }

    public void HandleUdpFail(MessageRegistry.Message m)
    {
        Available = false;
        Log.Warning("UDP handshake failed");
    }

    public void Close()
    {
        if (udp != null)
            udp.Close();
        udp = null;
    }
}
