/*
 * Positions an indicator in LateUpdate, after Update calls, relative to origin and target, and
 * does nothing while either is null. OnGround places it distanceFromOrigin from origin toward the
 * target, using a fixed 0.5 height in that direction, and yaws it to face the target. AboveTarget
 * hovers it 4 units over the target, pointed down and spun toward the main camera.
 */
using UnityEngine;

public class TargetIndicator : MonoBehaviour {
	public enum FollowMode {
		OnGround		= 0,
		AboveTarget		= 1
	};
	public Transform origin;
	public Transform target;
	public float distanceFromOrigin;
	public FollowMode followMode;

	void LateUpdate() {
		if(origin == null || target == null) 
			return;
		if(followMode == FollowMode.OnGround)
			OrientFromGround();
		else if(followMode == FollowMode.AboveTarget)
			OrientFromAbove();
	}

	void OrientFromGround() {
		var toTarget = target.position - origin.position;
		toTarget.y = 0.5f;
		transform.position = origin.position + toTarget.normalized * distanceFromOrigin;

		toTarget.y = 0;
		if (toTarget != Vector3.zero) {
			transform.rotation = Quaternion.LookRotation(toTarget);
		}
	}

	void OrientFromAbove() {
		transform.position = target.position + Vector3.up * 4.0f;
		transform.LookAt(target.position);
		var toCamera = Camera.main.transform.position - transform.position;
		var angle = Mathf.Atan2(toCamera.z, toCamera.x);
		transform.Rotate(Vector3.forward, angle * Mathf.Rad2Deg - 90);
	}
}
