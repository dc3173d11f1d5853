using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's scene stack over the engine's level loading: pushing a scene loads it over those before it,
/// popping goes back to one of them.
/// </summary>
public static class SceneHelper
{
    internal static readonly List<SceneRegistry.Scene> stack = new List<SceneRegistry.Scene>();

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

    // Pushes the scene, then runs the action once the scene has loaded.
    public static void PushToSceneAndDo(SceneRegistry.Scene scene, Action action)
    {
        PushToScene(scene);
        var go = new GameObject("PushToSceneAndDo");
        UnityEngine.Object.DontDestroyOnLoad(go);
        go.AddComponent<AfterLoad>().action = action;
    }

    private class AfterLoad : MonoBehaviour
    {
        public Action action;

        void Start()
        {
            action();
            Destroy(gameObject);
        }
    }
}
