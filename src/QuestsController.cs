/// <summary>
/// The side menu's screen of the quests.
/// </summary>
public class QuestsController : HamburgerSubscreen<QuestsController>
{
}
