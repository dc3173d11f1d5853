using UnityEngine;

/// <summary>
/// Shows markers for living allies that are off screen or too far from the anchor.
/// </summary>
public class AllyIndicatorGroup : OwnedIndicatorGroup
{
	#region UnityEvents
	public AllyIndicatorGroup(int count, TargetIndicator prefab) : base(count, prefab) { }

	public override void Initialize() {
		base.Initialize();

		// Subscribed here and removed in Dispose; a missing Dispose leaves the handler on the
		// manager.
		EntityManager.Instance.EntityCreated += HandleEntityCreated;

		CreateIndicators();
		HideAll();
	}

	public override void Dispose() {
		// "unsubscribe"
		EntityManager.Instance.EntityCreated -= HandleEntityCreated;

		base.Dispose();
	}

	public override void UpdateIndicators() {
		// no anchor, no soup for you
		if (_anchor == null) {
			return;
		}

		TargetIndicatorManager targetIndicatorManager = TargetIndicatorManager.Instance;

		Vector3 anchorPosition = _anchor.position;

		// shall not be more than this number or hell breaks loose!
		const int maxOnScreen = 6;

		int updatedCount = 0;

		// The copy made by ToArray keeps the loop valid if entities are added or removed while it
		// runs.
		foreach(IntentEntity ally in EntityManager.Instance.activeEntities.Values.ToArray()) {
			if (ally == null || ally.type != IntentEntity.Type.Ally) {
				continue;
			}

			bool needIndicator = (!ally.isDead && //dead alies dont need indicator
				(!targetIndicatorManager.IsEntityOnScreen(ally) //entity is off screen
				 || !targetIndicatorManager.IsCloseEnoughToHideIndicators(anchorPosition, ally.transform.position)));

			// lock on to indicator location; only shown allies count toward the cap, and the
			// allies past it are hidden.
			if (needIndicator && updatedCount < maxOnScreen) {
				ShowIndicator(ally);
				updatedCount++;
			}
			else {
				HideIndicator(ally);
			}
		}
	}

	#endregion UnityEvents

	#region Private
	void HandleEntityCreated(short entityId, IntentEntity intentEntity) {
		// If this is the local player, attach us to it
		if (intentEntity.isLocalPlayer) {
			AttachTo(intentEntity.transform);
		}
		else if(intentEntity.type == IntentEntity.Type.Ally && _indicators.Count > 0) {
			AssignIndicatorToOwner(intentEntity);
		}
	}
	#endregion Private
}
