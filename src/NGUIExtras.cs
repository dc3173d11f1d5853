/// <summary>
/// Helpers the game adds to NGUI.
/// </summary>
public static class NGUIExtras
{
    // The atlas's sprite of that name, else the first whose name matches it ignoring case; null when
    // none does.
    public static string GuessSpriteName(UIAtlas atlas, string name)
    {
        UISpriteData sprite = atlas.GetSprite(name);
        if (sprite == null)
            sprite = atlas.spriteList.Find(s => string.Equals(s.name, name, System.StringComparison.OrdinalIgnoreCase));
        return sprite == null ? null : sprite.name;
    }
}
