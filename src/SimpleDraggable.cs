/*
 * Moves its object by following NGUI drag events for a single touch, and relays the drag as
 * OnDragDropStart, OnDragDropMove and OnDragDropEnd messages to components on the same object.
 * OnDragStart claims the touch ID and disables the collider, OnDrag moves the transform by the
 * scaled delta, and OnDragEnd re-enables the collider, reports the hovered object and releases the
 * touch. Events from other touches, or that arrive while the component is disabled, are ignored.
 */
using UnityEngine;

public class SimpleDraggable : MonoBehaviour
{
	public static readonly string kOnDragDropStart = "OnDragDropStart";
	public static readonly string kOnDragDropMove = "OnDragDropMove";
	public static readonly string kOnDragDropEnd = "OnDragDropEnd";
	
	protected Transform mTrans;
	protected Transform mParent;
	protected Collider mCollider;
	
	protected UIRoot mRoot;
	
	/// <summary>
	/// int.MinValue means no drag is in progress; any other value is the ID of the touch that owns
	/// the drag.
	/// </summary>
	protected int mTouchID = int.MinValue;
	
	void Awake()
	{
		mTrans = transform;
		mParent = mTrans.parent;
		mCollider = collider;
	}
	
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Portability", "CA1801:ReviewUnusedParameters", MessageId = "Obsolete"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1811:AvoidUncalledPrivateCode", Justification = "Dynamically invoked by UI/DragDropSystem.")]
	void OnDragStart()
	{ 
		// A second touch starting a drag while one is already active is ignored, so only the first
		// finger moves the object.
		if(!enabled || mTouchID != int.MinValue)
		{
			return;
		}
		
		// With its collider off, the dragged object no longer blocks hits, so the object
		// underneath can become the hovered object.
		if(mCollider != null)
		{
			mCollider.enabled = false;
		}
		
		mTouchID = UICamera.currentTouchID;
		// The root is looked up again on each drag start from the parent captured in Awake; OnDrag
		// dereferences it, so the object must sit under a UIRoot.
		mRoot = NGUITools.FindInParents<UIRoot>(mParent);

		SendMessage(kOnDragDropStart, SendMessageOptions.DontRequireReceiver);
	}
	
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Portability", "CA1801:ReviewUnusedParameters", MessageId = "Obsolete"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1811:AvoidUncalledPrivateCode", Justification = "Dynamically invoked by UI/DragDropSystem.")]
	void OnDrag(Vector2 delta)
	{
		if(!enabled || mTouchID != UICamera.currentTouchID)
		{
			return;
		}

        BridaFen.Assert.True(mTrans != null, "Null OnDrag() transform");

        // Converts the screen-pixel delta to the root's units; for example, delta (10,0) with
        // pixelSizeAdjustment 2 moves the object 20 units along x, and z stays at 0.
        Vector3 adjustedDelta = delta * mRoot.pixelSizeAdjustment;
        mTrans.localPosition += adjustedDelta;
        SendMessage(kOnDragDropMove, adjustedDelta, SendMessageOptions.DontRequireReceiver);
    }
	
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Portability", "CA1801:ReviewUnusedParameters", MessageId = "Obsolete"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1811:AvoidUncalledPrivateCode", Justification = "Dynamically invoked by UI/DragDropSystem.")]
	void OnDragEnd()
	{
		if(!enabled || mTouchID != UICamera.currentTouchID)
		{
			return;
		}
		
		if(mCollider != null)
		{
			mCollider.enabled = true;
		}
		
		// The collider is re-enabled before receivers run, and the touch is released only after
		// they have run.
		SendMessage(kOnDragDropEnd, UICamera.hoveredObject, SendMessageOptions.DontRequireReceiver);
		
		mTouchID = int.MinValue;
	}
}
