/*
 * Gives four level and prestige display components a translated label prefix. Each one looks up
 * the TranslateManager in Awake and sets the prefix it inherits from its base. The prestige
 * display also turns Prestige values into the integers its ratio base works with.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelRatioDisplay : ColoredRatioDisplay
{
    void Awake()
    {
        var translateManager = Singleton<TranslateManager>.FindInstance();
        // With no TranslateManager found, Awake returns early and prefix keeps whatever value it
        // already held.
        if(translateManager == null)
        {
            return;
        }
        // A space is appended after the translated label, as in each of these displays.
        prefix = translateManager.Get("upgrade_summary_level_label") + " ";
    }
}

public class LevelValueDisplay : ColoredValueDisplay
{
    void Awake()
    {
        var translateManager = Singleton<TranslateManager>.FindInstance();
        if(translateManager == null)
        {
            return;
        }
        // The level format carries " {0}/{1}" placeholders; stripping that tail leaves only the
        // word, and the space the other prefixes have follows it, so "Level {0}/{1}" becomes "Level ".
        prefix = translateManager.Get("level_format").Replace(" {0}/{1}", string.Empty) + " ";
    }
}

public class MaxLevelValueDisplay : ColoredValueDisplay
{
    void Awake()
    {
        var translateManager = Singleton<TranslateManager>.FindInstance();
        if(translateManager == null)
        {
            return;
        }
        prefix = translateManager.Get("upgrade_summary_max_level_label") + " ";
    }
}

public class PrestigeRatioDisplay : ColoredRatioDisplay
{
    void Awake()
    {
        var translateManager = Singleton<TranslateManager>.FindInstance();
        if(translateManager == null)
        {
            return;
        }
        prefix = translateManager.Get("stat_prestige_label") + " ";
    }

    /// <summary>
    /// In these write-only setters, this.value and this.max are the inherited members, and value is
    /// the incoming Prestige cast to its integer.
    /// </summary>
    public TaltaDor.DataModel.Prestige currentPrestige
    {
        set { this.value = (int)value; }
    }

    public TaltaDor.DataModel.Prestige maxPrestige
    {
        set { this.max = (int)value; }
    }

    /// <summary>
    /// Both prestiges are cast to int and passed together to the inherited SetRatio.
    /// </summary>
    public void SetPrestigeRatio(TaltaDor.DataModel.Prestige newCurrentPrestige, TaltaDor.DataModel.Prestige newMaxPrestige)
    {
        SetRatio((int)newCurrentPrestige, (int)newMaxPrestige);
    }
}
