using UnityEngine;

/// <summary>
/// Shows a hero's XP items; a hero picker cell holds one.
/// </summary>
public class CharacterXpItemDisplay : MonoBehaviour
{
}
