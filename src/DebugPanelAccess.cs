using UnityEngine;

public class DebugPanelAccess : MonoBehaviour {
	// default accelerometer update is normally 50 times / second
	// let's make it a little bit faster
	public float accelerometerUpdatesPerSecond = 60f;

	// Low pass kernel of 1.0s and shake detection threshold of 2g
	public float lowPassKernelWidthInSeconds = 1.0f;
	/// <summary>
	/// Only holds tuning values; the threshold is in multiples of g, per the comment above.
	/// </summary>
	public float shakeDetectionThreshold = 2.0f;
}
