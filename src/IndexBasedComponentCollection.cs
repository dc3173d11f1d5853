using UnityEngine;

/// <summary>
/// The components of one type on an object's children, addressed by the child's index.
/// </summary>
public class IndexBasedComponentCollection<T> : MonoBehaviour where T : Component
{
    public T this[int index]
    {
        get { return transform.GetChild(index).GetComponent<T>(); }
    }
}
