using UnityEngine;

/// <summary>
/// A condition a cutscene waits for: the cutscene may play once canTrigger holds.
/// </summary>
public abstract class CinemaRequirement : MonoBehaviour
{
    public abstract bool canTrigger { get; }
}
