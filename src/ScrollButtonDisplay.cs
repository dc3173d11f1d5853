using UnityEngine;

/// <summary>
/// Simple script that hides the scroll button of a scroller when the scroller is already at that end.
/// Note: Not generic, an alternate scroller scrip would need an alternate script
/// </summary>
public class ScrollButtonDisplay : MonoBehaviour
{
	public BaseScroller scroller;
	public GameObject leftScollerButton;
	public GameObject rightScollerButton;

	void Start()
	{
		// Called once at start so the buttons are correct before any scroll event.
		PageValueChanged(scroller);
		scroller.valueChanged += PageValueChanged;
	}
	
	void OnDestroy()
	{
		scroller.valueChanged -= PageValueChanged;
	}

	void PageValueChanged(BaseScroller returnScroller)
	{
		if(leftScollerButton != null)
		{
			// Hidden within half a page of the end. Left is tied to maxValue and right to
			// minValue.
			if(scroller.value > scroller.maxValue - (scroller.pageAt/2))
			{
				leftScollerButton.SetActive(false);
			}
			else
			{
				leftScollerButton.SetActive(true);
			}
		}
		if(rightScollerButton != null)
		{
			if(scroller.value < scroller.minValue + (scroller.pageAt/2))
			{
				rightScollerButton.SetActive(false);
			}
			else
			{
				rightScollerButton.SetActive(true);
			}
		}
	}
}
