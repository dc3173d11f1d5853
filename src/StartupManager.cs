using System;
using UnityEngine;

/// <summary>
/// The boot object: starts the game, and runs the callbacks once start-up is done.
/// </summary>
public class StartupManager : Singleton<StartupManager>
{
    // Values kept for the error reports.
    public enum SharedDataKey
    {
        DataModelUrl,
        ServerVersion,
        GamerTag,
        SeasonId,
        TierId,
        DivisionId
    }

    private bool done;
    private Action callbacks;


    void Start()
    {
        Log.Info("Start-up done");
        done = true;
        var pending = callbacks;
        callbacks = null;
        if (pending != null)
            pending();
    }

    // Runs the action once start-up is done, at once if it already is.
    public void Callback(Action action)
    {
        if (done)
            action();
        else
            callbacks += action;
    }
}
