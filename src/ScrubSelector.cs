using UnityEngine;

/// <summary>
/// Controls a ScrubMover and sends out messages as you you pass the centerpoint of a given segment
/// </summary>
public class ScrubSelector : ScrubMover
{
	/// <summary>
	/// Where to send messages to when crossing the centerpoint between given segments
	/// Can be null if you don't need the messages
	/// </summary>
	public GameObject target;
	/// <summary>
	/// The name of the function to call with the result (the first item's offset is zero)
	/// </summary>
	public string functionName;
	/// <summary>
	/// The last offset that was sent, set to an impossible value to start so the first call is guaranteed to be sent
	/// </summary>
	[HideInInspector]
	public int lastSent = int.MinValue;

	protected override void SetValue (float value)
	{
		base.SetValue (value);
		// Prevents division by zero.
		if (pageAt == 0f) return;
		// Figure
		int offset = Mathf.RoundToInt((value - minValue) / pageAt);
		if (offset < 0) offset = 0;
		if (offset >= targets.Length) offset = targets.Length - 1;
		// Skip redundant calls
		if (offset == lastSent) return;
		lastSent = offset;
		if (target != null && !string.IsNullOrEmpty(functionName))
		{
			target.SendMessage(functionName, offset, SendMessageOptions.DontRequireReceiver);
		}
	}
}
