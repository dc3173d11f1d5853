using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Prefabs loaded by name, each once by an instance proxy under the owner, and the inactive copies of each
/// kept beside them until they are taken.
/// </summary>
public class PrefabPool
{
    private readonly Transform owner;
    private readonly Dictionary<string, PrefabProxy> instanceProxies = new Dictionary<string, PrefabProxy>();
    private readonly Dictionary<string, List<GameObject>> copies = new Dictionary<string, List<GameObject>>();

    public PrefabPool(Transform owner)
    {
        this.owner = owner;
    }

    public IEnumerable<PrefabProxy> proxies
    {
        get { return instanceProxies.Values; }
    }

    // The proxy of a prefab already loading or loaded; null for any other.
    public PrefabProxy GetProxy(string name)
    {
        PrefabProxy proxy;
        return instanceProxies.TryGetValue(name, out proxy) ? proxy : null;
    }

    // Starts loading the prefab at the path under the name; a name already loading keeps its proxy.
    public PrefabProxy Load(string name, string path)
    {
        PrefabProxy proxy = GetProxy(name);
        if (proxy != null)
            return proxy;
        proxy = new GameObject(name).AddComponent<PrefabProxy>();
        proxy.transform.parent = owner;
        proxy.AsyncLoadingMode = BaseProxy.AllowAsync.Always;
        instanceProxies[name] = proxy;
        copies[name] = new List<GameObject>();
        proxy.ChangeAsset(path);
        return proxy;
    }

    // Waits for the prefab, then copies it until count copies are kept; a prefab that doesn't load gives none.
    public IEnumerator Fill(string name, int count)
    {
        PrefabProxy proxy = GetProxy(name);
        yield return proxy.WaitForLoad();
        while (proxy != null && proxy.transform.childCount > 0 && copies[name].Count < count)
        {
            var copy = (GameObject)Object.Instantiate(proxy.transform.GetChild(0).gameObject);
            copy.SetActive(false);
            copy.transform.parent = owner;
            copies[name].Add(copy);
        }
    }

    public int Count(string name)
    {
        List<GameObject> kept;
        return copies.TryGetValue(name, out kept) ? kept.Count : 0;
    }

    // Takes a copy out; null when none is left.
    public GameObject Take(string name)
    {
        if (Count(name) == 0)
            return null;
        List<GameObject> kept = copies[name];
        GameObject copy = kept[kept.Count - 1];
        kept.RemoveAt(kept.Count - 1);
        return copy;
    }

    public void DestroyProxies()
    {
        foreach (PrefabProxy proxy in instanceProxies.Values)
            Object.Destroy(proxy.gameObject);
        instanceProxies.Clear();
    }

    public void DestroyCopies()
    {
        foreach (List<GameObject> kept in copies.Values)
            foreach (GameObject copy in kept)
                Object.Destroy(copy);
        foreach (List<GameObject> kept in copies.Values)
            kept.Clear();
    }
}
