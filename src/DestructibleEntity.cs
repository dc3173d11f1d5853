/// <summary>
/// A destructible of the mission, such as a crate or an objective to defend.
/// </summary>
public class DestructibleEntity : IntentEntity
{
}
