using UnityEngine;
using Xunit;

// A test against the game server's stand-in on loopback, to which the client's settings point while it runs.
public abstract class ServerTest : EngineTest
{
    protected readonly GameServer server = new GameServer(0, 0);
    readonly int clientPort = AppConfig.serverPort;

    protected ServerTest() { AppConfig.serverPort = server.port; }

    public override void Dispose()
    {
        base.Dispose();
        server.Stop();
        AppConfig.serverPort = clientPort;
    }

    // Creates the boot object as the boot scene would, and runs the frame loop until start-up is done.
    protected static void Boot()
    {
        bool done = false;
        new GameObject("StartupManager").AddComponent<StartupManager>().Callback(() => done = true);
        Assert.True(EngineLoop.RunUntil(() => done, 10f));
    }
}
