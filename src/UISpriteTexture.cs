/*
 * Mirrors a reference UISprite onto this object's UITexture. The texture, UV rect and, optionally,
 * colour are copied on Awake and on every Update, in the editor too, and the texture is enabled
 * only when the sprite has one. The sprite is hidden unless _isOverlay is set, and OnDisable
 * reverses that, so a non-overlay sprite shows again.
 */
using UnityEngine;

[RequireComponent(typeof(UITexture))]
[ExecuteInEditMode]
public class UISpriteTexture : MonoBehaviour
{
	[SerializeField]
	private UISprite _referenceSprite;
	
	public UISprite referenceSprite 
	{
		set
		{
			_referenceSprite = value;
			
			if(_referenceSprite != null)
			{
				UpdateTexture();
			}
		}
	}
	
	[SerializeField]
	private bool _copyColor = true;
	
	[SerializeField]
	private bool _isOverlay;
	
	private UITexture _uiTexture;
	
	
	void Awake()
	{
		_uiTexture = GetComponent<UITexture>();
		
		referenceSprite = _referenceSprite;
	}
	
	void OnDestroy()
	{
		// Setting null skips UpdateTexture, so the sprite keeps the enabled state last given to
		// it.
		referenceSprite = null;
	}
	
	void Update()
	{
		// Passing the field back through the setter reruns UpdateTexture every frame, so later
		// changes to the sprite are followed.
		referenceSprite = _referenceSprite;
	}
	
	void OnDisable()
	{
		if(_referenceSprite != null)
		{
			_referenceSprite.enabled = !_isOverlay;
		}
	}
	
	private void UpdateTexture()
	{
		_uiTexture.mainTexture = _referenceSprite.mainTexture;
		_uiTexture.uvRect = _referenceSprite.outerUvs;
		
		if(_copyColor)
		{
			_uiTexture.color = _referenceSprite.color;
		}
		
		_uiTexture.enabled = _referenceSprite.mainTexture != null;
		_referenceSprite.enabled = _isOverlay;
	}
}
