using System.Collections.Generic;

/// <summary>
/// Major errors, and the values their reports carry.
/// </summary>
public static class MajorErrorManager
{
    private static readonly Dictionary<StartupManager.SharedDataKey, object> values = new Dictionary<StartupManager.SharedDataKey, object>();

    // Keeps a value for the reports; a later value replaces it.
    public static void SetValue(StartupManager.SharedDataKey key, object value)
    {
        values[key] = value;
    }
}
