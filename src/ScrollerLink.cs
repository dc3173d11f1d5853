/*
 * Forwards press, drag and scroll events on this object to a BaseScroller, taken from the parents
 * when none is assigned.
 */
using UnityEngine;

/// <summary>
/// Link another object to a drag oriented game object.
/// </summary>

[ExecuteInEditMode]
public class ScrollerLink : MonoBehaviour
{
	public BaseScroller draggableCamera;

	void Awake()
	{
		if (draggableCamera == null) draggableCamera = NGUITools.FindInParents<BaseScroller>(gameObject);
	}

	void OnPress (bool isPressed)
	{
		// Events are dropped while this component is disabled, its object is inactive, or no
		// scroller was found.
		if (enabled && NGUITools.GetActive(gameObject) && draggableCamera != null)
		{
			draggableCamera.Press(isPressed);
		}
	}

	void OnDrag (Vector2 delta)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggableCamera != null)
		{
			draggableCamera.Drag(delta);
		}
	}

	void OnScroll (float delta)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggableCamera != null)
		{
			draggableCamera.Scroll(delta);
		}
	}
}
