/*
 * Scene-wide hub for target indicators. Start builds and initializes one group each for minions,
 * allies, bosses, defend objectives and interactive objects from the inspector prefabs and counts.
 * Update asks every registered group to refresh, and OnDestroy disposes them. The hub also keeps
 * two disjoint sets recording whether each reported entity was last seen on or off screen, and
 * offers a distance check for hiding indicators.
 */
using System.Collections.Generic;
using UnityEngine;

public class TargetIndicatorManager : MonoBehaviour {
	public TargetIndicator allyIndicator;
	public int allyIndicatorCount;

	public TargetIndicator minionIndicator;
	public int minionIndicatorCount;

	public TargetIndicator bossIndicator;
	public int bossIndicatorCount;

	public TargetIndicator defendObjectiveIndicator;
	public int defendObjectiveIndicatorCount;

	public TargetIndicator interactiveIndicator;
	public int interactiveIndicatorCount;

	public float indicatorHideDistance;

	public Material defendObjectiveNormal;
	public Material defendObjectiveDanger;
	public Material defendObjectiveCritical;

	readonly List<ITargetIndicatorGroup> _groups = new List<ITargetIndicatorGroup>();
	public static TargetIndicatorManager Instance { get; private set; }

	void Awake()
	{
		// Set in Awake so other objects can reach the manager in their own Start, before this
		// Start creates the groups.
		Instance = this;
	}

	void Start()
	{
		var minionIndicators = new MinionIndicatorGroup(minionIndicatorCount, minionIndicator);
		minionIndicators.Initialize();
		AddIndicatorGroup(minionIndicators);

		var allyIndicators = new AllyIndicatorGroup(allyIndicatorCount, allyIndicator);
		allyIndicators.Initialize();
		AddIndicatorGroup(allyIndicators);

		var bossIndicators = new BossIndicatorGroup(bossIndicatorCount, bossIndicator);
		bossIndicators.Initialize();
		AddIndicatorGroup(bossIndicators);

		var objectiveIndicators = new DefendObjectiveIndicatorGroup(defendObjectiveIndicatorCount, defendObjectiveIndicator);
		objectiveIndicators.Initialize();
		AddIndicatorGroup(objectiveIndicators);

		var interactiveIndicators = new InteractiveIndicatorGroup(interactiveIndicatorCount, interactiveIndicator);
		interactiveIndicators.Initialize();
		AddIndicatorGroup(interactiveIndicators);
	}

	void OnDestroy() 
	{
		Log.Debug("---- {0}::{1} is destroying ----", name, GetType().Name);
		foreach(var group in _groups)
		{
			group.Dispose();
		}
		_groups.Clear();
	}

	void Update() 
	{
		// The count is read once, so a group added during this loop is first updated on the next
		// frame.
		for(int i = 0, len = _groups.Count; i < len; i++) 
		{
			_groups[i].UpdateIndicators();
		}
	}
	
	public void AddIndicatorGroup(ITargetIndicatorGroup group)
	{
		BridaFen.Assert.True(!_groups.Contains(group), string.Format("{0} got duplicate indicator group (type={1})", name, group.GetType().Name));
		_groups.Add(group);		
		Log.Debug("Added target indicator group of type {0}", group.GetType().Name);
	}

	public void RemoveIndicatorGroup(ITargetIndicatorGroup group)
	{
		_groups.Remove(group);
		Log.Debug("Removed target indicator group of type {0}", group.GetType().Name);
	}

	readonly HashSet<IntentEntity> _onscreen = new HashSet<IntentEntity>();
	readonly HashSet<IntentEntity> _offscreen = new HashSet<IntentEntity>();

	public List<IntentEntity> GetOffScreenEntities()
	{
		// Returns a copy, so callers can change the list without touching the tracked set.
		return new List<IntentEntity>(_offscreen);
	}

	public bool IsEntityOnScreen(IntentEntity entity)
	{
		return _onscreen.Contains(entity);
	}

	public void NowOnScreen(IntentEntity entity)
	{
		// Moving an entity between the sets keeps it in exactly one of them. An entity that was
		// never reported is in neither, so IsEntityOnScreen returns false for it.
		if(_offscreen.Contains(entity))
		{
			_offscreen.Remove(entity);
		}
		_onscreen.Add(entity);
	}

	public void NowOffScreen(IntentEntity entity)
	{
		if(_onscreen.Contains(entity))
		{
			_onscreen.Remove(entity);
		}
		_offscreen.Add(entity);
	}
	public bool IsCloseEnoughToHideIndicators(Vector3 origin, Vector3 entityPosition)
	{
		// The check is inclusive: with indicatorHideDistance 10, an entity exactly 10 units away
		// counts as close.
		return Vector3.Distance(origin, entityPosition) <= indicatorHideDistance;
	}
}
