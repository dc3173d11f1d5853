using System.Collections.Generic;

/// <summary>
/// The game's strings by key. Keys are matched as TranslateScene matches them: lower case, with
/// underscores removed.
/// </summary>
public class TranslateManager : Singleton<TranslateManager>
{
    private Dictionary<string, string> strings = new Dictionary<string, string>();

    public bool TryGet(string key, out string val)
    {
        return strings.TryGetValue(key.ToLower().Replace("_", string.Empty), out val);
    }

    // On a miss: the default, or the key when there is none.
    public string Get(string key, string defaultText = null)
    {
        string val;
        if (!TryGet(key, out val))
            val = defaultText != null ? defaultText : key;
        return val;
    }

    public static string FormatString(string formatKey, params object[] args)
    {
        return string.Format(Instance.Get(formatKey), args);
    }
}
