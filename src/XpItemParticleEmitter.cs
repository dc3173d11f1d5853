using UnityEngine;
using BridaFen.Common.ObjectPool.Sync;

/// <summary>
/// Maintains a pool of floating XP particles and can create them on demand.
/// </summary>
public class XpItemParticleEmitter : MonoBehaviour 
{
	#region UnityEvents
	
	void Awake() {
		// The prefab is kept inactive so copies made from it do not run before they are set up.
		_pool.Prefab.SetActive(false);
	}
	
	#endregion UnityEvents

	#region Public

	/// <summary>
	/// Generates a new floating XP label with a given value.
	/// </summary>
	/// <param name="value"> XP amount to display </param>
	public void Emit(int value) {
		var newParticle = _pool.GetObject();

		// An empty pool result means no label is shown for this award.
		if (newParticle == null) {
			return;
		}

		var xpParticle = newParticle.GetComponent<XpItemParticle>();
		if (xpParticle == null) {
			return;
		}

		// On completion the particle clears its callback before going back to the pool, so a
		// repeat Done cannot return it again.
		xpParticle.Setup(value, (p) => {
			p.Reset();
			_pool.ReturnObject(p.gameObject);
		});
	}

	#endregion Public
	
	#region Private

	/// <summary>
	/// Our pool component, with an assigned prefab..
	/// </summary>
	[SerializeField]
	private GameObjectSyncPool _pool;

	#endregion Private
}
