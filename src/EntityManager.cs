using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The mission's entities.
/// </summary>
public class EntityManager : Singleton<EntityManager>
{
    // Objects made ahead for the mission's destructibles and interactives, until one is created.
    private readonly Stack<GameObject> destructibleScriptObjects = new Stack<GameObject>();
    private readonly Stack<GameObject> interactiveScriptObjects = new Stack<GameObject>();

    public void PrecacheDestructibleScriptObjects(int count)
    {
        Precache(destructibleScriptObjects, "Destructible", count);
    }

    public void PrecacheInteractiveScriptObjects(int count)
    {
        Precache(interactiveScriptObjects, "Interactive", count);
    }

    private void Precache(Stack<GameObject> cache, string kind, int count)
    {
        while (cache.Count < count)
        {
            var go = new GameObject(kind);
            go.SetActive(false);
            go.transform.parent = transform;
            cache.Push(go);
        }
    }
}
