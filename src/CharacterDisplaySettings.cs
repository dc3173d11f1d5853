/*
 * Builds display strings for character stat values from localized per-stat format strings, falling
 * back to the bare value when no format exists.
 */
using UnityEngine;
using TaltaDor.Common;

public static class CharacterDisplaySettings
{
    public static readonly string PrestigeIndicatorIcon = "icon_MAXlevelup";
    public static readonly string TranscendIndicatorIcon = "icon_evolution_suit";

    public static string StatFormat(DisplayedCharacterStat stat, double value, bool appendShortname = false)
    {
        var statFormat = "{0}";

        // TryGet may overwrite the out value on failure, so the "{0}" fallback is set again here.
        if (!Singleton<TranslateManager>.Instance.TryGet(LocalizationKeys.Characters.StatValueFormat(stat), out statFormat))
        {
            statFormat = "{0}";
        }

        // With the fallback format, a value of 12.5 becomes "12.5", written according to the
        // current culture.
        var formatted = string.Format(statFormat, value);

        if (appendShortname)
        {
            var shortname = Singleton<TranslateManager>.Instance.Get(LocalizationKeys.Characters.StatShortNameFormat(stat));
            return string.Format("{0} {1}", formatted, shortname);
        }

        return formatted;
    }

    public static string StatIncreaseFormat(DisplayedCharacterStat stat, double value, bool appendShortname = true)
    {
        var statString = StatFormat(stat, value, appendShortname);
        // Short names are appended by default here, so the fallback format with value 3 yields
        // "+3" followed by a space and the short name.
        return string.Format("+{0}", statString);
    }
}
