using UnityEngine;

/// <summary>
/// A hero's rarity stars; a hero picker cell holds one.
/// </summary>
public class RarityIcons : MonoBehaviour
{
}
