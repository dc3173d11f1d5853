/*
 * Spins the object about local Y at spinRate degrees per second from its starting yaw, zeroing X
 * and Z rotation.
 */
using UnityEngine;

public class SimpleRotator : MonoBehaviour {
	public float spinRate = 30f;

	private float angle;

	void Start()
	{
		angle = transform.localRotation.eulerAngles.y;
	}

	void Update()
	{
		// Update running angle
		angle += spinRate * Time.deltaTime;
		if (angle >= 360f)
		{
			angle -= 360f;
		}

		// Rotate to current angle
		transform.localRotation = Quaternion.Euler(0f, angle, 0f);
	}
}
