/*
 * Pushes the configured scene when this object receives OnClick.
 */
using UnityEngine;

public class GotoSceneButtonController : MonoBehaviour {
	public SceneRegistry.Scene scene;

	private void OnClick() {
		SceneHelper.PushToScene(scene);
	}
}
