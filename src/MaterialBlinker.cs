/*
 * Makes an object flash by swapping every child renderer's material to blinkMaterial and back on a
 * timer. Start caches each renderer alongside its material at that time, in two parallel lists.
 * Blink starts the Blinker coroutine unless one is already running. The coroutine alternates
 * BlinkOn and BlinkOff, and BlinkOff restores the cached materials by matching index.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen;
using UnityEngine;

public class MaterialBlinker : MonoBehaviour
{
    public Material blinkMaterial;
    public int blinkCount = 3;
    public float blinkIntervalSeconds = 0.33333334f;

    bool _isBlinking = false;

    readonly List<Renderer> _rendererList = new List<Renderer>();
    readonly List<Material> _matList = new List<Material>();

    void Start()
    {
        Assert.True(blinkMaterial != null, string.Format("{0} can't blink: material is not set", name));
        Assert.True(blinkCount > 0, string.Format("{0} won't blink: count is zero", name));

        var renderers = new List<Renderer>(GetComponentsInChildren<Renderer>());
        foreach (var renderer in renderers)
        {
            _rendererList.Add(renderer);
            _matList.Add(renderer.material);
        }

        Assert.True(_rendererList.Count == _matList.Count, string.Format("{0} renderer count != material count?!", name));
    }

    public void Blink()
    {
        if (!_isBlinking)
        {
            StartCoroutine(Blinker());
        }
    }

    void OnDisable()
    {
        // Deactivating the object stops Blinker before its end, so its end is done here.
        if (_isBlinking)
        {
            BlinkOff();
            _isBlinking = false;
        }
    }

    /// <summary>
    /// blinkCount counts material switches, not on/off pairs. With 3 switches of about 0.333 s
    /// each, the sequence is on, off, on, each held one interval, then a final BlinkOff after about
    /// one second. The loop also stops early if blinkMaterial is cleared.
    /// </summary>
    IEnumerator Blinker()
    {
        _isBlinking = true;

        int counter = 0;
        bool isBlinkOn = false;
        while (counter < blinkCount && blinkMaterial != null)
        {
            ++counter;
            isBlinkOn = !isBlinkOn;
            
            if (isBlinkOn)
            {
                BlinkOn();
            }
            else
            {

                BlinkOff();
            }
            
            yield return new WaitForSeconds(blinkIntervalSeconds);
        }
    
        if (isBlinkOn)
        {
            BlinkOff();
        }
        
        // Cleared last, so Blink can start a new run once this one has restored the materials.
        _isBlinking = false;
    }

    void BlinkOn()
    {
        if (blinkMaterial == null)
        {
            return;
        }

        foreach (var renderer in _rendererList)
        {
            // Destroyed renderers compare equal to null in Unity and are skipped.
            if (renderer!=null)
            {
                renderer.material = blinkMaterial;
            }
        }
    }

    void BlinkOff()
    {
        for (int i = 0; i < _rendererList.Count; ++i)
        {
            var renderer = _rendererList[i];
            if (renderer!=null)
            {
                renderer.material = _matList[i];
            }
        }
    }
} // MaterialBlinker
