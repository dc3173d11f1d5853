/*
 * Base for camera image effects. It disables itself in Start when image effects or its shader are
 * unsupported, and it creates a hidden material from the shader on demand.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[AddComponentMenu("")]
public class ImageEffectBase : MonoBehaviour
{
    public Shader shader;
    private Material m_Material;

    protected virtual void Start()
    {
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }
        
        if (!shader || !shader.isSupported)
            enabled = false;
    }
    
    protected Material material {
        get {
            // The material is created on first access, and HideAndDontSave keeps it out of the
            // hierarchy and unsaved, so only OnDisable destroys it.
            if (m_Material == null) {
              m_Material = new Material(shader);
              m_Material.hideFlags = HideFlags.HideAndDontSave;
            }
            return m_Material;
        }
    }
    
    protected virtual void OnDisable() {
        if( m_Material ) {
            // After destruction Unity's null check treats m_Material as null, so the next access
            // builds a fresh material.
            DestroyImmediate(m_Material);
        }
    }
}
