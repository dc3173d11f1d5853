/*
 * Registers with LoadingPopupManager on Awake; if registration is refused, destroys its game
 * object.
 */
using UnityEngine;

public class LoadingPopupController : Subscreen<LoadingPopupController>
{
	public override void Awake()
	{
		if( !LoadingPopupManager.RegisterLoadingPopupController(this) ) {
			Destroy(this.gameObject);
		}

		base.Awake();
	}
	
	public virtual void Destroy()
	{
		Destroy(this.gameObject);
	}
}
