using UnityEngine;

/// <summary>
/// A value between minValue and maxValue that touches move: a drag moves it with the finger (dragScale
/// value per pixel, along the scroller's axis), the wheel by a share of a page, and letting go settles it
/// on the nearest page when pages are pageAt apart. Every change is told through valueChanged.
/// </summary>
public class BaseScroller : MonoBehaviour
{
	public delegate void ValueChangedDelegate(BaseScroller scroller);
	public event ValueChangedDelegate valueChanged;

	public bool isHorizontal = true;
	public float minValue;
	public float maxValue;
	public float pageAt;
	public float dragScale = 1f;
	/// <summary>
	/// Seconds that AnimateValue takes to reach its value.
	/// </summary>
	public float animationTime = 0.25f;

	private float mValue;
	private bool animating;
	private float animateFrom, animateTo, animateStart;

	public float value
	{
		get { return mValue; }
		set { SetValue(value); }
	}

	public virtual void Start()
	{
	}

	protected virtual void SetValue(float value)
	{
		mValue = Mathf.Clamp(value, minValue, maxValue);
		if (valueChanged != null) valueChanged(this);
	}

	public void AnimateValue(float value)
	{
		animateFrom = mValue;
		animateTo = Mathf.Clamp(value, minValue, maxValue);
		animateStart = Time.time;
		animating = true;
	}

	public void JumpToValue(float value)
	{
		animating = false;
		SetValue(value);
	}

	public void SetPage(int page)
	{
		JumpToValue(minValue + page * pageAt);
	}

	public void Press(bool isPressed)
	{
		animating = false;
		if (!isPressed && pageAt > 0f) AnimateValue(minValue + Mathf.Round((mValue - minValue) / pageAt) * pageAt);
	}

	/// <summary>
	/// Dragging left or up shows what lies further right or down.
	/// </summary>
	public void Drag(Vector2 delta)
	{
		animating = false;
		SetValue(mValue + (isHorizontal ? -delta.x : delta.y) * dragScale);
	}

	/// <summary>
	/// Rolling the wheel up goes back.
	/// </summary>
	public void Scroll(float delta)
	{
		AnimateValue(mValue - delta * pageAt);
	}

	/// <summary>
	/// A value left outside bounds that have since shrunk is brought back within them.
	/// </summary>
	void Update()
	{
		if (!animating && mValue != Mathf.Clamp(mValue, minValue, maxValue)) AnimateValue(mValue);
		if (!animating) return;
		float t = animationTime > 0f ? (Time.time - animateStart) / animationTime : 1f;
		if (t >= 1f) animating = false;
		SetValue(Mathf.Lerp(animateFrom, animateTo, t));
	}
}
