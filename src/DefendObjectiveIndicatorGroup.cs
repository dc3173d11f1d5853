/*
 * Shows a group indicator over each destructible entity and recolors it by that entity's remaining
 * stamina. When the local player is created, the group attaches to that player's transform.
 * UpdateIndicators places each tracked indicator above its target when the target is on screen and
 * near that anchor; otherwise it places it on the ground. Creation, destruction and stamina events
 * keep the tracked list and its handlers in step, and Dispose removes every handler that is still
 * attached.
 */
using UnityEngine;

using System.Collections.Generic;

public class DefendObjectiveIndicatorGroup : OwnedIndicatorGroup {

	private readonly List<IntentEntity> _destructibles = new List<IntentEntity>();

	public DefendObjectiveIndicatorGroup(int count, TargetIndicator prefab)
		: base(count, prefab)
    {
	}

	public override void Initialize() {
		base.Initialize();
		EntityManager.Instance.EntityCreated += HandleEntityCreated;
		CreateIndicators();
	}

	public override void Dispose() {
		EntityManager.Instance.EntityCreated -= HandleEntityCreated;
		foreach (IntentEntity entity in _destructibles)
			entity.StaminaChanged -= HandleStaminaChanged;
		base.Dispose();
	}
	
	public override void UpdateIndicators() {
		// With no anchor, no distance can be measured, so the indicators keep their current mode.
		if (_anchor == null) {
			return;
		}
		TargetIndicatorManager indicatorManager = TargetIndicatorManager.Instance;
		int count = _destructibles.Count;
		for (int i = 0; i < count; i++) {
			IntentEntity entity = _destructibles[i];
			// An entity can lose its indicator to the base group, so it is skipped here.
			TargetIndicator indicator = GetIndicatorForOwner(entity);
			if (indicator == null) {
				continue;
			}
			if (indicatorManager.IsEntityOnScreen(entity) && indicatorManager.IsCloseEnoughToHideIndicators(_anchor.position, entity.transform.position)) {
				SetIndicatorModeForTarget(TargetIndicator.FollowMode.AboveTarget, indicator, entity);
			} else if (indicator.origin != _anchor.transform) {
				SetIndicatorModeForTarget(TargetIndicator.FollowMode.OnGround, indicator, entity);
			}
		}
	}
	
	private void HandleEntityCreated(short entityId, IntentEntity entity) {
		if (entity.isLocalPlayer) {
			AttachTo(entity.transform);
        }
		else if (entity is DestructibleEntity && _indicators.Count > 0) {
			AssignIndicatorToOwner(entity);
			ShowIndicator(entity);
			_destructibles.Add(entity);
			entity.StaminaChanged += HandleStaminaChanged;
		}
	}

	protected override void HandleEntityDestroyed(short entityId, IntentEntity entity) {
		// Only entities that own an indicator were added to the list and subscribed, so only they
		// need this cleanup.
		if (GetIndicatorForOwner(entity) != null) {
			_destructibles.Remove(entity);
			entity.StaminaChanged -= HandleStaminaChanged;
			HideIndicator(entity);
		}
		base.HandleEntityDestroyed(entityId, entity);
	}

    private void HandleStaminaChanged(IntentEntity sender, float oldValue, float newValue, float maxValue)
    {
        TargetIndicator indicator = GetIndicatorForOwner(sender);
        if (indicator == null)
        {
            return;
        }
		
		// The damage animation plays only when stamina drops, so a rise in stamina just updates
		// the material.
		if (oldValue > newValue) {
			Animator animator = indicator.GetComponentInChildren<Animator>();
			if (animator != null) {
				animator.SetTrigger("damage");
			}
		}

        Renderer renderer = indicator.GetComponentInChildren<Renderer>();
		// For example, 25 of 100 gives 0.25, which is critical; 50 gives 0.5, which is danger; 80
		// gives 0.8, which is normal.
		float percent = newValue / maxValue;
		if (percent <= 0.3f) {
			renderer.material = TargetIndicatorManager.Instance.defendObjectiveCritical;
		}
		else if (percent <= 0.65f) {
			renderer.material = TargetIndicatorManager.Instance.defendObjectiveDanger;
		}
		else {
			renderer.material = TargetIndicatorManager.Instance.defendObjectiveNormal;
		}
    }
}
