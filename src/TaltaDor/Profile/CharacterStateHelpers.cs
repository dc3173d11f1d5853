using System.Collections.Generic;
using TaltaDor.Common;
using TaltaDor.DataModel;

namespace TaltaDor.Profile
{
  public partial class CharacterState
  {
    // A fresh state of the character, with no stats or skills, at the rarity of its suit in the data
    // model.
    public static CharacterState Alloc(CharacterId characterId) {
      var state = new CharacterState { CharacterId = characterId, Skills = new List<SkillState>(), Stats = new Dictionary<DisplayedCharacterStat, double>() };
      CharacterSkin skin = state.Skin;
      if (skin != null)
        state.Rarity = skin.Rarity;
      return state;
    }

    // The character's suit in the data model; null when it has none.
    private CharacterSkin Skin {
      get {
        foreach (CharacterSkin skin in Model.Instance.Skins.Values)
          if (skin.CharacterId == CharacterId)
            return skin;
        return null;
      }
    }

    // The suit the character wears.
    public string ActiveSkinId {
      get {
        CharacterSkin skin = Skin;
        return skin != null ? skin.SkinId : null;
      }
    }

    // The skills the character fights with.
    public IEnumerable<string> ActiveSkillIds {
      get {
        var ids = new List<string>();
        if (Skills != null)
          foreach (SkillState skill in Skills)
            ids.Add(skill.SkillId);
        return ids;
      }
    }

    public void SetStat(DisplayedCharacterStat stat, float value) {
      Stats[stat] = value;
    }

    private double Level {
      get {
        double level;
        Stats.TryGetValue(DisplayedCharacterStat.Level, out level);
        return level;
      }
    }

    // A hero at its max level can prestige up to its top prestige, and then transcend into its next
    // character, for the cost the server has named.
    public bool CanPrestige {
      get { return PrestigeInfo != null && CurrentPrestige < MaxPrestige && Level >= MaxLevel; }
    }

    public bool CanTranscend {
      get { return TranscendInfo != null && !string.IsNullOrEmpty(NextTranscendCharacterId) && CurrentPrestige >= MaxPrestige && Level >= MaxLevel; }
    }

    public Character Character {
      get { return Model.Instance.Characters[CharacterId]; }
    }

    public Currency PrestigeItem {
      get { return Character.PrestigeItem; }
    }

    public UISpriteProxy.SpriteId PrestigeItemIcon {
      get { return Character.PrestigeItemIcon; }
    }

    public Currency TranscendItem {
      get { return Character.TranscendItem; }
    }

    public UISpriteProxy.SpriteId TranscendItemIcon {
      get { return Character.TranscendItemIcon; }
    }
  }
}
