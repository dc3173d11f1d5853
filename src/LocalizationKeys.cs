using TaltaDor.Common;

/// <summary>
/// The keys of the strings file that are built from values.
/// </summary>
public static class LocalizationKeys
{
    public static class Characters
    {
        // The format of a stat's value, e.g. "stat_attack_value_format".
        public static string StatValueFormat(DisplayedCharacterStat stat)
        {
            return "stat_" + stat.ToString().ToLower() + "_value_format";
        }

        // A stat's short name, e.g. "stat_attack_short_name".
        public static string StatShortNameFormat(DisplayedCharacterStat stat)
        {
            return "stat_" + stat.ToString().ToLower() + "_short_name";
        }
    }
}
