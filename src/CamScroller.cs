using UnityEngine;

/// <summary>
/// Scrolls the camera on this object over the contents. The value is how far the view's leading edge
/// lies from the contents' origin, in contents units, rightwards or downwards; the view's size comes
/// from the camera's orthographic size and the contents' scale.
/// </summary>
public class CamScroller : BaseScroller
{
	public Transform contents;

	public Vector3 camSize
	{
		get
		{
			Camera cam = GetComponent<Camera>();
			if (cam == null || contents == null) return Vector3.zero;
			float height = 2f * cam.orthographicSize;
			Vector3 scale = contents.lossyScale;
			return new Vector3(height * cam.aspect / scale.x, height / scale.y, 0f);
		}
	}

	public bool validSize
	{
		get
		{
			Vector3 size = camSize;
			return size.x > 0f && size.y > 0f;
		}
	}

	/// <summary>
	/// Corners of the view in contents space, with y negative downwards.
	/// </summary>
	public Vector3 topLeftContentPosition
	{
		get { return isHorizontal ? new Vector3(value, 0f, 0f) : new Vector3(0f, -value, 0f); }
	}

	public Vector3 botRightContentPosition
	{
		get
		{
			Vector3 size = camSize;
			return topLeftContentPosition + new Vector3(size.x, -size.y, 0f);
		}
	}

	public override void Start()
	{
		base.Start();
		SyncBounds();
	}

	/// <summary>
	/// Brings the value within the bounds as they are now, and the camera with it.
	/// </summary>
	public void SyncBounds()
	{
		SetValue(value);
	}

	protected override void SetValue(float value)
	{
		base.SetValue(value);
		if (!validSize) return;
		Vector3 centre = contents.TransformPoint((topLeftContentPosition + botRightContentPosition) / 2f);
		transform.position = new Vector3(centre.x, centre.y, transform.position.z);
	}
}
