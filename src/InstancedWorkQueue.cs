/// <summary>
/// Subclasses WorkQueue without adding or overriding any members.
/// </summary>
public class InstancedWorkQueue : WorkQueue
{
}
