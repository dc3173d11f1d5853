using UnityEngine;

/// <summary>
/// The camera's vignette, which darkens the screen towards its edges: the camera's image is blitted
/// through the material of the effect's shader.
/// </summary>
public class VignetteEffect : ImageEffectBase
{
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        Graphics.Blit(source, destination, material);
    }
}
