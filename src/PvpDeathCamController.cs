/*
 * Lets a tap choose what the follow camera tracks: the tapped entity if it is alive, otherwise the
 * entity closest to the tap point, assigned as TargetFollower.forceTarget.
 */
using UnityEngine;

public class PvpDeathCamController : MonoBehaviour
{
	private TargetFollower followCam;
	
	private void Start()
	{
		followCam = this.GetComponent<TargetFollower>();
		PerSceneSingleton<InputManager>.Instance.Tap += InputTapReceived;
	}
	
	private void InputTapReceived(Vector3 point, GameObject hitObject)
	{
		if(followCam == null)
			return;
	
		IntentEntity entity = EntityManager.Instance.GetIntentEntityFromGameObject(hitObject);
		if(entity == null || entity.isDead)
		{
			entity = EntityManager.Instance.GetClosestEntity(point);	
		}
		
		if(entity != null)
		{
			followCam.forceTarget = entity.transform;	
		}
	}
}
