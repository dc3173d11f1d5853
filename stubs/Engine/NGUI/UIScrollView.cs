// Stand-in for NGUI's scrolling: UIScrollView (its movement axis, panel and momentum) and SpringPanel,
// which springs the panel's object to a position and then calls back.
using System;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted }

    public Movement movement = Movement.Horizontal;
    public Vector3 currentMomentum = Vector3.zero;

    public bool canMoveVertically { get { return movement != Movement.Horizontal; } }
    public UIPanel panel { get { return GetComponent<UIPanel>(); } }
}

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target;
    public float strength = 10f;
    public OnFinished onFinished;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength, OnFinished onFinished)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = onFinished;
        sp.enabled = true;
        return sp;
    }

    /// <summary>
    /// In this stub, only the object's local position moves, by a fraction 1 − e^(−strength·Δt) of
    /// the gap each frame; NGUI's SpringPanel also shifts its panel's clip offset to match.
    /// </summary>
    void Update()
    {
        Transform t = transform;
        float f = 1f - (float)Math.Exp(-strength * Time.deltaTime);
        t.localPosition = Vector3.Lerp(t.localPosition, target, f);
        if ((t.localPosition - target).sqrMagnitude > 0.0001f) return;
        t.localPosition = target;
        enabled = false;
        if (onFinished != null) onFinished();
    }
}
