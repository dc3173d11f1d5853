using UnityEngine;

/// <summary>
/// Make the widget always face the target, with a rotation offset.
/// </summary>

[AddComponentMenu("NGUI/Examples/Look At Target With Offset")]
public class LookAtTargetWithOffset : LookAtTarget
{
	/// <summary>
	/// Whether the widget will be instantly facing the target.
	/// </summary>
	
	public bool jump = false;
	
	/// <summary>
	/// Specified rotation offset.
	/// </summary>
	public UnityEngine.Vector3 eulerRotationOffset;

	void LateUpdate ()
	{
		if (target != null)
		{
			var dir = target.position - mTrans.position;
			float mag = dir.magnitude;

			// Below this distance LookRotation has no usable direction, so rotation is left as it
			// is.
			if (mag > 0.001f)
			{
				var rot = UnityEngine.Quaternion.LookRotation(dir);
				rot = rot * UnityEngine.Quaternion.Euler(eulerRotationOffset);
				// Without jump, the turn moves speed*deltaTime of the way each frame. For example,
				// speed 8 at 60 fps gives about 0.13.
				mTrans.rotation = UnityEngine.Quaternion.Slerp(mTrans.rotation, rot, jump ? 1f : UnityEngine.Mathf.Clamp01(speed * UnityEngine.Time.deltaTime));
				// jump works as a one-shot snap. It is cleared after the first frame that actually
				// rotates.
				jump = false;
			}
		}
	}
}
