using UnityEngine;

/// <summary>
/// A variant of the vignette whose darkening falls off by a power of the distance from the centre: the
/// camera's image is blitted through the material of the effect's shader.
/// </summary>
public class VignetteEffectPowerTest : ImageEffectBase
{
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        Graphics.Blit(source, destination, material);
    }
}
