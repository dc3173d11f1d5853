/// <summary>
/// The side menu's screen of the forums.
/// </summary>
public class ForumsController : HamburgerSubscreen<ForumsController>
{
}
