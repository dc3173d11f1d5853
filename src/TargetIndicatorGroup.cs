/*
 * Base for a set of indicator clones shown and hidden through Animator triggers. The constructor
 * only records the prefab and a count of at least one. Initialize subscribes to entity
 * destruction, CreateIndicators clones the indicators, and AttachTo anchors every indicator at a
 * transform. Dispose unsubscribes, detaches and destroys the clones. The anchor's entity id is
 * kept so that destroying that entity detaches the group, leaving the indicators without an origin
 * so they stop positioning themselves.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class TargetIndicatorGroup : ITargetIndicatorGroup 
{
	protected readonly TargetIndicator _prototype;
	protected readonly int _indicatorCount;
	protected readonly List<GameObject> _indicators = new List<GameObject>();
	protected short _anchorEntityId { get; private set; }
	protected Transform _anchor { get; private set; }

	public TargetIndicatorGroup(int count, TargetIndicator prefab) 
	{
		BridaFen.Assert.True(prefab != null, string.Format("{0} has to have a valid prefab to clone!", GetType().Name));
		// A count of zero or less still yields one indicator; for example, 0 becomes 1.
		_indicatorCount = count > 0 ? count : 1;
		_prototype = prefab;
	}

	public virtual void Initialize()
	{
		EntityManager.Instance.EntityDestroyed += HandleEntityDestroyed;
		// -1 marks no anchor entity. HandleEntityDestroyed compares destroyed ids against this
		// value.
		_anchorEntityId = -1;
	}

	public virtual void Dispose()
	{
		EntityManager.Instance.EntityDestroyed -= HandleEntityDestroyed;
		Detach();
		DestroyIndicators();
	}

	public abstract void UpdateIndicators();

	#region Indicator Group Methods
	public virtual void ShowAll()
	{
		for(int i = 0, len = _indicators.Count; i < len; i++)
			ShowIndicator(i);
	}

	public virtual void HideAll()
	{
		for(int i = 0, len = _indicators.Count; i < len; i++)
			HideIndicator(i, true);
	}
	#endregion 

	#region Hierarchy Management Methods
	protected void CreateIndicators()
	{
		if(_prototype == null)
		{
			Log.Warning("{0} prefab prototype is null", GetType().Name);
			return;
		}
		for(int i = 0; i < _indicatorCount; i++)
		{
			var clone = Object.Instantiate(_prototype.gameObject) as GameObject;
			var indicator = clone.GetComponentInChildren<TargetIndicator>();
			// Clones without a TargetIndicator are logged and not tracked, so the group can hold
			// fewer indicators than requested.
			if(indicator != null)
			{
				// NOTE: positioning is done in Show() methods
				_indicators.Add(clone);
			}
			else
			{
				Log.Warning("{0} has no TargetIndicator component", clone.name);
			}
		}
	}

	protected void DestroyIndicators()
	{
		foreach(var indicatorObject in _indicators)
		{
			Object.Destroy(indicatorObject);
		}
		_indicators.Clear();
	}

	protected void AttachTo(Transform origin)
	{
		_anchor = origin;
		// The entity is searched in the anchor's children too. Any anchor that is or contains an
		// entity ties the group to that entity's destruction.
		var entity = _anchor.gameObject.GetComponentInChildren<IntentEntity>();
		if(entity != null)
		{
			_anchorEntityId = entity.entityId;
		}
		else
		{
			_anchorEntityId = -1;
		}
		foreach(var indicatorObject in _indicators)
		{
			indicatorObject.transform.position = _anchor.position;
			// NOTE: the indicator's position, orientation and visibility will be normalized the NEXT frame!
			var indicator = indicatorObject.GetComponentInChildren<TargetIndicator>();
			if(indicator != null)
			{
				indicator.origin = _anchor;
			}
			else
			{
				Log.Warning("{0} can't attach: {1} has no TargetIndicator component", GetType().Name, indicatorObject.name);
			} 
		}
	}

	protected void Detach()
	{
		foreach(var indicatorObject in _indicators)
		{
			if(indicatorObject == null)
				continue;
			var indicator = indicatorObject.GetComponentInChildren<TargetIndicator>(); 
			if(indicator != null)
			{
				indicator.origin = null;
			}
		}
		_anchor = null;
		_anchorEntityId = -1;
	}
	#endregion

	#region Misc Methods
	protected void SetIndicatorModeForTarget(TargetIndicator.FollowMode mode, TargetIndicator indicator, IntentEntity target)
	{
		if(indicator == null)
			return;
		if(mode == TargetIndicator.FollowMode.AboveTarget)
		{
			if(target == null)
				return;
			// Origin and mode are rewritten only when the origin changes, so repeated calls for
			// the same target change nothing.
			if(indicator.origin != target.gameObject.transform)
			{
				indicator.origin = target.gameObject.transform;
				indicator.followMode = TargetIndicator.FollowMode.AboveTarget;
			}
		}
		else // OnGround
		{
			// OnGround switches the indicator's origin back to the group's anchor.
			indicator.origin = _anchor.transform;
			indicator.followMode = TargetIndicator.FollowMode.OnGround;
		} 
	}

	protected void ShowIndicator(int index)
	{
		var indicator = GetIndicatorAtIndex(index);
		if(indicator != null)
		{
			ShowIndicator(indicator.gameObject);
		}
	}

	protected virtual void ShowIndicator(GameObject indicator)
	{
		if(indicator == null)
			return;
		var animator = indicator.GetComponentInChildren<Animator>();
		if(animator != null)
		{
			// The show trigger is set only when layer 0 is in neither the show state nor the idle
			// state, so repeated calls do not restart the animation.
			if(!animator.GetCurrentAnimatorStateInfo(0).IsName("show"))
			{
				if(!animator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
				{
					animator.SetTrigger("show");	
				}
			}
		}
	}

	protected virtual void HideIndicator(int index, bool forceHide)
	{
		var indicator = GetIndicatorAtIndex(index);
		if(indicator != null)
		{
			HideIndicator(indicator.gameObject, forceHide);
		}
	}

	protected virtual void HideIndicator(GameObject indicator, bool forceHide)
	{
		var animator = indicator.GetComponentInChildren<Animator>();
		if(animator != null)
		{
			// Without forceHide, the trigger is skipped while layer 0 is already in the hide
			// state. HideAll passes true to force it.
			if(forceHide || !animator.GetCurrentAnimatorStateInfo(0).IsName("hide"))
			{
				animator.SetTrigger("hide");
			}
		}
		else
		{
			Log.Warning("{0} can't hide: {1} is HAS NO ANIMATOR", GetType().Name, indicator.name);
		}
	}

	protected TargetIndicator GetIndicatorAtIndex(int index)
	{
		if(index < 0 || index >= _indicators.Count)
			return null;
		var indicator = _indicators[index];
		if(indicator == null)
			return null;
		// Returns null for an out-of-range index or a destroyed clone, and the index-based Show
		// and Hide overloads skip it.
		return indicator.GetComponentInChildren<TargetIndicator>();
	}
	#endregion

	#region EntityManager Event Handlers
	protected virtual void HandleEntityDestroyed(short entityId, IntentEntity entity)
	{
		if(_anchorEntityId == entityId)
		{
			Detach();
		}
	}
	#endregion
}
