using UnityEngine;

/// <summary>
/// A component of which the scene holds one: Instance finds it, or creates it on first use.
/// </summary>
public class PerSceneSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (FindInstance() == null)
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            return instance;
        }
    }

    // Null when the scene has none.
    public static T FindInstance()
    {
        if (instance == null)
            instance = FindObjectOfType<T>();
        return instance;
    }

    public bool isEnabled
    {
        get { return enabled && gameObject.activeInHierarchy; }
    }
}
