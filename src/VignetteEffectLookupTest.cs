using UnityEngine;

/// <summary>
/// A variant of the vignette that reads its darkening from a lookup texture: the camera's image is
/// blitted through the material of the effect's shader.
/// </summary>
public class VignetteEffectLookupTest : ImageEffectBase
{
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        Graphics.Blit(source, destination, material);
    }
}
