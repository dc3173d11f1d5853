/*
 * Skill view that stores its skill id and logs every call. StartTimer runs the same disable, wait
 * and enable coroutine as the hero version, ignoring delayBeforeDisplay. AbortTimer stops it
 * whatever resumeOnEnable says.
 */
using UnityEngine;
using System.Collections;
using TaltaDor.Profile;

public class TestSkillImp : GUISkillInterface
{
	private	string	skillId;

	public override void SetSkillId(string skillId)
	{
		this.skillId = skillId;
	}

	public override string	GetSkillId()
	{
		return skillId;
	}
	
	public override	void StartPlay()
	{
		Log.Debug("{0}.StartPlay()", this);
	}

	public override	void SetCharacterState(CharacterState characterState)
	{
		Log.Debug("{0}.SetCharacterState()", this);
	}

	/// <summary>
	/// Repeated calls start overlapping coroutines, and each re-enables at its own end.
	/// </summary>
	public override	void StartTimer(float seconds, float delayBeforeDisplay)
	{
		Log.Debug("{0}.StartTimer({1})", this, seconds);
		StartCoroutine(WaitForTimer(seconds));
	}

	public override void AbortTimer(bool resumeOnEnable = true)
	{
		StopAllCoroutines();
	}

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
