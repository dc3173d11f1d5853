/*
 * Converts a rarity to its integer value and finds its highest level in the shared skill leveling
 * table.
 */
using TaltaDor.DataModel;
using System.Linq;

public static class RarityExtensions
{
    public static int ToInt(this Rarity rarity)
    {
        return (int)rarity;
    }

    public static int GetMaxLevel(this Rarity rarity)
    {
        // Max throws when no leveling entry has this rarity.
        return Model.Instance.SkillLeveling.Values
            .Where(l => l.Rarity == rarity)
            .Select(l => l.Level)
            .Max();
    }
}
