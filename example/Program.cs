// The host's part: what the engine's player does with the boot scene. It creates the boot object, then
// runs the frame loop until start-up is done; the program's log shows on the console.
using System;
using UnityEngine;

static class Program
{
    static int Main()
    {
        bool started = false;
        StartupManager boot = new GameObject("StartupManager").AddComponent<StartupManager>();
        boot.Callback(() => started = true);
        if (!EngineLoop.RunUntil(() => started, 30f))
        {
            Console.WriteLine("Start-up did not finish.");
            return 1;
        }
        return 0;
    }
}
