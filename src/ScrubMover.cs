using UnityEngine;

/// <summary>
/// A scroller whose value scrubs stopped animations rather than moving a camera.
/// </summary>
public class ScrubMover : BaseScroller
{
	[System.Serializable]
	public class Target
	{
		public Animation target;
		public float offset;
	}
	[System.Serializable]
	public class PrepareSettings
	{
		public GameObject template;
		public string namePattern = "item{0:00}";
		public float CenteringOffset = .5f;
		/// <summary>
		/// Measured in seconds, time between the named animations starting to play.
		/// </summary>
		public float spaceBetweenItems = .5f;
		public Transform FindTransform(int index)
		{
			string name = string.Format(namePattern, index);
			return template.transform.parent.FindChild(name);
		}
	}

	public Target[] targets;

	public override void Start()
	{
		base.Start();
		SetValue(value);
	}
	
	/// <summary>
	/// Duplicates the given GameObject to match the number of item states we use
	/// (note that it deliberately optimistically reuses previously-created duplicates with the same name)
	/// </summary>
	public GameObject[] PrepareTargets(PrepareSettings config, int count)
	{
		// Existing children whose names fit the pattern are reused; missing ones are cloned from
		// the template.
		targets = new Target[count];
		GameObject[] instances = new GameObject[count];
		int i;
		GameObject templateParent = config.template.transform.parent.gameObject;
		Transform templateParentT = templateParent.transform;
		for (i = 0; i < count; ++i)
		{
			GameObject target = null;
			string name = string.Format(config.namePattern, i);
			Transform existing = templateParentT.FindChild(name);
			if (existing != null)
			{
				target = existing.gameObject;
			}
			else
			{
				target = templateParent.InstantiateAsChild(config.template);
				target.name = name;
			}
			target.SetActive(true);
			instances[i] = target;
			Animation targetAnimation = target.GetComponentInChildren<Animation>();
			targets[i] = new Target
			{
				target = targetAnimation,
				offset = (i * -config.spaceBetweenItems) + config.CenteringOffset,
			};
		}
		// Update the target count
		maxValue = (count - 1) * config.spaceBetweenItems;
		// Runs the setter again so the new targets take the current value.
		value = value;

		// Kill any previously-made objects that exceed the count
		count = templateParentT.childCount;
		// i starts at count, so only items past the new count are hidden.
		for (; i < count; ++i)
		{
			string name = string.Format(config.namePattern, i);
			Transform stale = templateParentT.FindChild(name);
			if (stale != null)
			{
				stale.gameObject.SetActive(false);
			}
		}

		// Hide the template if we made our own clones
		config.template.SetActive(false);
		return instances;
	}

	protected override void SetValue(float value)
	{
		base.SetValue (value);
		foreach (Target t in targets)
		{
			if (t.target == null) continue;

			if (t.target.clip == null) continue;
			AnimationState state = t.target[t.target.clip.name];
			state.enabled = true;
			state.weight = 1f;
			// Speed 0 freezes the clip; time alone sets the pose, so value scrubs it.
			state.time = t.offset + value;
			state.speed = 0;
		}
	}
}
