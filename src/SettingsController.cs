/// <summary>
/// The side menu's screen of the settings.
/// </summary>
public class SettingsController : HamburgerSubscreen<SettingsController>
{
}
