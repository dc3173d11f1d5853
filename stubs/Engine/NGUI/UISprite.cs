// Stand-in for NGUI's UISprite, UIAtlas and UISpriteData: a sprite names a rectangle of its atlas's
// texture; the atlas holds the material and the sprite list.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteData
{
    public string name;
    public int x;
    public int y;
    public int width;
    public int height;
}

public class UIAtlas : MonoBehaviour
{
    public Material spriteMaterial;
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    public UISpriteData GetSprite(string name) { return spriteList.Find(s => s.name == name); }
}

public class UISprite : UIWidget
{
    UIAtlas mAtlas;
    string mSpriteName;
    float mFillAmount = 1f;

    public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; MarkAsChanged(); } }
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; MarkAsChanged(); } }
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); MarkAsChanged(); } }

    public override Material material { get { return mAtlas != null ? mAtlas.spriteMaterial : null; } }

    public UISpriteData GetAtlasSprite() { return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null; }

    // The sprite's rectangle in texture coordinates (origin at the bottom left).
    public Rect outerUvs
    {
        get
        {
            UISpriteData sp = GetAtlasSprite();
            Texture tex = mainTexture;
            if (sp == null || tex == null) return new Rect();
            return new Rect((float)sp.x / tex.width, 1f - (float)(sp.y + sp.height) / tex.height,
                (float)sp.width / tex.width, (float)sp.height / tex.height);
        }
    }
}
