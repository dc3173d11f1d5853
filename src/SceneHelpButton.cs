using UnityEngine;

public class SceneHelpButton : MonoBehaviour {
	public static string helpText; 
	
	public UILabel content;
	
	void Start() {
		content.gameObject.SetActive (false);
	}

	void OnClick() {
		// Cleared first so text left over from an earlier click is not shown again.
		helpText = null;
		// Any SimpleHelpResponse in the scene may write helpText during this broadcast; the last one
		// to write wins.
		HierarchyExtensions.BroadcastToAll ("OnHelpButton", null);
		if (string.IsNullOrEmpty (helpText)) {
				helpText = "No help is available at this time.";
		}
		content.text = helpText;
		content.gameObject.SetActive (true);
	}
}
