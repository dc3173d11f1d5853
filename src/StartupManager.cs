using System;
using UnityEngine;

/// <summary>
/// The boot object: starts the session, and runs the callbacks once start-up is done: once the data
/// model, the strings and the player's profile are in.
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
        DontDestroyOnLoad(gameObject);
        gameObject.AddComponent<AudioManager>();
        gameObject.AddComponent<LCDManager>();
        SessionManager.Instance.ConnectToLobby();
        NewHeroManager.Instance.Init();
        TimeCache.Instance.Init();
        Callback(MissionLoadManager.Instance.BackgroundDownloadAllMissions);
    }

    void Update()
    {
        SessionManager session = SessionManager.Instance;
        if (done || session.DataModel == null || session.UserProfile == null || !TranslateManager.Instance.StringsLoaded)
            return;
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
