using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BridaFen.Common.ObjectPool.Sync;
    
/// <summary>
/// Spawns pooled particle systems at random spots inside a UI widget's bounds, in several spurts
/// spaced evenly over a duration. Emit() reclaims the previous emission's systems, then runs a
/// coroutine that calls Emit(int) once per spurt. Every spawned instance is tracked so that the
/// next Emit() can return it to the pool.
/// </summary>
public class ParticleSystemEmitter : MonoBehaviour
{
    [SerializeField]
    GameObjectSyncPool _pool;

    [SerializeField]
    UIWidget _bounds;

    [SerializeField]
    int _count;

    [SerializeField]
    float _duration = 2.0f;

    [SerializeField]
    int _spurts = 1;

    List<GameObject> _systems = new List<GameObject>();
    
        
    public void Emit()
    {
        // Stops the previous emission's spurts and returns its systems to the pool first.
        StopAllCoroutines();
        Reset();
        // With a duration of 2 and 4 spurts, spurts start 0.5 seconds apart.
        StartCoroutine(EmitRoutine(_count, _spurts, _duration / (float)_spurts));
    }
    

    void Reset()
    {
        foreach(var system in _systems)
        {
            _pool.ReturnObject(system);
        }
        _systems.Clear();
    }
    

    IEnumerator EmitRoutine(int count, int spurts, float timeBetweenSpurts)
    {
        // Integer division drops the remainder: a count of 10 over 3 spurts emits 3 each, 9 in
        // total.
        int countPerSpurt = count / spurts;

        for (int spurt = 0 ; spurt < spurts ; spurt++)
        {
            Emit(countPerSpurt);
            yield return new WaitForSeconds(timeBetweenSpurts);
        }
    }
    

    public void Emit(int count)
    {
        var bounds = _bounds.CalculateBounds();

        for (int i = 0 ; i < count ; i++)
        {
            var instance = _pool.GetObject();

            // An empty pool ends this spurt early.
            if (instance == null)
                return;
        
            // The instance is tracked before the component check, so Reset still returns it to the
            // pool if it has no ParticleSystem.
            _systems.Add(instance);
        
            var system = instance.GetComponent<ParticleSystem>();

            if (system == null)
                return;
             
            // Each reused instance takes the prefab's rotation and a random local position within
            // the widget bounds.
            instance.transform.rotation = _pool.Prefab.transform.rotation;
            instance.transform.localPosition = bounds.GetRandomPosition();
            system.Play(true);
        }
    }
}
