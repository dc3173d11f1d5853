using UnityEngine;

/// <summary>
/// Simple script that toggles a target collider based on the current state of the UIToggle script.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Toggle Collider")]
[ExecuteInEditMode]
[RequireComponent(typeof(UIToggle))]
public class UIToggleCollider : MonoBehaviour
{
	/// <summary>
	/// Falls back to the collider on this object when left unset.
	/// </summary>
	public Collider target;
	/// <summary>
	/// With reverse true, the collider is enabled while the toggle is off.
	/// </summary>
	public bool reverse = true;
	
	void Awake ()
	{
		UIToggle toggle = GetComponent<UIToggle>();
		EventDelegate.Add(toggle.onChange, Toggle);
		if (target == null) target = collider;
	}

	/// <summary>
	/// Reads UIToggle.current, so this is only valid inside the onChange callback.
	/// </summary>
	public void Toggle () { if (enabled && target != null) target.enabled = (UIToggle.current.value ^ reverse); }
}
