using UnityEngine;

/// <summary>
/// The mission's loading screen.
/// </summary>
public class MinigameSceneController : MonoBehaviour
{
    // How much of the mission has loaded, from 0; each loader adds its share.
    public static float readyRatio;
}
