using UnityEngine;

/// <summary>
/// Shows a hero's role (squad or side mission); a hero picker cell holds one.
/// </summary>
public class HeroRoleDisplay : MonoBehaviour
{
}
