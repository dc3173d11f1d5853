/// <summary>
/// The side menu's screen of the player's profile.
/// </summary>
public class ProfileManageController : HamburgerSubscreen<ProfileManageController>
{
}
