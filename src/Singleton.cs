using UnityEngine;

/// <summary>
/// A component of which one lives for the whole run: Instance finds it, or creates it on first use.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get { return Instantiate(); }
    }

    // Null when there is none yet.
    public static T FindInstance()
    {
        if (instance == null)
            instance = FindObjectOfType<T>();
        return instance;
    }

    // Makes sure one exists, and returns it.
    public static T Instantiate()
    {
        if (FindInstance() == null)
        {
            var go = new GameObject(typeof(T).Name);
            DontDestroyOnLoad(go);
            instance = go.AddComponent<T>();
        }
        return instance;
    }
}
