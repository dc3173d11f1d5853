/*
 * Entity view that draws nothing and only writes StartPlay and each damage report, with its base,
 * enhanced, affinity and flavor values, to the debug log.
 */
using UnityEngine;

public class TestEntityImp : GUIEntityInterface
{
	public override	void StartPlay()
	{
		Log.Debug("{0}.StartPlay()", this);
	}

	public override void ShowDamage(int baseValue, int enhancedValue, DamageAffinity affinity, DamageFlavor flavor)
	{
		Log.Debug("{0}.ShowDamage({1}, {2}, {3}, {4})", this, baseValue, enhancedValue, affinity, flavor);
	}
}
