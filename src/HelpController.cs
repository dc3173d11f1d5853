/// <summary>
/// The side menu's screen of the help.
/// </summary>
public class HelpController : HamburgerSubscreen<HelpController>
{
}
