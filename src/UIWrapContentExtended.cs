using UnityEngine;

/// <summary>
/// Allows for manual update of all items in the scrollview
/// </summary>
public class UIWrapContentExtended : UIWrapContent {

	/// <summary>
	/// Updates every child using its sibling order as the index. Call this after the content is
	/// moved programmatically.
	/// </summary>
	public virtual void UpdateAllItems() {
		for (int i = 0, imax = transform.childCount; i < imax; ++i)
		{
			Transform trans = transform.GetChild(i);
			UpdateItem(trans, i);
		}
	}
}
