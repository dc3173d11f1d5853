using UnityEngine;

/// <summary>
/// Touches on the world: a press is cast from the main camera onto the ground (y = 0) and raised as a Tap
/// at that point. The object hit is null, as nothing is hit without physics.
/// </summary>
public class InputManager : PerSceneSingleton<InputManager>
{
    public delegate void TapDelegate(Vector3 point, GameObject hitObject);
    public event TapDelegate Tap;

    void Update()
    {
        Camera cam = Camera.main;
        if (!Input.GetMouseButtonDown(0) || cam == null || Tap == null)
            return;
        Vector3 point = cam.ScreenToWorldPoint(Input.mousePosition);
        Vector3 forward = cam.transform.forward;
        if (forward.y != 0)
            point -= forward * (point.y / forward.y);
        Tap(point, null);
    }
}
