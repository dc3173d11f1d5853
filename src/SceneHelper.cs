using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's scene stack over the engine's level loading: pushing a scene loads it over those before it,
/// popping goes back to one of them.
/// </summary>
public static class SceneHelper
{
    private static readonly List<SceneRegistry.Scene> stack = new List<SceneRegistry.Scene>();

    public static void PushToScene(SceneRegistry.Scene scene)
    {
        stack.Add(scene);
        Application.LoadLevel(scene.ToString());
    }

    // Goes back to the latest visit of the scene, or starts the stack afresh with it.
    public static void PopToScene(SceneRegistry.Scene scene)
    {
        int index = stack.LastIndexOf(scene);
        if (index < 0)
            stack.Clear();
        else
            stack.RemoveRange(index, stack.Count - index);
        PushToScene(scene);
    }
}
