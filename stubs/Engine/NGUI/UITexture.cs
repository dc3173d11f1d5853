// Stand-in for NGUI's UITexture: a widget that shows a texture through a UV rectangle.
using UnityEngine;

public class UITexture : UIWidget
{
    Texture mTexture;
    protected Rect mRect = new Rect(0f, 0f, 1f, 1f);

    public override Texture mainTexture { get { return mTexture; } set { mTexture = value; MarkAsChanged(); } }
    public Rect uvRect { get { return mRect; } set { mRect = value; MarkAsChanged(); } }
}
