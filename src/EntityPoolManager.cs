using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The entities' models, loaded ahead of a mission and kept as inactive copies until an entity takes one.
/// A model is named by its asset, as CharacterSkin.ModelAsset names it.
/// </summary>
public class EntityPoolManager : Singleton<EntityPoolManager>
{
    public static bool usePooling = true;

    private readonly Dictionary<string, PrefabProxy> instanceProxies = new Dictionary<string, PrefabProxy>();
    private readonly Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

    // Loads the model, then adds copies to its pool until it holds count; a model that doesn't load adds none.
    public IEnumerator CreateEntityModelInPool(string model, int count)
    {
        PrefabProxy proxy;
        if (!instanceProxies.TryGetValue(model, out proxy))
        {
            proxy = new GameObject("model - " + model).AddComponent<PrefabProxy>();
            proxy.transform.parent = transform;
            proxy.AsyncLoadingMode = BaseProxy.AllowAsync.Always;
            instanceProxies[model] = proxy;
            proxy.ChangeAsset(string.IsNullOrEmpty(model) ? null : string.Format("Assets/Asset Bundles/{0}_in_game_model.prefab", model));
        }
        yield return StartCoroutine(proxy.WaitForLoad());

        List<GameObject> pool;
        if (!pools.TryGetValue(model, out pool))
            pools[model] = pool = new List<GameObject>();
        while (proxy.transform.childCount > 0 && pool.Count < count)
        {
            var copy = (GameObject)Instantiate(proxy.transform.GetChild(0).gameObject);
            copy.SetActive(false);
            copy.transform.parent = transform;
            pool.Add(copy);
        }
    }

    public int numPooledAssets(string model)
    {
        List<GameObject> pool;
        return pools.TryGetValue(model, out pool) ? pool.Count : 0;
    }

    // Takes a copy of the model out of its pool; null when none is left.
    public GameObject TakeModel(string model)
    {
        List<GameObject> pool;
        if (!pools.TryGetValue(model, out pool) || pool.Count == 0)
            return null;
        GameObject copy = pool[pool.Count - 1];
        pool.RemoveAt(pool.Count - 1);
        return copy;
    }

    public void DestroyInstanceProxies()
    {
        foreach (PrefabProxy proxy in instanceProxies.Values)
            Destroy(proxy.gameObject);
        instanceProxies.Clear();
    }

    public void DestroyPooledModelObjects()
    {
        foreach (List<GameObject> pool in pools.Values)
            foreach (GameObject copy in pool)
                Destroy(copy);
        pools.Clear();
    }
}
