/*
 * Abstract base for the game's main screen GUI. Concrete subclasses create and remove per-entity,
 * hero and skill widgets, report mission progress, time left and outcome, and ask the local player
 * what to do after dying. Pause changes reach listeners through the ChangePause event, which
 * subclasses raise via CallChangePause.
 */
using BridaFen;
using TaltaDor;
using TaltaDor.AdminWeb.Divisions;
using TaltaDor.AdminWeb.Entities;
using TaltaDor.DataModel;
using TaltaDor.XProtocol;
using UnityEngine;

public abstract class GUIGameInterface : MonoBehaviour 
{
    public enum LocalPlayerAnswer
    {
        Quit,
        Timeout,
        Observe,
        Revive1BE,
        Revive2BE,
        Revive3BE
    };
    public delegate void PauseProc(int referenceOffset);
    public event PauseProc ChangePause;
    
    public TaltaDor.Profile.Profile GetDataSource()
	{
		// Reads the profile from the session singleton on every call, so callers get whatever
		// profile the session holds at that moment.
		return SessionManager.Instance.UserProfile;
	}

    public abstract Future<LocalPlayerAnswer> LocalPlayerDied(float defaultSecondsToWait, float maxSecondsToWait);
	
	public abstract GUIEntityInterface AddEntity(IntentEntity target);
	public abstract void RemoveEntity(IntentEntity target, GameObject guiObject);
	
	public abstract GUIHeroInterface AddHero();
	public abstract void ForceHero(GUIHeroInterface newHero);
	
	public abstract GUISkillInterface AddSkill();
	public abstract void ClearSkills();

	public abstract void ShowGameComplete(TaltaDor.Game.MissionEnds situation);
    public abstract void SetMissionProgress(float proportion);
    public abstract void SetMissionTimeLeft(long seconds);

	public abstract void SetStatusLine(string message);
	
	protected void CallChangePause(int offset)
	{
		ChangePause(offset);
	}
}
