using UnityEngine;

public class SceneHelpButton : MonoBehaviour {
	public static string value; 
	
	public UILabel content;
	
	void Start() {
		content.gameObject.SetActive (false);
	}

	void OnClick() {
		// Cleared first so text left over from an earlier click is not shown again.
		value = null;
		// Any SimpleHelpResponse in the scene may write value during this broadcast; the last one
		// to write wins.
		HierarchyExtensions.BroadcastToAll ("OnHelpButton", null);
		if (string.IsNullOrEmpty (value)) {
				value = "No help is available at this time.";
		}
		content.text = value;
		content.gameObject.SetActive (true);
	}
}
