namespace TaltaDor.DataModel
{
  public partial class Skill
  {
    private static readonly string IconAtlasPath = "Assets/Asset Bundles/Skills/Skill Icon Atlas.prefab";
    private static readonly string TechIconAtlasPath = "Assets/Asset Bundles/Skills/Skill Class Atlas.prefab";

    // The name part of the owner's id, as Character.nameId is of a character's.
    public string defaultCharacterNameId {
      get { return DefaultCharacterId.FirstSubString('_'); }
    }

    public UISpriteProxy.SpriteId IconSprite {
      get { return new UISpriteProxy.SpriteId { spriteName = IconAsset, assetName = IconAtlasPath }; }
    }

    // The icon of an empty skill slot.
    public static readonly UISpriteProxy.SpriteId NoSkillIconSprite = new UISpriteProxy.SpriteId { spriteName = "NoSkill", assetName = IconAtlasPath };

    // The badge of the skill's class (tech, cosmic or magic).
    public UISpriteProxy.SpriteId TechIconSprite {
      get { return new UISpriteProxy.SpriteId { spriteName = SharedSkillClass.ToString(), assetName = TechIconAtlasPath }; }
    }
  }
}
