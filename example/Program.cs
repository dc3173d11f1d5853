// The host's part: what the engine's player does with the boot scene. It creates the boot object, then
// runs the frame loop until start-up is done; given a mission id, it then asks for that story mission, as
// the player's choice on the mission-select screen would, and runs the frame loop until the mission ends,
// with the mission's overlay, whose first skill button the player taps once it shows.
// The program's log shows on the console.
using System;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        bool started = false;
        StartupManager boot = new GameObject("StartupManager").AddComponent<StartupManager>();
        boot.Callback(() => started = true);
        if (!EngineLoop.RunUntil(() => started, 30f))
        {
            Console.WriteLine("Start-up did not finish.");
            return 1;
        }
        if (args.Length == 0)
            return 0;
        MissionOverlay.Register();
        SessionManager.Instance.lobbyResponseProcessor.RequestStoryMission(args[0]);
        if (EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<GUISkillImp>() != null, 30f))
            UnityEngine.Object.FindObjectOfType<GUISkillImp>().gameObject.SendMessage("OnSkillSelected", SendMessageOptions.RequireReceiver);
        if (!EngineLoop.RunUntil(() => GUIGameImp.Instance != null && GUIGameImp.Instance.missionCompleted, 60f))
        {
            Console.WriteLine("The mission did not end.");
            return 1;
        }
        return 0;
    }
}
