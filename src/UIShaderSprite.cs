/*
 * Draws a sprite with its atlas material rebuilt around a chosen shader, fetched from
 * UIShaderSpriteCache and fetched again when the widget is marked changed. Without a shader, it
 * uses the atlas's own material.
 */
using UnityEngine;

public class UIShaderSprite : UISprite
{
	[HideInInspector]
	[SerializeField]
	Shader _shader;
	
	Material _material;
	
	public override Material material
	{
		get
		{
			if(atlas != null && _shader != null)
			{
				if(_material == null || mChanged)
				{
					_material = UIShaderSpriteCache.Get(atlas, _shader);
				}
				return _material;
			}
			
			return atlas != null ? atlas.spriteMaterial : null;
		}
	}
	
	public void SetShader(Shader shd)
	{
		_shader = shd;
		
		// Rebuilding the panel's draw calls makes it pick up the new material.
		panel.RebuildAllDrawCalls();
	}
}
