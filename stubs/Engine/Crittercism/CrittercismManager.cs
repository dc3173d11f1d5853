// Stand-in for the crash-reporting SDK's wrapper (CrittercismManager): nothing is reported; it keeps the
// user name that reports would carry.
public static class CrittercismManager
{
    public static string username { get; private set; }

    public static void SetUsername(string name) { username = name; }
}
