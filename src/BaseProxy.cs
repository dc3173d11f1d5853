using System.Collections;
using UnityEngine;

/// <summary>
/// A component that shows an asset loaded by path from the AssetBundleManager.
/// </summary>
public abstract class BaseProxy : MonoBehaviour
{
    public enum AllowAsync
    {
        Never,
        Always,
    }

    // Always: the asset is loaded over the next frame and handed on as not immediate.
    public AllowAsync allowAsync = AllowAsync.Never;
}

public abstract class BaseProxy<T> : BaseProxy where T : Object
{
    protected AssetId assetPath;
    protected bool loadCompleted;

    // An empty path clears the asset back to what the component showed first: a completed load of nothing.
    public void ChangeAsset(AssetId path)
    {
        assetPath = path;
        loadCompleted = string.IsNullOrEmpty(path.path);
        if (string.IsNullOrEmpty(path.path))
            ClearAsset();
        else if (allowAsync == AllowAsync.Always && gameObject.activeInHierarchy)
            StartCoroutine(Load(path));
        else
            Loaded(path, true);
    }

    private IEnumerator Load(AssetId path)
    {
        yield return AssetBundleManager.Instance.PreloadBundle(path);
        // A later ChangeAsset has asked for another asset.
        if (path == assetPath)
            Loaded(path, false);
    }

    private void Loaded(AssetId path, bool wasImmediate)
    {
        loadCompleted = true;
        ProcessAsset(AssetBundleManager.Instance.LoadAsset<T>(path), wasImmediate);
    }

    protected abstract void ClearAsset();

    protected abstract void ProcessAsset(T asset, bool wasImmediate);
}
