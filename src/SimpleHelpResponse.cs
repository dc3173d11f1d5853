using UnityEngine;

public class SimpleHelpResponse : MonoBehaviour {
	public string localizationKey;
	
	void OnHelpButton() {
		if(string.IsNullOrEmpty(localizationKey)) {return;}
		// TryGet always writes its output, so this overwrites helpText even when no translation is
		// found.
		TranslateScene.Instance.TryGet(localizationKey, out SceneHelpButton.helpText);
	}
}
