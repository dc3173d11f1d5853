using System.Collections;
using UnityEngine;

/// <summary>
/// Shows a prefab loaded by path from the AssetBundleManager: the loaded prefab's copy stands under the
/// proxy's object, in place of the copy of the prefab asked for before.
/// </summary>
public class PrefabProxy : BaseProxy<GameObject>
{
    private GameObject instance;

    public AllowAsync AsyncLoadingMode
    {
        get { return allowAsync; }
        set { allowAsync = value; }
    }

    // Ends once the asset last asked for is in place.
    public IEnumerator WaitForLoad()
    {
        while (!loadCompleted)
            yield return null;
    }

    protected override void ClearAsset()
    {
        if (instance != null)
            Destroy(instance);
        instance = null;
    }

    protected override void ProcessAsset(GameObject asset, bool wasImmediate)
    {
        ClearAsset();
        instance = (GameObject)Instantiate(asset);
        instance.transform.parent = transform;
        instance.transform.localPosition = Vector3.zero;
        instance.SetActive(true);
    }
}
