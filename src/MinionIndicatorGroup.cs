/// <summary>
/// Markers for the living enemies that are off screen or too far from the anchor, one per enemy while the
/// group's indicators last.
/// </summary>
public class MinionIndicatorGroup : OwnedIndicatorGroup
{
    /// <summary>
    /// Shows a marker for each living enemy that is off screen or too far from the anchor, one
    /// marker per enemy for as long as the group's indicators last.
    /// </summary>
    public MinionIndicatorGroup(int count, TargetIndicator prefab) : base(count, prefab) { }

    /// <summary>
    /// Overriding this makes the same logic follow another entity type.
    /// </summary>
    protected virtual IntentEntity.Type TargetType
    {
        get { return IntentEntity.Type.Enemy; }
    }

    public override void Initialize()
    {
        base.Initialize();
        // Subscribes before creating indicators, and HideAll leaves them hidden until the first
        // update.
        EntityManager.Instance.EntityCreated += HandleEntityCreated;
        CreateIndicators();
        HideAll();
    }

    public override void Dispose()
    {
        EntityManager.Instance.EntityCreated -= HandleEntityCreated;
        base.Dispose();
    }

    public override void UpdateIndicators()
    {
        // Nothing is shown until the local player has been attached as the anchor.
        if (_anchor == null)
            return;
        TargetIndicatorManager manager = TargetIndicatorManager.Instance;
        foreach (IntentEntity enemy in EntityManager.Instance.activeEntities.Values)
        {
            if (enemy == null || enemy.type != TargetType)
                continue;
            // A living target is shown when off screen or when on screen but beyond the
            // close-enough distance; dead or nearby ones are hidden.
            if (!enemy.isDead && (!manager.IsEntityOnScreen(enemy) || !manager.IsCloseEnoughToHideIndicators(_anchor.position, enemy.transform.position)))
                ShowIndicator(enemy);
            else
                HideIndicator(enemy);
        }
    }

    void HandleEntityCreated(short entityId, IntentEntity entity)
    {
        // The local player becomes the anchor, and a target gets an indicator only while some are
        // still left to assign.
        if (entity.isLocalPlayer)
            AttachTo(entity.transform);
        else if (entity.type == TargetType && _indicators.Count > 0)
            AssignIndicatorToOwner(entity);
    }
}
