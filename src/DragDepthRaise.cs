/*
 * Raises the widget's draw depth by depthRaise when a drag starts and lowers it by the same amount
 * when the drag ends, so the two messages must come in pairs.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class DragDepthRaise : MonoBehaviour
{
	private UIWidget mWidget;
	
	public int depthRaise = 10;
	
	void Awake() 
	{
		mWidget = GetComponent<UIWidget>();
	}
	
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Portability", "CA1801:ReviewUnusedParameters", MessageId = "Obsolete"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1811:AvoidUncalledPrivateCode", Justification = "Dynamically invoked by UI/DragDropSystem.")]
	void OnDragDropStart() 
	{
		mWidget.depth += depthRaise;
	}
	
	void OnDragDropEnd(GameObject surface) {
		// The depth is shifted back rather than restored from a saved value; for example, 5
		// becomes 15 and then returns to 5 only if depthRaise is unchanged in between.
		mWidget.depth -= depthRaise;
	}
}
