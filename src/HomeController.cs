using UnityEngine;

/// <summary>
/// The home screen, with the side menu's tabs.
/// </summary>
public class HomeController : MonoBehaviour
{
    // The side menu's tab shown as chosen.
    public static SceneRegistry.Scene hamburgerTab;

    public static void ShowHamburgerTab(SceneRegistry.Scene scene)
    {
        hamburgerTab = scene;
    }
}
