using UnityEngine;

/// <summary>
/// Sets width/height to match height/width of source, for use with spun scroller panel UI elements.
/// </summary>
[RequireComponent(typeof(UIWidget))]
[ExecuteInEditMode]
public class SpunAnchoring : MonoBehaviour
{
	private UIWidget source;
	private UIWidget dest;

	void Start()
	{
		dest = GetComponent<UIWidget>();
		Update();
	}

	/// <summary>
	/// Swaps the axes for a panel rotated 90 degrees. Values are written only when they differ,
	/// since this runs every frame in edit mode too.
	/// </summary>
	void Update()
	{
		if (source == null) source = NGUITools.FindInParents<UIWidget>(transform.parent);
		if (source == null) return;
		if (dest.width != source.height) dest.width = source.height;
		if (dest.height != source.width) dest.height = source.width;
	}
}
