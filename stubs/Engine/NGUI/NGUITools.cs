// Stand-in for NGUI's helpers: NGUITools, NGUIMath, BetterList and the example script LookAtTarget.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class NGUITools
{
    public static T FindInParents<T>(GameObject go) { return go != null ? FindInParents<T>(go.transform) : default(T); }

    public static T FindInParents<T>(Transform trans)
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T found = t.GetComponent<T>();
            if (found != null) return found;
        }
        return default(T);
    }

    public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }

    // The first enabled camera that draws the layer.
    public static Camera FindCameraForLayer(int layer)
    {
        return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && (c.cullingMask & (1 << layer)) != 0);
    }
}

public static class NGUIMath
{
    // Unclamped, as NGUI's is.
    public static float Lerp(float from, float to, float factor) { return from * (1f - factor) + to * factor; }
}

public class BetterList<T> : List<T> { }

public class LookAtTarget : MonoBehaviour
{
    public Transform target;
    public float speed = 8f;
    protected Transform mTrans;

    void Start() { mTrans = transform; }
}
