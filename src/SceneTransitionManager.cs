/// <summary>
/// Transitions between the game's scenes.
/// </summary>
public static class SceneTransitionManager
{
    // Forgets the scenes visited, so none can be gone back to.
    public static void ClearHistory()
    {
        SceneHelper.stack.Clear();
    }
}
