/*
 * Game view that builds bare objects for entities, heroes and skills and only logs the other
 * calls. MakeHost creates a numbered GameObject as a sibling of this one with an identity local
 * transform. AddEntity, AddHero and AddSkill attach the logging TestEntityImp, TestHeroImp or
 * TestSkillImp to that host. A local player's death is answered at once with Observe.
 */
using System;
using UnityEngine;
using TaltaDor.Game;

public class TestGameImp : GUIGameInterface
{
	/// <summary>
	/// Counter for host names; the first host is "GUI001".
	/// </summary>
	private	int	index;

	/// <summary>
	/// The nested initializer assigns in the listed order, so parent is set before the local values
	/// and they apply relative to the new parent.
	/// </summary>
	private GameObject	MakeHost()
	{
		index++;
		return new GameObject(string.Format("GUI{0:000}", index))
		{
			transform =
			{
				parent	 = transform.parent,
				localScale = Vector3.one,
				localPosition = Vector3.zero,
				localRotation = Quaternion.identity,
			},
		};
	}
	
	/// <summary>
	/// Returns a promise that has already succeeded, so callers get Observe without waiting; both
	/// time limits are ignored.
	/// </summary>
	public override Future<LocalPlayerAnswer>	LocalPlayerDied(float defaultSecondsToWait, float maxSecondsToWait)
	{
		return new Promise<LocalPlayerAnswer>().Succeed(LocalPlayerAnswer.Observe);
	}

	public override	GUIEntityInterface AddEntity(IntentEntity target)
	{
		GameObject host = MakeHost();
		return host.AddComponent<TestEntityImp>();
	}

	/// <summary>
	/// Destroys the given object; the entity argument is not used.
	/// </summary>
	public override	void RemoveEntity(IntentEntity target, GameObject guiObject)
	{
		UnityEngine.Object.Destroy(guiObject);
	}
	
	public override GUIHeroInterface AddHero()
	{
		GameObject host = MakeHost();
		return host.AddComponent<TestHeroImp>();
	}
	
	public override void ForceHero(GUIHeroInterface newHero)
	{
		Log.Debug("GUIGameInterface.ForceHero({0})", newHero);
	}
	
	public override GUISkillInterface AddSkill()
	{
		GameObject host = MakeHost();
		return host.AddComponent<TestSkillImp>();
	}
	
	public override void ClearSkills()
	{
		Log.Debug("GUIGameInterface.ClearSkills()");
	}
	
	public override void ShowGameComplete(MissionEnds situation)
	{
		Log.Debug("GUIGameInterface.ShowGameComplete({0})", situation);
	}
	
	public override void SetMissionProgress(float proportion)
	{
		Log.Debug("GUIGameInterface.SetMissionProgress({0}", proportion);
	}

	public override void SetMissionTimeLeft(long seconds)
	{
		Log.Debug("GUIGameInterface.SetMissionTimeLeft({0}", seconds);
	}

	public override	void SetStatusLine(string message)
	{
		Log.Debug("GUIGameInterface.SetStatusLine({0})", message);
	}
}
