using System.Collections.Generic;
using System.Net.Http;

/// <summary>
/// The game's strings by key. Keys are matched as TranslateScene matches them: lower case, with
/// underscores removed.
/// </summary>
public class TranslateManager : Singleton<TranslateManager>
{
    // The strings file that sits beside the data model.
    public const string StringsFile = "strings.txt";

    private Dictionary<string, string> strings = new Dictionary<string, string>();

    public bool StringsLoaded { get; private set; }

    public bool TryGet(string key, out string val)
    {
        return strings.TryGetValue(Normalise(key), out val);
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

    // Adds the strings file under baseUrl to the table: a key and its text a line, with a tab between.
    public void DownloadStringsFromCDN(string baseUrl)
    {
        GameQueue.Do(() =>
        {
            using (var http = new HttpClient())
                return http.GetStringAsync(baseUrl + StringsFile).Result;
        }, response =>
        {
            var text = response.result as string;
            if (text == null)
            {
                Log.Error("No strings from {0}", baseUrl);
                return;
            }
            foreach (string line in text.Split('\n'))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0)
                    strings[Normalise(line.Substring(0, tab))] = line.Substring(tab + 1).TrimEnd('\r');
            }
            StringsLoaded = true;
            Log.Info("Strings loaded: {0}", strings.Count);
        });
    }

    private static string Normalise(string key)
    {
        return key.ToLower().Replace("_", string.Empty);
    }
}
