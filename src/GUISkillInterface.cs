using TaltaDor;
using TaltaDor.AdminWeb.Divisions;
using TaltaDor.AdminWeb.Entities;
using TaltaDor.DataModel;
using TaltaDor.Profile;
using UnityEngine;

public abstract class GUISkillInterface : MonoBehaviour
{
    public delegate void Callback(GUISkillInterface sender);

	public event Callback SkillChosen;
	
	public abstract void SetSkillId(string skillId);
	public abstract string GetSkillId();
    public abstract void SetCharacterState(CharacterState characterState);
	
	public abstract void StartPlay();

    // delayBeforeDisplay is how long the timer should run before switching display from half circle to full circle
    public abstract void StartTimer(float seconds, float delayBeforeDisplay);
	/// <summary>
	/// resumeOnEnable defaults to true; its effect is left to the implementation.
	/// </summary>
	public abstract void AbortTimer(bool resumeOnEnable = true);
	
	public abstract void SetEnabled(bool active);

    protected void CallSkillChosen()
    {
        // Throws when no handler is attached to SkillChosen.
        SkillChosen(this);
    }
}
