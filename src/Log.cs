/// <summary>
/// The game's log: a format with its arguments, written through the engine's log.
/// </summary>
public static class Log
{
    public static void Debug(string format, params object[] args)
    {
        UnityEngine.Debug.Log(Format(format, args));
    }

    public static void Info(string format, params object[] args)
    {
        UnityEngine.Debug.Log(Format(format, args));
    }

    public static void Warning(string format, params object[] args)
    {
        UnityEngine.Debug.LogWarning(Format(format, args));
    }

    public static void Error(string format, params object[] args)
    {
        UnityEngine.Debug.LogError(Format(format, args));
    }

    // A lone string is written as it is, braces and all.
    private static string Format(string format, object[] args)
    {
        return args == null || args.Length == 0 ? format : string.Format(format, args);
    }
}

/// <summary>
/// Logs on behalf of an object, naming its type.
/// </summary>
public static class LogExtensions
{
    public static void LogDebug(this object source, string format, params object[] args)
    {
        Log.Debug("{0}: {1}", source.GetType().Name, string.Format(format, args));
    }

    public static void LogError(this object source, string format, params object[] args)
    {
        Log.Error("{0}: {1}", source.GetType().Name, string.Format(format, args));
    }
}
