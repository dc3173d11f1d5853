using UnityEngine;

/// <summary>
/// A screen loaded over the current one, of which one lives at a time: Instance is the latest to
/// awake, or null when there is none.
/// </summary>
public class Subscreen<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get { return instance; }
    }

    public virtual void Awake()
    {
        instance = this as T;
    }
}
