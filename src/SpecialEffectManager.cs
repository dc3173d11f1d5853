using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The effects' prefabs, named by their path under the effects' bundle folder: each is loaded once by an
/// instance proxy, then copied into its pool. An effect's sound groups are the DynamicSoundGroupCreators
/// in its prefab.
/// </summary>
public class SpecialEffectManager : Singleton<SpecialEffectManager>
{
    private PrefabPool pool;

    private PrefabPool Pool
    {
        get { return pool ?? (pool = new PrefabPool(transform)); }
    }

    // The sound groups of the effects loaded so far.
    public IEnumerable<string> soundGroupIds
    {
        get
        {
            return Pool.proxies.SelectMany(proxy => proxy.GetComponentsInChildren<DynamicSoundGroupCreator>())
                .Select(group => group.name).Distinct();
        }
    }

    // Starts loading the effect and pooling count copies of it; null for an effect already loading or loaded.
    public PrefabProxy LoadEffectAssetWithPartialPath(string partialPath, int count)
    {
        if (string.IsNullOrEmpty(partialPath) || Pool.GetProxy(partialPath) != null)
            return null;
        PrefabProxy proxy = Pool.Load(partialPath, "Assets/Asset Bundles/Effects/" + partialPath + ".prefab");
        StartCoroutine(Pool.Fill(partialPath, count));
        return proxy;
    }

    // The proxy of an effect already loading or loaded; null for any other.
    public PrefabProxy GetInstanceProxy(string partialPath)
    {
        return Pool.GetProxy(partialPath);
    }

    public void DestroyInstanceProxies()
    {
        Pool.DestroyProxies();
    }

    public void DestroyPooledEffects()
    {
        Pool.DestroyCopies();
    }
}
