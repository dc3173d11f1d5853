using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The effects' prefabs, named by their path under the effects' bundle folder: each is loaded once by an
/// instance proxy, then copied into its pool. An effect's sound groups are the DynamicSoundGroupCreators
/// in its prefab.
/// </summary>
public class SpecialEffectManager : Singleton<SpecialEffectManager>
{
    private readonly Dictionary<string, PrefabProxy> instanceProxies = new Dictionary<string, PrefabProxy>();
    private readonly Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

    // The sound groups of the effects loaded so far.
    public IEnumerable<string> soundGroupIds
    {
        get
        {
            return instanceProxies.Values.SelectMany(proxy => proxy.GetComponentsInChildren<DynamicSoundGroupCreator>())
                .Select(group => group.name).Distinct();
        }
    }

    // Starts loading the effect and pooling count copies of it; null for an effect already loading or loaded.
    public PrefabProxy LoadEffectAssetWithPartialPath(string partialPath, int count)
    {
        if (string.IsNullOrEmpty(partialPath) || instanceProxies.ContainsKey(partialPath))
            return null;
        var proxy = new GameObject("effect - " + partialPath).AddComponent<PrefabProxy>();
        proxy.transform.parent = transform;
        proxy.AsyncLoadingMode = BaseProxy.AllowAsync.Always;
        instanceProxies[partialPath] = proxy;
        pools[partialPath] = new List<GameObject>();
        proxy.ChangeAsset("Assets/Asset Bundles/Effects/" + partialPath + ".prefab");
        StartCoroutine(Pool(proxy, pools[partialPath], count));
        return proxy;
    }

    private IEnumerator Pool(PrefabProxy proxy, List<GameObject> pool, int count)
    {
        yield return StartCoroutine(proxy.WaitForLoad());
        while (proxy != null && proxy.transform.childCount > 0 && pool.Count < count)
        {
            var copy = (GameObject)Instantiate(proxy.transform.GetChild(0).gameObject);
            copy.SetActive(false);
            copy.transform.parent = transform;
            pool.Add(copy);
        }
    }

    // The proxy of an effect already loading or loaded; null for any other.
    public PrefabProxy GetInstanceProxy(string partialPath)
    {
        PrefabProxy proxy;
        return instanceProxies.TryGetValue(partialPath, out proxy) ? proxy : null;
    }

    public void DestroyInstanceProxies()
    {
        foreach (PrefabProxy proxy in instanceProxies.Values)
            Destroy(proxy.gameObject);
        instanceProxies.Clear();
    }

    public void DestroyPooledEffects()
    {
        foreach (List<GameObject> pool in pools.Values)
            foreach (GameObject copy in pool)
                Destroy(copy);
        pools.Clear();
    }
}
