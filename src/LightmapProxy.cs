using UnityEngine;

/// <summary>
/// The lightmaps baked for an arena, kept with the arena's prefab; applying them makes them the ones the
/// scene is lit with.
/// </summary>
public class LightmapProxy : MonoBehaviour
{
    public Texture2D[] lightmaps;

    // The proxy whose lightmaps light the scene; null until an arena's are applied.
    public static LightmapProxy applied { get; private set; }

    public static void ApplyLightmaps(GameObject arena)
    {
        applied = arena.GetComponent<LightmapProxy>();
    }
}
