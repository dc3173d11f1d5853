/*
 * Locates services in a shared list of weak references held by the DependencyStore singleton. Add
 * registers a provider once, Remove drops every matching entry, and Find returns the most recently
 * added live provider assignable to T, pruning collected entries as it goes.
 */
using System;
using System.Collections.Generic;

public static class DependencyRegistry
{
    public static T Find<T>() where T : class
    {
        var providers = DependencyStore.Instance.providers;
        // The loop walks backwards so that RemoveAt keeps the indices still to be visited valid.
        for (var i = providers.Count - 1; i >= 0; i--)
        {
            var weakTarget = providers[i];
            if (!weakTarget.IsAlive)
            {
                providers.RemoveAt(i);
                continue;
            }

            var result = weakTarget.Target as T;
            if (result != null)
                return result;
        }
        return null;
    }

    public static void Add(object provider)
    {
        var providers = DependencyStore.Instance.providers;
        if (providers.FindIndex(it => it.Target == provider) != -1)
            return;

        providers.Add(new WeakReference(provider));
    }

    public static void Remove(object provider)
    {
        DependencyStore.Instance.providers.RemoveAll(it => it.Target == provider);
    }
}

class DependencyStore : Singleton<DependencyStore>
{
    public List<WeakReference> providers = new List<WeakReference>();
}
