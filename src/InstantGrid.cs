/// <summary>
/// A grid that lays out its children as soon as it is asked to.
/// </summary>
public class InstantGrid : UIGrid
{
}
