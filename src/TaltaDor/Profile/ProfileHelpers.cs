using System.Text.RegularExpressions;
using TaltaDor.DataModel;

namespace TaltaDor.Profile
{
  public partial class Profile
  {
    // Whether the player has the character at any rarity: ids that differ only in their "_r<rarity>"
    // suffix are one character.
    public bool HasUnlockedCharacterAnyRarity(CharacterId characterId) {
      string unranked = Unranked(characterId);
      foreach (string id in Characters.Keys)
        if (Unranked(id) == unranked)
          return true;
      return false;
    }

    private static string Unranked(string characterId) {
      return Regex.Replace(characterId, @"_r\d+$", string.Empty);
    }
  }
}
