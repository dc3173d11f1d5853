// Stand-in for NGUI's UIRect: the base of widgets and panels, holding the four anchors. While any anchor
// has a target, OnAnchor runs every frame.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;

        public AnchorPoint(float relative) { this.relative = relative; }

        // The target rect's left, top, right and bottom mid-points in relativeTo's space; null when the
        // target is not a rect.
        public Vector3[] GetSides(Transform relativeTo)
        {
            UIRect rect = target != null ? target.GetComponent<UIRect>() : null;
            return rect != null ? rect.GetSides(relativeTo) : null;
        }
    }

    public AnchorPoint leftAnchor = new AnchorPoint(0f);
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint(0f);
    public AnchorPoint topAnchor = new AnchorPoint(1f);

    public Transform cachedTransform { get { return transform; } }

    public virtual Vector3[] GetSides(Transform relativeTo) { return null; }

    protected Vector3 GetLocalPos(AnchorPoint ac, Transform trans)
    {
        Vector3 pos = ac.target.position;
        return trans != null ? trans.InverseTransformPoint(pos) : pos;
    }

    protected virtual void Awake() { }
    protected virtual void OnAnchor() { }
    protected virtual void OnStart() { }
    protected virtual void OnDisable() { }

    void Start() { OnStart(); }

    protected virtual void Update()
    {
        if (leftAnchor.target || rightAnchor.target || bottomAnchor.target || topAnchor.target) OnAnchor();
    }
}
