using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fonts whose glyphs are made ready before their labels show text: Add names an object whose labels'
/// fonts need a class of glyphs. No font is rasterised here, as nothing is drawn.
/// </summary>
public class FontPrecache : PerSceneSingleton<FontPrecache>
{
    public enum Class
    {
        Ascii
    }

    public readonly List<UILabel> labels = new List<UILabel>();

    public void Add(GameObject root, Class glyphs)
    {
        labels.AddRange(root.GetComponentsInChildren<UILabel>());
    }
}
