/*
 * Popup controller with optional open and close sounds. At Start it creates instances of the
 * configured sound groups under the popup's transform and plays the summon sound by name, and
 * Close plays the dismiss sound before the base close runs.
 */
using UnityEngine;

/// <summary>
/// This is a notificationion popup, dead simple, no frills.
/// </summary>
public class MyStandardPopup : StandardPopupController
{
	[Tooltip("If set, this sound will play when the popup opens.")]
	public DynamicSoundGroupCreator summonSound;

	[Tooltip("If set, this sound will play when the popup closes.")]
	public DynamicSoundGroupCreator dismissSound;

	// Schema
	public class Model : StandardPopupDataModel
	{
		// no frills
		public Model()
			: base()
		{ }
	}

	public override void Start()
	{
		base.Start();

		if (summonSound != null)
		{
			// The summon sound plays only when creating its instance succeeded and an AudioManager
			// instance exists.
			DynamicSoundGroupCreator cloned = AudioManager.CreateInstance(summonSound, this.transform);

			if (cloned != null && AudioManager.Instance != null)
				AudioManager.Instance.PlaySoundPositional(summonSound.name);
		}

		if (dismissSound != null)
			AudioManager.CreateInstance(dismissSound, this.transform);
	}

	public override void Close()
	{
		if (dismissSound != null)
			AudioManager.Instance.PlaySoundPositional(dismissSound.name);

		base.Close();
	}
}
