/*
 * Shares one material per atlas and shader pair: Get copies the atlas sprite material, swaps in
 * the shader, and stores the copy under the two instance IDs. Both the holder component and each
 * material are held through weak references. A holder or material that has been collected or
 * destroyed is therefore rebuilt on the next call, and a rebuilt holder starts with an empty
 * cache.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIShaderSpriteCache : MonoBehaviour
{
	private static System.WeakReference _instance;
	
	private Dictionary<int, Dictionary<int, WeakReference>> _cache = new Dictionary<int, Dictionary<int, WeakReference>>();
	
	private static UIShaderSpriteCache Instance
	{
		get
		{
			
			UIShaderSpriteCache cache;
			// Unity's == treats a destroyed component as null, so a destroyed holder is replaced
			// by a new GameObject and component.
			if (_instance == null || !_instance.IsAlive || (cache=(UIShaderSpriteCache)_instance.Target) == null)
			{
				GameObject go = new GameObject("UIShaderSpriteCache");
				
				cache = go.AddComponent<UIShaderSpriteCache>();
				
				_instance = new WeakReference(cache);
			}
			
			return cache;
		}
	}
	
	public static Material Get(UIAtlas atlas, Shader shader)
	{
		if(atlas == null) throw new ArgumentNullException("atlas");
		if(shader == null) throw new ArgumentNullException("shader");
		
		Dictionary<int, WeakReference> atlasDict;
		if(!Instance._cache.TryGetValue(atlas.GetInstanceID(), out atlasDict))
		{
			atlasDict = new Dictionary<int, WeakReference>();
			
			Instance._cache[atlas.GetInstanceID()] = atlasDict;
		}
		
		WeakReference matRef;
		Material mat;
		// A missing entry, a collected reference or a destroyed material all lead to a new
		// material that overwrites the stale entry.
		if(!atlasDict.TryGetValue(shader.GetInstanceID(), out matRef) || !matRef.IsAlive || (mat=(Material)matRef.Target) == null)
		{
			mat = new Material(atlas.spriteMaterial);
			
			mat.shader = shader;
			
			matRef = new WeakReference(mat);
			
			atlasDict[shader.GetInstanceID()] = matRef;
		}
		
		return mat;
	}
}
