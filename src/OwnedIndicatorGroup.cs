/*
 * Adds ownership to the indicator group. Each indicator is lent to an entity and recorded in a
 * list keyed by that entity's ownerId, with the indicator's target set to the entity's transform.
 * An indicator counts as free when its target is null. AssignIndicatorToOwner claims one by
 * setting target. ReleaseIndicatorForOwner frees it by hiding it, removing it from the owner's
 * list and clearing target. Lookups match an owner's indicators by target transform, so one owner
 * can hold several indicators, one per entity.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class OwnedIndicatorGroup : TargetIndicatorGroup
{
	// INDICATOR OWNERSHIP:
	readonly protected Dictionary<string, List<TargetIndicator>> _indicatorsByOwner = new Dictionary<string, List<TargetIndicator>>();

	public OwnedIndicatorGroup(int count, TargetIndicator prefab) : base(count, prefab) { }

	public override void Dispose()
	{
		_indicatorsByOwner.Clear();
		base.Dispose();
	}

	#region IndicatorGroup Methods
	protected virtual void ShowIndicator(IntentEntity entity)
	{
		var indicator = GetIndicatorForOwner(entity);
		if (indicator != null)
		{
			base.ShowIndicator(indicator.gameObject);
		}
	}

	protected virtual void HideIndicator(IntentEntity entity)
	{
		var indicator = GetIndicatorForOwner(entity);
		if (indicator != null)
		{
			HideIndicator(entity.ownerId, indicator);
		}
	}

	protected void HideIndicator(string ownerId, TargetIndicator indicator)
	{
		BridaFen.Assert.True(!string.IsNullOrEmpty(ownerId), "Can't hide indicator with null ownerId");
		BridaFen.Assert.True(indicator != null, string.Format("Can't hide null indicator (owner={0})", ownerId));
		base.HideIndicator(indicator.gameObject, false);
	}
	#endregion

	#region Ownership Management Methods
	protected TargetIndicator GetIndicatorForOwner(IntentEntity entity)
	{
		var owner = entity.ownerId;
		// Entities without an ownerId can never hold an indicator; they log a warning and get
		// null.
		if (string.IsNullOrEmpty(owner))
		{
			Log.Warning("{0}: Entity {1} has no valid ownerId", GetType().Name, entity.name);
			return null;
		}
		TargetIndicator result = null;
		List<TargetIndicator> indicators;
		_indicatorsByOwner.TryGetValue(owner, out indicators);
		if (indicators != null)
		{
			// NOTE: if there's a comparison failing, make sure you're comparing TRANSFORMS, ENTITIES OR OWNERS!
			foreach (var indicator in indicators)
			{
				if (indicator.target == entity.transform)
				{
					result = indicator;
					break;
				}
			}
		}
		return result;
	}

	protected void AssignIndicatorToOwner(IntentEntity entity)
	{
		// get an indicator and assign it to entity's owner (hash it in a dict)
		if (string.IsNullOrEmpty(entity.ownerId))
		{
			Log.Warning("{0}: Entity {1} has no ownerId", GetType().Name, entity.name);
			return;
		}

		// it's possible that we already have an indicator for this owner, so just re-assign it to the new target transform...
		var indicator = GetIndicatorForOwner(entity);

		// An entity that already holds an indicator keeps it; only the target is refreshed below.
		if (indicator == null) // fresh indicator...
		{
			indicator = GetNextAvailableIndicator();
			if (indicator == null)
			{
				Log.Warning("Not enough {0} indicators to give one to {1}!", GetType().Name, entity.name);
				return;
			}

			// determined who currently owns the indicator, if anyone...
			List<TargetIndicator> indicators;
			// The owner's list is created on first use. Lists emptied by release stay in the
			// dictionary until Dispose clears it.
			if (!_indicatorsByOwner.TryGetValue(entity.ownerId, out indicators))
			{
				indicators = new List<TargetIndicator>();
				_indicatorsByOwner[entity.ownerId] = indicators;
			}
			indicators.Add(indicator);
		}

		indicator.target = entity.transform;
	}

	protected void ReleaseIndicatorForOwner(IntentEntity entity)
	{
		TargetIndicator indicator = GetIndicatorForOwner(entity);
		if (indicator != null)
		{
			HideIndicator(entity.ownerId, indicator);

			// determine who currently owns the indicator, if anyone...
			List<TargetIndicator> indicators;
			if (_indicatorsByOwner.TryGetValue(entity.ownerId, out indicators))
			{
				indicators.Remove(indicator);
			}

			// Clearing target returns the indicator to the free set scanned by
			// GetNextAvailableIndicator.
			indicator.target = null;
		}
	}
	#endregion

	#region Misc Methods
	protected TargetIndicator GetNextAvailableIndicator()
	{
		// find an open indicator
		foreach (var indicatorObject in _indicators)
		{
			var indicator = indicatorObject.GetComponentInChildren<TargetIndicator>();
			BridaFen.Assert.True(indicator != null, string.Format("{0}: {1} has no TargetIndicator component?", GetType().Name, indicatorObject.name));
			// Picks the first indicator, in creation order, whose target is null.
			if (indicator != null && indicator.target == null)
			{
				return indicator;
			}
		}
		Log.Debug("There are no {0} indicators available!", GetType().Name);
		return null;
	}
	#endregion


	#region EntityManager Event Handlers

	protected override void HandleEntityDestroyed(short entityId, IntentEntity entity)
	{
		if (GetIndicatorForOwner(entity) != null)
		{
			HideIndicator(entity);
			ReleaseIndicatorForOwner(entity);
		}
		// The base call runs last, so an anchor tied to this entity is detached only after the
		// ownership cleanup.
		base.HandleEntityDestroyed(entityId, entity);
	}
	#endregion
}
