// Stand-in for NGUI's UIWidget: size, pivot, depth, colour and anchors. When it has changed, LateUpdate
// calls OnFill, as NGUI's panel does before drawing; the geometry is not kept, as nothing is drawn.
using System;
using System.Linq;
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
    public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

    public delegate void OnDimensionsChanged();

    // Called when the widget's width or height changes.
    public OnDimensionsChanged onChange;
    public AspectRatioSource keepAspectRatio;
    public bool hideIfOffScreen;
    /// <summary>
    /// This flag is never read in this stub, so a resize leaves the box collider as it was, unlike
    /// NGUI, which resizes it to fit the widget.
    /// </summary>
    public bool autoResizeBoxCollider;

    protected int mWidth = 100;
    protected int mHeight = 100;
    protected bool mChanged = true;
    Pivot mPivot = Pivot.Center;
    Color mColor = Color.white;
    int mDepth;

    public int width { get { return mWidth; } set { SetDimensions(Math.Max(value, minWidth), mHeight); } }
    public int height { get { return mHeight; } set { SetDimensions(mWidth, Math.Max(value, minHeight)); } }
    public virtual int minWidth { get { return 2; } }
    public virtual int minHeight { get { return 2; } }
    public int depth { get { return mDepth; } set { mDepth = value; MarkAsChanged(); } }
    public Color color { get { return mColor; } set { mColor = value; MarkAsChanged(); } }
    public float alpha { get { return mColor.a; } set { mColor.a = value; MarkAsChanged(); } }
    public Pivot rawPivot { get { return mPivot; } set { mPivot = value; MarkAsChanged(); } }

    // 0..1 across and up the widget: TopLeft is (0, 1), Center (0.5, 0.5).
    public Vector2 pivotOffset { get { return new Vector2((int)mPivot % 3 * 0.5f, 1f - (int)mPivot / 3 * 0.5f); } }

    public UIPanel panel { get { return NGUITools.FindInParents<UIPanel>(gameObject); } }
    public virtual Material material { get { return null; } }
    public virtual Texture mainTexture
    {
        get { Material mat = material; return mat != null ? mat.mainTexture : null; }
        set { throw new NotSupportedException(GetType() + " takes its texture from its material"); }
    }

    public void MarkAsChanged() { mChanged = true; }

    void SetDimensions(int w, int h)
    {
        bool changed = w != mWidth || h != mHeight;
        mWidth = w;
        mHeight = h;
        MarkAsChanged();
        if (changed && onChange != null) onChange();
    }

    // Bottom-left, top-left, top-right and bottom-right, in world space.
    public Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = LocalCorners();
            return new[] { new Vector3(c[0].x, c[0].y, 0f), new Vector3(c[0].x, c[1].y, 0f), new Vector3(c[1].x, c[1].y, 0f), new Vector3(c[1].x, c[0].y, 0f) }
                .Select(transform.TransformPoint).ToArray();
        }
    }

    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        // Only the size changes in this stub. NGUI also moves the collider's center to the
        // widget's bounds, so here a widget whose pivot is not Center keeps the old center.
        if (box != null) box.size = new Vector3(mWidth, mHeight, box.size.z);
    }

    // Anchors all four sides to the object's edges; null clears them.
    public void SetAnchor(GameObject go)
    {
        Transform t = go != null ? go.transform : null;
        foreach (AnchorPoint ap in new[] { leftAnchor, rightAnchor, bottomAnchor, topAnchor })
        {
            ap.target = t;
            ap.absolute = 0;
        }
        leftAnchor.relative = bottomAnchor.relative = 0f;
        rightAnchor.relative = topAnchor.relative = 1f;
    }

    // Left-bottom and right-top corners in the widget's own space.
    Vector3[] LocalCorners()
    {
        Vector2 p = pivotOffset;
        float x0 = -p.x * mWidth, y0 = -p.y * mHeight;
        return new[] { new Vector3(x0, y0, 0f), new Vector3(x0 + mWidth, y0 + mHeight, 0f) };
    }

    public Bounds CalculateBounds()
    {
        Vector3[] c = LocalCorners();
        var b = new Bounds();
        b.SetMinMax(c[0], c[1]);
        return b;
    }

    public override Vector3[] GetSides(Transform relativeTo)
    {
        Vector3[] c = LocalCorners();
        float midX = (c[0].x + c[1].x) * 0.5f, midY = (c[0].y + c[1].y) * 0.5f;
        var sides = new[] { new Vector3(c[0].x, midY, 0f), new Vector3(midX, c[1].y, 0f), new Vector3(c[1].x, midY, 0f), new Vector3(midX, c[0].y, 0f) };
        for (int i = 0; i < 4; i++)
        {
            sides[i] = transform.TransformPoint(sides[i]);
            if (relativeTo != null) sides[i] = relativeTo.InverseTransformPoint(sides[i]);
        }
        return sides;
    }

    public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols) { }

    void LateUpdate()
    {
        if (!mChanged) return;
        mChanged = false;
        OnFill(new BetterList<Vector3>(), new BetterList<Vector2>(), new BetterList<Color32>());
    }
}
