using System;
using System.Collections;
using TaltaDor.Clock;
using UnityEngine;

/// <summary>
/// A server's clock as the client sees it: once started, it sends a heartbeat every few seconds and
/// times the answers. Latencies are in milliseconds.
/// </summary>
public class ServerClock : MonoBehaviour
{
    public ServerConnection connection;
    public float heartbeatSeconds = 5f;

    // The round trip of the latest answered heartbeat.
    public float CurrentLatency { get; private set; }

    // How long the oldest unanswered heartbeat has been out; 0 when all are answered.
    public float NextLatency { get { return unansweredSince < 0 ? 0 : Now() - unansweredSince; } }

    // The server's time now, in milliseconds, from the latest answer; this machine's until one has come.
    public long ServerTime { get { return Now() + offset; } }

    private long offset;
    private long unansweredSince = -1;
    private bool beating;

    public void StartHeartbeat()
    {
        if (!beating)
            StartCoroutine(Heartbeat());
        beating = true;
    }

    private IEnumerator Heartbeat()
    {
        while (true)
        {
            long now = Now();
            if (unansweredSince < 0)
                unansweredSince = now;
            connection.SendServerMessageAsync(new HeartbeatRequest { ClientTime = now });
            yield return new WaitForSeconds(heartbeatSeconds);
        }
    }

    public void HandleHeartbeatResponse(MessageRegistry.Message m)
    {
        var response = (HeartbeatResponse)m.body;
        CurrentLatency = Now() - response.ClientTime;
        offset = response.ServerTime + (long)CurrentLatency / 2 - Now();
        if (response.ClientTime >= unansweredSince)
            unansweredSince = -1;
    }

    internal static long Now()
    {
        return DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
    }
}
