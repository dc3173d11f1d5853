using UnityEngine;


/// <summary>
/// Attaching this script to an object will make it face the specified target at all times.
/// </summary>

[ExecuteInEditMode]
public class UIFaceTargets : MonoBehaviour
{
	public Transform target;
	public Axis axis;
	Transform mTrans;
	
	public enum Axis
	{
		forward,
		up
	}
	
	void Awake () { mTrans = transform; }
	
	void LateUpdate ()
	{
		if (target == null) return;
		
		// The target is taken into the parent's space because the rotation set below is local;
		// this needs a parent.
		Vector3 relativePos = mTrans.parent.InverseTransformPoint( target.position );
		switch (axis)
		{
			case Axis.forward : {
				// Atan2(y, x) is the angle from the local x axis, so a target straight above gives
				// 90 degrees about z.
				float angle = Mathf.Atan2(relativePos.y, relativePos.x) * Mathf.Rad2Deg;
				mTrans.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);
				break;
			}
			case Axis.up : {
				float angle = Mathf.Atan2(relativePos.x, relativePos.z) * Mathf.Rad2Deg;
				mTrans.localRotation = Quaternion.AngleAxis(angle, Vector3.up);
				break;
			}
		}
		
	}
}
