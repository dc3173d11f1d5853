/*
 * Moves this object each frame toward a target plus a fixed offset cameraDistance back along the
 * camera's forward axis. It eases by moveTightness, or snaps when moveTightness is zero, and can
 * optionally turn to face the target. It runs while a forceTarget is set, or while the game is
 * Playing and stopFollow is false. When a player entity exists, it always wins over forceTarget.
 */
using UnityEngine;

public class TargetFollower : MonoBehaviour
{
	public float moveTightness = 3.0f;
	public float rotationTightness = 0.0f;
	public float cameraDistance = 20.0f;
	public Transform target = null;
	
	public bool shouldRotate = false;
	public bool stopFollow = false;
	
	public Transform forceTarget = null;
	
	private Transform _transform;
	private Vector3 _offset = Vector3.zero;
	
	void Awake()
	{
		_transform = this.transform;
		if (camera)
		{
			_offset = -cameraDistance * camera.transform.forward;	
		}
	}
	
	void Update()
	{
		// && binds tighter than ||, so a set forceTarget bypasses both the status check and the
		// stopFollow check.
		if(forceTarget != null || Singleton<GameManager>.Instance.CurrentGameStatus == GameManager.GameStatus.Playing && !stopFollow)
		{
			IntentEntity player = EntityManager.Instance.GetPlayerEntity();
			if(player != null )
			{
				target = player.transform;
			}
			else 
			{
				target = forceTarget;
			}
			
			if (target != null && target.gameObject.active)
			{			
				
				if (moveTightness > 0.0f)
				{
					_transform.position = Vector3.Lerp(_transform.position, target.position + _offset, moveTightness * Time.deltaTime);
				}
				else
				{
					_transform.position = target.position + _offset;
				}
				
				if (shouldRotate) {
					
					if (rotationTightness > 0.0f)
					{
						Quaternion lookAt = Quaternion.LookRotation(target.position - _transform.position);
						_transform.rotation = Quaternion.Lerp(_transform.rotation, lookAt, rotationTightness * Time.deltaTime);
					}
					else 
						_transform.LookAt(target.position);
				}
			}
		}
	}
}
