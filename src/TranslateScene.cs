using UnityEngine;

public class TranslateScene : PerSceneSingleton<TranslateScene> {
	public string key;
	[HideInInspector]
	public string subkey;

	/// <summary>
	/// Keys are lowercased with underscores removed, then looked up with the scene prefix first and
	/// bare second; on failure value is null, as the manager's lookup writes it.
	/// </summary>
	public bool TryGet(string key, out string value) {
		value = key;
		string normalizedKey = key.ToLower().Replace("_",string.Empty);
		string baseKey = this.key;
		if(!string.IsNullOrEmpty(this.subkey)) {
			if(!string.IsNullOrEmpty(this.key)) {
				// The scene key and subkey are joined when both are set; otherwise whichever one
				// is set is used alone.
				baseKey += this.subkey;
			} else {
				baseKey = this.subkey;
			}
		}
		TranslateManager manager = TranslateManager.Instance;
		if(!string.IsNullOrEmpty (baseKey) && manager.TryGet(baseKey.ToLower().Replace("_",string.Empty) + normalizedKey, out value)) {
			return true;
		}
		if(manager.TryGet (normalizedKey, out value)) {
			return true;
		}
		return false;
	}
	
	public string Get(string key, string defaultText = null) {
		string ret;
		if(!TryGet(key, out ret)) {
			ret = defaultText != null ? defaultText : key;
		}
		return ret;
	}

	public string Format(string formatKey, params object[] args) {
		return TranslateManager.FormatString(formatKey, args);
	}

	public string GetFirstSentence(string key) {
		string text = Get(key);
		string eosp = Get("end_of_sentence_punctuation");

		// Get returns the key itself when it is missing, which is how an absent translation is
		// detected here.
		if(eosp == "end_of_sentence_punctuation") {
			Log.Warning("Using English defaults for sentence punctuation characters");
			eosp = ".?!";
		}

		int firstEndPunctuation = text.IndexOfAny(eosp.ToCharArray());

		if(firstEndPunctuation < 0) {
			Log.Warning("Can't substring sentence: no delimiters found");
			return text;
		}

		// The result keeps the punctuation mark, so for "Hi. There" it returns "Hi.".
		return text.Substring(0,firstEndPunctuation+1);

	}
	
	private void OnWarmTransitionIn() {
		//update any localized text again because they got translated before we finished loading this.
		UIRoot.Broadcast("OnLocalize", this);
	}
}
