/*
 * Abstract base for a hero widget that holds an entity id and skin, shows health and a timer, and
 * can be enabled or disabled. It tells subscribers through HeroChosen when the player picks it,
 * which subclasses raise via CallHeroChosen.
 */
using TaltaDor;
using TaltaDor.AdminWeb.Divisions;
using TaltaDor.AdminWeb.Entities;
using TaltaDor.DataModel;
using UnityEngine;

public abstract class GUIHeroInterface : MonoBehaviour 
{
    public delegate void Callback(GUIHeroInterface sender);

	public event Callback HeroChosen;
	
	public abstract void SetEntityId(short entityId);
	public abstract short GetEntityId();

    public abstract void SetSkinId(CharacterSuitId skinId);
    public abstract CharacterSuitId GetSkinId();

	public abstract void StartPlay();
	public abstract bool IsEnabled();

    public abstract void SetHealth(float current, float max);
	public abstract void StartTimer(float seconds);
	public abstract void AbortTimer();
	
	public abstract void SetEnabled(bool active);

    protected void CallHeroChosen()
    {
        HeroChosen(this);
    }
}
