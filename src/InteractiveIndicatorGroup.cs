/*
 * Points indicators at the nearest living, non-pickup interactive entities, measured from the
 * group's anchor. Each UpdateIndicators call rebuilds the candidate list from the entity manager.
 * UpdateNearestInteractives then picks up to the indicator count of nearest candidates through
 * repeated FindNearest calls. UpdateIndicatorsForNearestInteractives binds them to indicators in
 * that order and hides the rest.
 */
using System.Collections.Generic;
using UnityEngine;

public class InteractiveIndicatorGroup : TargetIndicatorGroup
{
    // offscreen objects to be indicated
    readonly List<IntentEntity> _offScreenInteractives = new List<IntentEntity>();

    // nearest offscreen objects to be indicated
    readonly List<IntentEntity> _nearestInteractives = new List<IntentEntity>();

    // constructor
    public InteractiveIndicatorGroup(int count, TargetIndicator prefab) : base(count, prefab)
    {
    }
    
    public override void Initialize()
    {
        base.Initialize();

        // Dispose removes this handler, so the entity manager singleton stops calling into the
        // group once it is disposed.
        EntityManager.Instance.EntityCreated += HandleEntityCreated;

        CreateIndicators();

        // always start hidden; UpdateIndicators will handle the rest
        HideAll();
    }

    public override void Dispose()
    {
        EntityManager.Instance.EntityCreated -= HandleEntityCreated;

        base.Dispose();
    }

    public override void UpdateIndicators()
    {
        // Without an anchor there is no position to measure distances from, so nothing changes.
        if (_anchor==null)
            return;

        // This is read before the clear, so HideAll runs only on the update where the last
        // candidate goes away and is not repeated every frame after.
        bool wasAnythingOffScreen = _offScreenInteractives.Count > 0;

        _offScreenInteractives.Clear();

        var indicatorManager = TargetIndicatorManager.Instance;

        var entities = EntityManager.Instance.activeEntities.Values.ToArray();
        var numEntities = entities.Length;
        for (int i = 0; i < numEntities; ++i)
        {
            var intentEntity = entities[i];

            // bail on bad intent
            if (intentEntity == null)
                continue;

            // bail on bad types
            if (intentEntity.type != IntentEntity.Type.Interactive)
                continue;

            // skip dead entities
            if (intentEntity.isDead)
                continue;

            var interactiveEntity = intentEntity.GetComponent<InteractiveEntity>();

            // bail on non-interactives
            if (interactiveEntity==null)
                continue;

            // skip pickups
            if (interactiveEntity.isPickup)
                continue;

            // A single qualifying interactive that is both on screen and near the anchor
            // suppresses every indicator. The candidates gathered so far are dropped, and the
            // remaining entities are not examined.
            if(indicatorManager.IsEntityOnScreen(intentEntity) && indicatorManager.IsCloseEnoughToHideIndicators(_anchor.position, intentEntity.transform.position))
            {
                if (_offScreenInteractives.Count > 0)
                {
                    _offScreenInteractives.Clear();
                }

                break;
            }

            // Anything reaching here is either off screen or on screen but too far away.
            _offScreenInteractives.Add(intentEntity);
        }

        if(_offScreenInteractives.Count>0)
        {
            UpdateNearestInteractives();
            UpdateIndicatorsForNearestInteractives();
        }
        else if(wasAnythingOffScreen)
        {
            HideAll();
        }
    }

    void HandleEntityCreated(short entityId, IntentEntity intentEntity)
    {
        if (intentEntity.isLocalPlayer)
        {
            // Indicators are attached to the local player's transform as soon as that entity is
            // created.
            AttachTo(intentEntity.transform);
        }
    }

    void UpdateIndicatorsForNearestInteractives()
    {
        var numIndicators = _indicators.Count;
        var numNearestInteractives = _nearestInteractives.Count;

        for (int i = 0; i < numIndicators; ++i)
        {
            if (i < numNearestInteractives)
            {
                // An indicator without a TargetIndicator among its children is left as it was.
                var targetIndicator = _indicators[i].GetComponentInChildren<TargetIndicator>();
                if (targetIndicator!=null)
                {
                    targetIndicator.target = _nearestInteractives[i].transform;
                    ShowIndicator(i);
                }
            }
            else
            {
                HideIndicator(i, false);
            }
        }
    }

    /// <summary>
    /// Each pass takes the nearest remaining candidate and nulls its slot, so _nearestInteractives
    /// ends up in ascending distance. With 5 candidates and an indicator count of 3, it holds the
    /// three nearest. With 2 candidates, the third FindNearest returns -1 and the loop stops early.
    /// </summary>
    void UpdateNearestInteractives()
    {
        // (re)set nearest list
        if (_nearestInteractives.Count>0)
        {
            _nearestInteractives.Clear();
        }

        // find nearest
        for (int i = 0; i < _indicatorCount; ++i)
        {
            int nearestIndex = FindNearest();
            if (nearestIndex < 0)
            {
                break;
            }

            var interactive = _offScreenInteractives[nearestIndex];
            _nearestInteractives.Add(interactive);

            // mark as already found
            _offScreenInteractives[nearestIndex] = null;
        }
    }

    /// <summary>
    /// Returns the index of the non-null candidate closest to the anchor, or -1 when none remain.
    /// Ties keep the earlier index because the comparison is strict.
    /// </summary>
    int FindNearest()
    {
        var numInteractives = _offScreenInteractives.Count;
        var result = -1;
        var nearestDistance = float.MaxValue;

        for (int i = 0; i < numInteractives; ++i)
        {
            var interactive = _offScreenInteractives[i];

            // skip nulls
            if (interactive==null)
                continue;

            var interactivePosition = interactive.transform.position;
            var distance = Vector3.Distance(_anchor.position, interactivePosition);

            if (distance < nearestDistance)
            {
                nearestDistance = distance;
                result = i;
            }
        }

        return result;
    }

} // InteractiveIndicatorGroup
