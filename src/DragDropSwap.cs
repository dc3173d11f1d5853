/*
 * Reorders sibling items while one of them is dragged. At drag start the item records its local
 * position as its home and publishes itself in the static current. On each move, when the hovered
 * object is a different DragDropSwap item that was not just swapped, that item is tweened to the
 * dragged item's home, and the dragged item takes the other's old position as its new home. The
 * target object is told of each swap and of the drag's end through SendMessage, using the
 * configured method names.
 */
using UnityEngine;

public class DragDropSwap : MonoBehaviour
{
	private Transform mTrans;
	
	/// <summary>
	/// Shared by all instances: holds the item being dragged from OnDragDropStart until
	/// OnDragDropEnd clears it.
	/// </summary>
	public static DragDropSwap current;
		
	public GameObject target;
	
	public float swapTime = 0.3f;
		
	public string swapFunctionName = "OnSwapItems";

	public string doneFunctionName = "OnSwapDone";
    
    /// <summary>
    /// Holds the item last swapped with, which blocks a repeat swap with it until its tween
    /// completes and the completion callback clears this.
    /// </summary>
    private GameObject last  = null;
	
    /// <summary>
    /// Where the dragged item belongs if dropped now: first its position at drag start, then each
    /// swapped item's old position.
    /// </summary>
    private Vector3 homePosition;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Portability", "CA1801:ReviewUnusedParameters", MessageId = "Obsolete"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1811:AvoidUncalledPrivateCode", Justification = "Dynamically invoked by UI/DragDropSystem.")]
    void Awake() 
	{
		mTrans = transform;
	}
	
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Portability", "CA1801:ReviewUnusedParameters", MessageId = "Obsolete"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1811:AvoidUncalledPrivateCode", Justification = "Dynamically invoked by UI/DragDropSystem.")]
	void OnDragDropStart() 
	{
		homePosition = mTrans.localPosition;
		current = this;
	}
	
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Portability", "CA1801:ReviewUnusedParameters", MessageId = "Obsolete"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1811:AvoidUncalledPrivateCode", Justification = "Dynamically invoked by UI/DragDropSystem.")]
	void OnDragDropMove(Vector3 delta) 
	{
		// The hovered object can be nothing, the dragged item itself or a non-swap item. All are
		// ignored.
		GameObject hovered = UICamera.hoveredObject;

		BridaFen.Assert.True(hovered != null, "OnDragDropMove() null hover object");

		// Without the check against last, hovering over the same item would swap it back and forth
		// on every move event while its tween is still running.
		if (hovered == null || hovered == last)
		{
			return;
		}
		
		if (hovered == gameObject) 
		{
			return;
		}

		if (hovered.GetComponent<DragDropSwap>() == null) 
		{
			return;
		}

        last = hovered;
		
		// store the new home
		Vector3 otherHome = hovered.transform.localPosition;

        // Worked example: with homes (0,0) for the dragged item and (100,0) for the hovered one,
        // the hovered item slides to (0,0) over swapTime seconds and the dragged item's home
        // becomes (100,0).
        Holoville.HOTween.TweenParms tp =  new Holoville.HOTween.TweenParms().Prop("localPosition", homePosition).OnComplete(delegate () 
		                                                                                { 
			                                                                                last = null; 
		                                                                                } );

        Holoville.HOTween.HOTween.To(hovered.transform, swapTime, tp);

		// Store new home position
		homePosition = otherHome;
		
		// The swap message carries the other item's DragDropSwap, and DontRequireReceiver lets
		// target lack the method.
		if (target != null && !string.IsNullOrEmpty(swapFunctionName))
		{
			target.SendMessage(swapFunctionName, hovered.GetComponent<DragDropSwap>(), SendMessageOptions.DontRequireReceiver);
		}
	}
	
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Portability", "CA1801:ReviewUnusedParameters", MessageId = "Obsolete"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1811:AvoidUncalledPrivateCode", Justification = "Dynamically invoked by UI/DragDropSystem.")]
	void OnDragDropEnd(GameObject unused)
	{
		current = null;
		
		if(target != null && !string.IsNullOrEmpty(doneFunctionName))
		{
			target.SendMessage(doneFunctionName, this, SendMessageOptions.DontRequireReceiver);
		}
	}
}
