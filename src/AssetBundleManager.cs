using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out the assets of the game's bundles by path. The bundles' contents are not shipped with
/// the code: each asset is a blank placeholder of the asked type, named after its path, made on the
/// first load and kept.
/// </summary>
public class AssetBundleManager : Singleton<AssetBundleManager>
{
    public enum BundleExistsState
    {
        Missing,
        Available,
        Loaded,
    }

    private readonly Dictionary<AssetId, Object> loaded = new Dictionary<AssetId, Object>();

    // A path that names nothing is missing; a bundle is loaded once it has been preloaded or an
    // asset taken from it.
    public BundleExistsState StateForBundle(AssetId path)
    {
        if (string.IsNullOrEmpty(path.path))
            return BundleExistsState.Missing;
        return loaded.ContainsKey(path) ? BundleExistsState.Loaded : BundleExistsState.Available;
    }

    // Loads the bundle over a frame; callers wait on it.
    public IEnumerator PreloadBundle(AssetId path)
    {
        yield return null;
        if (!loaded.ContainsKey(path))
            loaded[path] = null;
    }

    public T LoadAsset<T>(AssetId path) where T : Object
    {
        Object asset;
        if (!loaded.TryGetValue(path, out asset) || !(asset is T))
        {
            GameObject placeholder = new GameObject(path.path);
            placeholder.SetActive(false);
            DontDestroyOnLoad(placeholder);
            asset = typeof(T) == typeof(GameObject) ? (Object)placeholder : placeholder.AddComponent(typeof(T));
            loaded[path] = asset;
        }
        return (T)asset;
    }
}
