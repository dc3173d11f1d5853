using System.Collections;
using UnityEngine;

/// <summary>
/// The entities' models, loaded ahead of a mission and kept as inactive copies until an entity takes one.
/// A model is named by its asset, as CharacterSkin.ModelAsset names it.
/// </summary>
public class EntityPoolManager : Singleton<EntityPoolManager>
{
    public static bool usePooling = true;

    private PrefabPool pool;

    private PrefabPool Pool
    {
        get { return pool ?? (pool = new PrefabPool(transform)); }
    }

    // Loads the model, then adds copies to its pool until it holds count; a model that doesn't load adds none.
    public IEnumerator CreateEntityModelInPool(string model, int count)
    {
        Pool.Load(model, string.IsNullOrEmpty(model) ? null : string.Format("Assets/Asset Bundles/{0}_in_game_model.prefab", model));
        yield return StartCoroutine(Pool.Fill(model, count));
    }

    public int numPooledAssets(string model)
    {
        return Pool.Count(model);
    }

    // Takes a copy of the model out of its pool; null when none is left.
    public GameObject TakeModel(string model)
    {
        return Pool.Take(model);
    }

    public void DestroyInstanceProxies()
    {
        Pool.DestroyProxies();
    }

    public void DestroyPooledModelObjects()
    {
        Pool.DestroyCopies();
    }
}
