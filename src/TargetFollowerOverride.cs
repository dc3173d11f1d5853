/*
 * Temporarily takes the camera over from TargetFollower to frame a transform at a given distance.
 * FocusEntity waits frame by frame until the target is within 25 units of the player and the
 * follower is not already stopped. It then sets stopFollow, eases this object toward the target's
 * offset point until within 0.1 units, and finally releases the follower. On mission end it
 * focuses a new transform copied from the player, turning that copy toward the camera as it moves.
 */
using System.Collections;
using UnityEngine;

public class TargetFollowerOverride : MonoBehaviour
{
	public Transform target;
	public TargetFollower targetFollower;
	public float moveTightness = 3.0f;
	public bool rotateToCamera = true;

	public float endOfMissionDistance = 7.0f;
	public float bossDistance = 7.0f;

	Transform _transform;
	Vector3 _offset = Vector3.zero;

	void Start()
	{
		Singleton<SessionManager>.Instance.gameResponseProcessor.MissionEnded += HandleMissionEnd;
		EntityManager.Instance.EntityCreated += HandleEntityCreated;
	}

	void Awake()
	{
		_transform = transform;
		if (targetFollower == null)
		{
			targetFollower = gameObject.GetComponent<TargetFollower>();
		}
	}

	IEnumerator FocusEntity(Transform target, float distance, bool rotateEntity)
	{
		var playerEntity = EntityManager.Instance.GetPlayerEntity();
		// The player transform is captured once. If the player is missing, the coroutine ends
		// without ever stopping the follower.
		var player = playerEntity != null ? playerEntity.transform : null;
		while (true)
		{
			if (player == null)
				yield break;

			if (target == null)
				yield break;

			// check if entity is close to player entity
			if (Vector3.Distance(player.position, target.position) <= 25f
				&& !targetFollower.stopFollow)
			{
				break;
			}
			else
			{
				Debug.Log("Entity is too far from player or already in another camera effect");
				yield return null;
			}
		}

		targetFollower.stopFollow = true; // stop follower so it won't fight with camera override
		// The offset is recomputed from the camera's current forward for each focus. For example,
		// distance 7 places the goal 7 units back along that axis from the target.
		_offset = -distance * camera.transform.forward;

		const float epsilon = 0.1f;

		while (Vector3.Distance(_transform.position, target.position + _offset) > epsilon)
		{
			if (rotateEntity)
			{
				// The look point keeps the target's own height, so the target turns only about its
				// vertical axis to face the camera.
				var newLookAt = new Vector3(_transform.position.x, target.position.y, _transform.position.z);
				target.LookAt(newLookAt);

				rotateToCamera = false;
			}

			_transform.position = Vector3.Lerp(_transform.position, target.position + _offset, moveTightness * Time.deltaTime);
			yield return null;
		}

		// make sure exact position
		yield return null;

		targetFollower.stopFollow = false;  // release the follower
	}

	void HandleMissionEnd(bool didWin)
	{
		if (targetFollower != null)
		{
			var player = EntityManager.Instance.GetPlayerEntity();
			if (player != null)
			{
				// A copy is focused rather than the player, so rotating it toward the camera
				// leaves the player untouched. A null target makes FocusEntity end at once.
				target = new GameObject().transform;
				target.position = player.transform.position;
				target.rotation = player.transform.rotation;
			}
			else
			{
				target = null;
			}
			StartCoroutine(FocusEntity(target, endOfMissionDistance, true));
		}
	}

	void HandleEntityCreated(short entityId, IntentEntity intentEntity)
	{
		if (intentEntity.type == IntentEntity.Type.BossEnemy)
		{
			// the boss is not focused, since it stays until the match is over in SideScrollers
		}
		else if (intentEntity.type == IntentEntity.Type.LocalPlayer)
		{
			if (intentEntity != null)
			{
				Log.Debug("player entity is {0}", intentEntity.name);
			}
			else
			{
				Log.Error("{0} '{1}' didn't find the player entity", GetType().Name, name);
			}
		}
	}

	private void HandleSkillActivated(IntentEntity sender, TaltaDor.DataModel.Skill skill)
	{
		if (targetFollower != null && skill.DefaultCharacterId != null)
		{
			var player = EntityManager.Instance.GetPlayerEntity();
			if (player != null)
			{
				target = player.transform;
			}
			else
			{
				target = null;
			}
			StartCoroutine(FocusEntity(target, endOfMissionDistance, false));
		}
	}

	private void OnDestroy()
	{
		Singleton<SessionManager>.Instance.gameResponseProcessor.MissionEnded -= HandleMissionEnd;
		EntityManager.Instance.EntityCreated -= HandleEntityCreated;
	}
}
