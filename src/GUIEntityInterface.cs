/*
 * Abstract base for an entity's on-screen GUI element, which is started and shown damage values
 * graded by affinity and flavor.
 */
using UnityEngine;

public abstract class GUIEntityInterface : MonoBehaviour 
{
	public enum DamageAffinity
	{
		Neutral,
		Negative,
		Positive,
	};
	public enum DamageFlavor
	{
        OK,
		Good,
		Better,
		Best,
		Awesome,
		Insane
	};
	
	public abstract void StartPlay();
	public abstract void ShowDamage(int baseValue, int enhancedValue, DamageAffinity affinity, DamageFlavor flavor);
}
