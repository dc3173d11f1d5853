using UnityEngine;

/// <summary>
/// Marks an object so that code can find it by key; a hero picker cell holds one.
/// </summary>
public class ReferenceKey : MonoBehaviour
{
}
