using UnityEngine;

public class PvpDeathCamController : MonoBehaviour
{
	private TargetFollower followCam;
	
	private void Start()
	{
		followCam = this.GetComponent<TargetFollower>();
		PerSceneSingleton<InputManager>.Instance.Tap += new InputManager.TapDelegate(InputTapReceived);
	}
	
	private void InputTapReceived(Vector3 point, GameObject hitObject)
	{
		if(followCam == null)
			return;
	
		IntentEntity e = EntityManager.Instance.GetIntentEntityFromGameObject(hitObject);
		// A tap on empty ground, a non-entity or a dead entity falls back to the entity nearest
		// the tap point.
		if(e == null || e.isDead)
		{
			e = EntityManager.Instance.GetClosestEntity(point);	
		}
		
		if(e != null)
		{
			followCam.forceTarget = e.transform;	
		}
	}
}
