/*
 * Hero view that stores its entity and skin ids, reports itself enabled and logs every other call.
 * StartTimer logs the duration, then a coroutine calls SetEnabled(false), waits and calls
 * SetEnabled(true). AbortTimer stops every coroutine on the component.
 */
using UnityEngine;
using System.Collections;
using TaltaDor.DataModel;

public class TestHeroImp : GUIHeroInterface
{
	private	CharacterSuitId	skinId;
	private short entityId;

	public override void SetEntityId(short entityId)
	{
		this.entityId = entityId;
	}
	
	public override short GetEntityId()
	{
		return entityId;
	}
	
	public override void SetSkinId(CharacterSuitId skinId)
	{
		this.skinId = skinId;
	}
	
	public override CharacterSuitId GetSkinId()
	{
		return skinId;
	}
	
	public override	void StartPlay()
	{
		Log.Debug("{0}.StartPlay()", this);
	}

	/// <summary>
	/// Returns true no matter what SetEnabled was last given.
	/// </summary>
	public override	bool IsEnabled()
	{
		return true;
	}

	public override void SetHealth(float current, float max)
	{
		Log.Debug("{0}.SetHealth({1},{2})", this, current, max);
	}

	public override void StartTimer(float seconds)
	{
		Log.Debug("{0}.StartTimer({1})", this, seconds);
		StartCoroutine(WaitForTimer(seconds));
	}

	public override void AbortTimer()
	{
		StopAllCoroutines();
	}

	/// <summary>
	/// WaitForSeconds runs on scaled time, so a lowered time scale lengthens the wait.
	/// </summary>
	private IEnumerator	WaitForTimer(float seconds)
	{
		SetEnabled(false);
		yield return new WaitForSeconds(seconds);
		SetEnabled(true);
	}
	
	public override void SetEnabled(bool active)
	{
		Log.Debug("{0}.SetEnabled({1})", this, active);
	}
}
