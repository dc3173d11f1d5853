/*
 * Derives a skill state's rarity, upgrade cost, conversion value, definition and displayed stats
 * by looking them up in Model.Instance tables keyed by level, skill id or stat. Missing entries
 * return a default (R1, 0 or null) instead of throwing.
 */
using TaltaDor.Profile;
using TaltaDor.DataModel;
using TaltaDor.Common;

public static class SkillStateExtensions {

    public static Rarity GetRarity(this SkillState self) 
    {
        if (self == null) 
        {
            return Rarity.R1;
        }

        SkillLeveling skillLevel;
        // Rarity comes from the leveling entry at the skill's maximum level, not its current
        // level.
        if (!Model.Instance.SkillLeveling.TryGetValue(self.MaxLevel, out skillLevel))
        {
            return Rarity.R1;
        }

        return skillLevel.Rarity;
    }

    public static int GetASCCostToUpgrade(this SkillState self)
    {
        if (self.Level >= self.MaxLevel)
        {
            return 0;
        }

        SkillLeveling skillLevel;
        // The cost is read from the next level's entry; for example, level 3 pays the Iso8Cost
        // stored under level 4.
        if (!Model.Instance.SkillLeveling.TryGetValue(self.Level + 1, out skillLevel))
        {
            return 0;
        }

        return skillLevel.Iso8Cost;
    }

    public static int GetASCConversionValue(this SkillState self)
    {
        SkillLeveling skillLevel;
        // The conversion value uses the entry for the current level.
        if (!Model.Instance.SkillLeveling.TryGetValue(self.Level, out skillLevel))
        {
            return 0;
        }

        return skillLevel.Iso8Conversion;
    }

    public static Skill GetSkill(this SkillState self) 
    {
        if(self == null)
        {
            return null;
        }

        Skill skillDefFetched;
        if (!Model.Instance.Skills.TryGetValue(self.SkillId, out skillDefFetched))
        {
            return null;
        }

        return skillDefFetched;
    }

    public static double GetStat(this SkillState self, DisplayedSkillStat stat)
    {
        double value;
        // A null state, a null stat map or a missing key all give 0.0, so an unset cooldown or
        // multiplier reads as zero.
        if ((self == null) || (self.Stats == null) || !self.Stats.TryGetValue(stat, out value))
        {
            value = 0.0;
        }
        return value;
    }

    public static double GetCooldown(this SkillState self)
    {
        return self.GetStat(DisplayedSkillStat.Cooldown);
    }

    public static double GetDamageMultiplier(this SkillState self)
    {
        return self.GetStat(DisplayedSkillStat.DamageMultiplier);
    }

    public static bool CanUpgrade(this SkillState self)
    {
        // Matches the zero-cost check in GetASCCostToUpgrade, so true here means that method looks
        // up level plus one.
        return self.Level < self.MaxLevel;
    }

}
