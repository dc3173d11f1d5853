/// <summary>
/// An interactive of the mission; a pickup is taken at a touch, with no time spent interacting.
/// </summary>
public class InteractiveEntity : IntentEntity
{
    public bool isPickup;
}
