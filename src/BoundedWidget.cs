/*
 * Gives an NGUI widget an aspect-ratio cap on top of normal anchoring. Awake turns off the
 * widget's own aspect-ratio source, and OnAnchor takes over the layout pass. OnAnchor works out
 * the four edges from the anchors, moves the widget to its pivot point between those edges, then
 * fits the size to exactly maxAspect before enforcing the minimum size. Position and size are
 * written only when they actually change, and the changed flag is raised only when markChanged
 * allows it.
 */
using UnityEngine;

public class BoundedWidget : UIWidget
{
    /// <summary>
    /// Cap on width divided by height; OnAnchor sizes the widget to exactly this ratio, before the
    /// minimum width and height are applied.
    /// </summary>
    public float maxAspect = 1f;

    // Use this for initialization
    protected override void Awake()
    {
        base.Awake();
        // Sets the built-in aspect source to Free; the ratio is applied in OnAnchor instead.
        keepAspectRatio = UIWidget.AspectRatioSource.Free;
    }

    protected override void OnAnchor()
    {
        float left, bottom, right, top;

        Transform trans = cachedTransform;
        Transform parent = trans.parent;

        Vector3 pos = trans.localPosition;
        Vector2 pvt = pivotOffset;

        bool markChanged = false;

        // When all four anchors share one target, one GetSides call gives every edge.
        if (leftAnchor.target == bottomAnchor.target &&
            leftAnchor.target == rightAnchor.target &&
            leftAnchor.target == topAnchor.target)
        {
            Vector3[] sides = leftAnchor.GetSides(parent);

            if (sides != null)
            {
                // Each edge is placed a relative fraction of the way across the target, plus a
                // fixed pixel offset; with sides running from -100 to 100, relative 0.5 and
                // absolute 10, left = 10.
                left = NGUIMath.Lerp(sides[0].x, sides[2].x, leftAnchor.relative) + leftAnchor.absolute;
                right = NGUIMath.Lerp(sides[0].x, sides[2].x, rightAnchor.relative) + rightAnchor.absolute;
                bottom = NGUIMath.Lerp(sides[3].y, sides[1].y, bottomAnchor.relative) + bottomAnchor.absolute;
                top = NGUIMath.Lerp(sides[3].y, sides[1].y, topAnchor.relative) + topAnchor.absolute;
                markChanged = true;
            }
            else
            {
                // Without sides, the target's local position is a single point, and each edge is
                // that point plus its own offset.
                Vector3 lt = GetLocalPos(leftAnchor, parent);
                left = lt.x + leftAnchor.absolute;
                bottom = lt.y + bottomAnchor.absolute;
                right = lt.x + rightAnchor.absolute;
                top = lt.y + topAnchor.absolute;
                // An off-screen point (z below zero) with hideIfOffScreen set moves the widget but
                // does not flag it as changed.
                markChanged = (!hideIfOffScreen || lt.z >= 0f);
            }
        }
        else
        {
            // With mixed targets, each edge is worked out on its own.
            markChanged = true;

            // Left anchor
            if (leftAnchor.target)
            {
                Vector3[] sides = leftAnchor.GetSides(parent);

                if (sides != null)
                {
                    left = NGUIMath.Lerp(sides[0].x, sides[2].x, leftAnchor.relative) + leftAnchor.absolute;
                }
                else
                {
                    left = GetLocalPos(leftAnchor, parent).x + leftAnchor.absolute;
                }
            }
            else left = pos.x - pvt.x * mWidth;

            // Right anchor
            if (rightAnchor.target)
            {
                Vector3[] sides = rightAnchor.GetSides(parent);

                if (sides != null)
                {
                    right = NGUIMath.Lerp(sides[0].x, sides[2].x, rightAnchor.relative) + rightAnchor.absolute;
                }
                else
                {
                    right = GetLocalPos(rightAnchor, parent).x + rightAnchor.absolute;
                }
            }
            else right = pos.x - pvt.x * mWidth + mWidth;

            // Bottom anchor
            if (bottomAnchor.target)
            {
                Vector3[] sides = bottomAnchor.GetSides(parent);

                if (sides != null)
                {
                    bottom = NGUIMath.Lerp(sides[3].y, sides[1].y, bottomAnchor.relative) + bottomAnchor.absolute;
                }
                else
                {
                    bottom = GetLocalPos(bottomAnchor, parent).y + bottomAnchor.absolute;
                }
            }
            else bottom = pos.y - pvt.y * mHeight;

            // Top anchor
            if (topAnchor.target)
            {
                Vector3[] sides = topAnchor.GetSides(parent);

                if (sides != null)
                {
                    top = NGUIMath.Lerp(sides[3].y, sides[1].y, topAnchor.relative) + topAnchor.absolute;
                }
                else
                {
                    top = GetLocalPos(topAnchor, parent).y + topAnchor.absolute;
                }
            }
            else top = pos.y - pvt.y * mHeight + mHeight;
        }

        // Places the pivot at its fraction between the new edges, keeping the current depth.
        var newPos = new Vector3(Mathf.Lerp(left, right, pvt.x),
                                 Mathf.Lerp(bottom, top, pvt.y),
                                 pos.z);
        // Adding 0.5 before flooring rounds the edge distance to the nearest whole pixel.
        int w = Mathf.FloorToInt(right - left + 0.5f);
        int h = Mathf.FloorToInt(top - bottom + 0.5f);
        // Too wide clips the width, otherwise the height is fitted to the width; with maxAspect 1,
        // 200x100 becomes 100x100 and 100x200 becomes 100x100.
        if (((float)w) / h > maxAspect) {
            w = Mathf.RoundToInt(h * maxAspect);
        } else {
            h = Mathf.RoundToInt(w / maxAspect);
        }

        if (w < minWidth) w = minWidth;
        if (h < minHeight) h = minHeight;

        // A small squared-distance threshold skips moves that differ only by float noise.
        if (Vector3.SqrMagnitude(pos - newPos) > 0.001f)
        {
            cachedTransform.localPosition = newPos;
            if (markChanged) mChanged = true;
        }

        if (mWidth != w || mHeight != h)
        {
            mWidth = w;
            mHeight = h;
            if (markChanged) mChanged = true;

            // Keeps an attached box collider matching the new size when auto resizing is on.
            if (autoResizeBoxCollider) ResizeCollider();
        }
    }
}
