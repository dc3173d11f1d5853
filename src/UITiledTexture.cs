/*
 * Tiles a texture across the widget: before each fill, the UV rect is sized as the widget size
 * times mScale, and offset moves the rect's origin.
 */
using UnityEngine;

public class UITiledTexture : UITexture
{
	[HideInInspector][SerializeField] protected Vector2	mScale = new Vector2(0.1f, 0.1f);
	
	public Vector2 offset
	{
		get { return mRect.position; }
		set { if (mRect.position != value) { mRect.position = value; MarkAsChanged(); } }
	}
	
	public Vector2 scale
	{
		get { return mScale; }
		set { if (mScale != value) { mScale = value; MarkAsChanged(); } }
	}
	
	public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		// Update the texture rectangle
		mRect.width  = width  * mScale.x;
		// For example, a height of 50 with scale.y 0.1 gives a UV height of 5, which spans the
		// texture five times.
		mRect.height = height * mScale.y;
		
		base.OnFill(verts, uvs, cols);
	}
}
