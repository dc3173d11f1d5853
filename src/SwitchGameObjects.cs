using UnityEngine;

/// <summary>
/// Switches between a set of objects; a reward's page holds one for how its reveal starts.
/// </summary>
public class SwitchGameObjects : MonoBehaviour
{
}
