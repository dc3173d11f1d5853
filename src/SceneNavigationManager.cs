/// <summary>
/// Goes to a screen of the game, over the scene stack.
/// </summary>
public class SceneNavigationManager : Singleton<SceneNavigationManager>
{
    public void GoTo(SceneRegistry.Scene scene)
    {
        SceneHelper.PushToScene(scene);
    }
}
