/*
 * Fills the popup's labels from its StandardPopupDataModel on start, animates the popup in, and
 * closes it before running the model's action for the pressed button. When the left label is
 * empty, the left button is hidden and the right button is unanchored and centred horizontally. In
 * that case the left button and the hardware back button act as the right button. All open tweens
 * are inserted at time zero, so the frame's scale-up and every fade-in play together.
 */
using UnityEngine;
using Holoville.HOTween;

public class StandardPopupController : PopupController
{	
	public UILabel title;
	public UILabel message;
	public GameObject leftButton;
	public UILabel leftLabel;
	public GameObject rightButton;
	public UILabel rightLabel;
	
	public Transform frameRoot;
	public UISprite overlay;
	public float animationTime = 0.2f;  
	
	protected StandardPopupDataModel model;
	
	#region SceneController implementation

	public virtual void Start ()
	{
		model = sceneModel as StandardPopupDataModel;
		// With no StandardPopupDataModel, Start returns before the labels, the animation and the
		// extra setup hook.
		if (model == null) return;
		
		if (title != null)
		{
			title.text = model.title;
		}
		
		if (message != null)
		{
			// A null message becomes an empty string; the other labels take the model's strings as
			// they are.
			message.text = model.message != null ? model.message : "";
		}
		
		if (leftLabel != null)
		{
			leftLabel.text = model.leftLabel;
		}
		
		if (rightLabel != null)
		{
			rightLabel.text = model.rightLabel;
		}
		
		// The single-button layout needs both button references; if either is missing, the buttons
		// keep their authored layout.
		if (string.IsNullOrEmpty(model.leftLabel) && leftButton != null && rightButton != null)
		{
			leftButton.SetActive(false);
			UIWidget rightWidgetForWidthAdjust = rightButton.GetComponent<UIWidget>();
			if (rightWidgetForWidthAdjust != null)
			{
				// Clearing the anchor keeps the right button's anchors from repositioning it, so
				// the x = 0 set next holds.
				rightWidgetForWidthAdjust.SetAnchor((GameObject)null);
			}
			rightButton.transform.localPosition = new Vector3(0, rightButton.transform.localPosition.y, rightButton.transform.localPosition.z);
		}
		
		if (frameRoot == null)
		{
			Log.Error("Null frameRoot in StandardPopupController.Start");
		}
		else
		{
			Sequence anim = new Sequence();
			
			// HOTween.From tweens from the given values to the current ones, so the frame grows
			// from half its x and y scale to full size over animationTime, with z unchanged.
			anim.Insert(0, HOTween.From(frameRoot, animationTime,
										new TweenParms().Prop("localScale", new Vector3(frameRoot.localScale.x / 2, frameRoot.localScale.y / 2, frameRoot.localScale.z))
										));
			
			if (overlay != null)
			{
				anim.Insert(0, HOTween.From(overlay, animationTime, "alpha", 0));
			}
			
			if (message != null)
			{
				anim.Insert(0, HOTween.From(message, animationTime, "alpha", 0));
			}
			
			UIWidget[] widgets = frameRoot.GetComponentsInChildren<UIWidget>();
			foreach (UIWidget widget in widgets)
			{
				anim.Insert(0, HOTween.From(widget, animationTime, "alpha", 0));
			}
			
			anim.Play();
		}

		// Runs after the labels, layout and animation are set, so extra setup handlers can
		// override any of them.
		model.CallExtraStart(this, model);
	}
	
	public virtual void OnLeftButton()
	{
		// With no left label the left button is hidden, so this branch is reached mainly through
		// OnHardwareBackButton and behaves as the right button.
		if (string.IsNullOrEmpty(model.leftLabel))
		{
			OnRightButton();
			return;
		}
		// The popup closes before the action runs, and either action may be null.
		Close();
		if(model.leftAction != null)
			model.leftAction();
	}
	
	public virtual void OnRightButton()
	{
		Close();
		if(model.rightAction != null)
			model.rightAction();
	}

	public virtual void OnDismissButton()
	{
		Close();
	}
	
	#endregion
	
	public override bool OnHardwareBackButton ()
	{
		OnLeftButton();
		return true;
	}
}
