// Stand-in for NGUI's UIPanel and UIRoot. A panel's size is its clip region; rebuilding its draw calls
// marks its widgets changed. The root scales screen pixels to its fixed height.
using UnityEngine;

public class UIPanel : UIRect
{
    // Centre x, y and size z (width), w (height), as NGUI keeps it.
    public Vector4 baseClipRegion;

    public float width { get { return baseClipRegion.z; } }
    public float height { get { return baseClipRegion.w; } }

    public void RebuildAllDrawCalls()
    {
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>()) w.MarkAsChanged();
    }
}

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;

    public float pixelSizeAdjustment { get { return (float)manualHeight / Screen.height; } }

    public static void Broadcast(string funcName, object param)
    {
        foreach (UIRoot root in FindObjectsOfType<UIRoot>())
            root.gameObject.BroadcastMessage(funcName, param, SendMessageOptions.DontRequireReceiver);
    }
}
