using UnityEngine;

/// <summary>
/// A button that can be switched off: a disabled button takes no touches, as its collider is off.
/// </summary>
public class ButtonController : MonoBehaviour
{
    public void Enable(bool enable)
    {
        collider.enabled = enable;
    }
}
