public static class StringExtensions
{
    // The text before the first separator, or the whole string when it has none.
    public static string FirstSubString(this string s, char separator)
    {
        int index = s.IndexOf(separator);
        return index < 0 ? s : s.Substring(0, index);
    }
}
