/// <summary>
/// What the player tries to pay for. A purchase that can't be made is told with the string keyed
/// "cannot_" and the event's name in snake case.
/// </summary>
public enum PurchaseEvent
{
    UserChoseStepUpGachaOffer,
}
