using System.Collections;
using UnityEngine;

/// <summary>
/// A subscreen that the navigation stack shows: its scene is loaded over the current one unless the
/// subscreen is already there.
/// </summary>
public class MySubscreen<T> : Subscreen<T> where T : MonoBehaviour
{
    public class BaseNavEntry : NavStack.Handler
    {
        public SceneRegistry.Scene myScene { get; set; }

        public override void Show(NavStack.Situation situation)
        {
            if (Instance == null)
                Application.LoadLevelAdditive(myScene.ToString());
        }
    }

    // Loads the scene, then waits a frame for its objects to start.
    public static IEnumerator Load(SceneRegistry.Scene scene)
    {
        new BaseNavEntry { myScene = scene }.Show(NavStack.Situation.Push);
        yield return null;
    }
}
