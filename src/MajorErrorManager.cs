using System.Collections.Generic;

/// <summary>
/// Major errors, and the values their reports carry.
/// </summary>
public static class MajorErrorManager
{
    public enum Situation
    {
        Retry,
        Fatal
    }

    private static readonly Dictionary<StartupManager.SharedDataKey, object> values = new Dictionary<StartupManager.SharedDataKey, object>();

    // Keeps a value for the reports; a later value replaces it.
    public static void SetValue(StartupManager.SharedDataKey key, object value)
    {
        values[key] = value;
    }

    // Shows the error's popup; a fatal one quits once it is dismissed.
    public static void Show(Situation situation, string code, string messageKey, params object[] args)
    {
        Log.Error("Major error {0}: {1}", code, messageKey);
        LocalizedMajorErrorSceneController.Instance.Handler(situation, delegate { }, code, messageKey, args);
    }
}
