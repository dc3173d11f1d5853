/*
 * Maps scenes to navigation entries for hamburger-menu subscreens, recognizes such entries, and
 * tears down their live instances. Each entry's Show records its scene in the shared
 * lastUsedSubscreen field and switches the home hamburger tab before the base show runs.
 */
using UnityEngine;

// T is the controller that is exlusive to this subscreen
public static class HamburgerSubscreen
{
    /// <summary>
    /// Starts as the quests scene and is overwritten each time a subscreen entry is shown.
    /// </summary>
    public static SceneRegistry.Scene lastUsedSubscreen = SceneRegistry.Scene.QuestsScene;

    // returns a HamburgerSubscreen NavEntry, which understands how to get to its scene
    public static NavStack.Handler Alloc(SceneRegistry.Scene scene)
    {
        switch (scene)
        {
            case SceneRegistry.Scene.ProfileManageScene: return new HamburgerSubscreen<ProfileManageController>.NavEntry { myScene = scene };
            case SceneRegistry.Scene.QuestsScene: return new HamburgerSubscreen<QuestsController>.NavEntry { myScene = scene };
            case SceneRegistry.Scene.SettingsScene: return new HamburgerSubscreen<SettingsController>.NavEntry { myScene = scene };
            case SceneRegistry.Scene.HelpScene: return new HamburgerSubscreen<HelpController>.NavEntry { myScene = scene };
            case SceneRegistry.Scene.ForumsScene: return new HamburgerSubscreen<ForumsController>.NavEntry { myScene = scene };
            default: return null;
        }
    }

    /// <summary>
    /// Compares exact runtime types, so subclasses of these entries are not recognized, and a null
    /// handler throws on GetType.
    /// </summary>
    public static bool IsAHamburgerSubscreen(NavStack.Handler handler)
    {
        if (handler.GetType() == typeof(HamburgerSubscreen<ProfileManageController>.NavEntry)) return true;
        if (handler.GetType() == typeof(HamburgerSubscreen<QuestsController>.NavEntry)) return true;
        if (handler.GetType() == typeof(HamburgerSubscreen<SettingsController>.NavEntry)) return true;
        if (handler.GetType() == typeof(HamburgerSubscreen<HelpController>.NavEntry)) return true;
        if (handler.GetType() == typeof(HamburgerSubscreen<ForumsController>.NavEntry)) return true;
        return false;
    }

    /// <summary>
    /// Each of the five controller subscreens is destroyed only if an instance exists; Unity
    /// destroys objects at the end of the frame.
    /// </summary>
    public static void DestroyAll()
    {
        if (Subscreen<ProfileManageController>.Instance != null) GameObject.Destroy(Subscreen<ProfileManageController>.Instance.gameObject);
        if (Subscreen<QuestsController>.Instance != null) GameObject.Destroy(Subscreen<QuestsController>.Instance.gameObject);
        if (Subscreen<SettingsController>.Instance != null) GameObject.Destroy(Subscreen<SettingsController>.Instance.gameObject);
        if (Subscreen<HelpController>.Instance != null) GameObject.Destroy(Subscreen<HelpController>.Instance.gameObject);
        if (Subscreen<ForumsController>.Instance != null) GameObject.Destroy(Subscreen<ForumsController>.Instance.gameObject);
    }
}

public class HamburgerSubscreen<T> : MySubscreen<T> where T : MonoBehaviour
{
    public class NavEntry : BaseNavEntry
    {
        /// <summary>
        /// The scene is recorded and the tab switched before the base show runs.
        /// </summary>
        public override void Show(NavStack.Situation situation)
        {
            HamburgerSubscreen.lastUsedSubscreen = myScene;
            HomeController.ShowHamburgerTab(myScene);
            base.Show(situation);
        }
    }
}
