/// <summary>
/// The number a badge shows, counted from the player's state each time it is read.
/// </summary>
public abstract class CountBasedBadge
{
    public abstract int BadgeCount { get; }
}
