using UnityEngine;
using System;
using BridaFen.Common.ObjectPool.Sync;

/// <summary>
/// Displays floating XP accumulation.
/// </summary>
public class XpItemParticle : MonoBehaviour 
{
	/// <summary>
	/// Sets up the floating label and XP amount value.
	/// </summary>
	/// <param name="value"> XP value to award </param>
	/// <param name="doneCallback"> A function to call when awarding animation is complete. </param>
	public void Setup(int value, Action<XpItemParticle> doneCallback) {
		// Set the new text label.
		_label.text = String.Format(
			Singleton<TranslateManager>.Instance.Get("xp_particle_format", "+{0} XP"),
			value);

		// The callback is the only way the particle gets back to its pool; Setup replaces any
		// earlier one.
		_doneCallback = doneCallback;
	}

	/// <summary>
	/// Reset all appropriate members.
	/// </summary>
	public void Reset() {
		// Clearing the callback stops a later Done from handing a pooled particle back twice.
		_doneCallback = null;
	}

	/// <summary>
	/// Animation complete callback.
	/// </summary>
	public void Done() {
		// Done with no callback, as after Reset, does nothing.
		if (_doneCallback != null) {
			_doneCallback(this);
		}
	}

	// Inspector set variables
	[SerializeField]
	private UILabel _label;

	// Private members
	private Action<XpItemParticle> _doneCallback;
}
