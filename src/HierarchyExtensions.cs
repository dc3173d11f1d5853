/*
 * Extension and static helpers over Unity's transform hierarchy: logging an indented dump of the
 * scene, parenting and instantiating objects while keeping their local pose, finding children by
 * name, dotted path, activity or component type, and building or hiding numbered clones of a
 * template. LogState starts a walk at each parentless object and recurses through InternalLog,
 * which appends lines to one shared list that is logged at the end. The Transform and GameObject
 * overloads of InstantiateAsChild all route into the GameObject-to-GameObject version, which
 * relies on MakeChild, and CreateOrInstantiateAsTemplate and CloneAsSibling build on that path.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A few utility functions for dealing with the scene hierarchy.
/// </summary>
public static class HierarchyExtensions 
{
    public enum LogMode 
	{ 
		Basic, 
		Layers, 
		Components, 
	}
	private static readonly bool kShowPaths = false;
	private static readonly string kNextIndent = "    ";
    private static readonly char NameChildDelimiter = '.';

    /// <summary>
    /// Recurses up to the root before appending its own name, so object "C" under "B" under root
    /// "A" yields "A/B/C".
    /// </summary>
    public static string PathName( this GameObject go )
    {
        Transform t = go.transform;
        if( t.parent != null )
        {
            return PathName( t.parent.gameObject ) + "/" + go.name;
        }

        return go.name;
    }

	/// <summary>
	/// Display a nicely indented graph of the current scene
	/// from the root.
	/// </summary>
	/// <param name='mode'>
	/// How much to show: names only, also layers other than 0 (default), or also components.
	/// </param>
    public static void LogState( LogMode mode = LogMode.Basic )
    {
        List<string> dump = new List<string>();
        string indent = string.Empty;
		foreach( GameObject go in GameObject.FindObjectsOfType<GameObject>() )
		{
			Transform root = go.GetComponent<Transform>();

			if( root == null )
			{
				dump.Add( string.Format( "{0}{1} with no transform", indent, go.name ) );
			}
			else if( root.parent != null )	// we'll get to all the other ones later
			{
				continue;
			}
			else
			{
				InternalLog( root, mode, indent, dump );
			}
		}

        Log.Debug( "Hierarchy:" );
        foreach( string s in dump )
        {
            Log.Debug( s );
        }
    }

	private static void InternalLog( Transform parent, LogMode mode, string indent, List<string> dump )
	{
		GameObject go = parent.gameObject;
		string layerText = string.Empty;

		// LogMode values are ordered, so Components mode also shows layers; layer 0 is left out to
		// keep the dump short.
		if( mode >= LogMode.Layers && go.layer != 0 )
		{
			layerText = " (" + LayerMask.LayerToName( go.layer ) + ")";
		}

		// The format indices place the layer text ({3}) before the disabled marker ({2}), giving
		// lines such as "    Door (Walls) (disabled)".
		dump.Add( string.Format( "{0}{1}{3}{2}",
		                         indent,
		                         kShowPaths ? go.PathName() : go.name,
		                         go.activeSelf ? string.Empty : " (disabled)",
		                         layerText ) );

		// Each level adds four spaces. Strings are immutable, so this does not change the indent
		// that the caller passes to this object's siblings.
		indent += kNextIndent;

		if( mode >= LogMode.Components )
		{
			InternalLog( go, mode, indent, dump );
		}

		foreach( Transform child in parent )
		{
			InternalLog( child, mode, indent, dump );
		}
	}

	private static void InternalLog( GameObject go, LogMode mode, string indent, List<string> dump )
	{
	}

	public static void MakeChild( this Transform transform, Transform child )
	{
		// Local values are captured before reparenting because setting parent keeps the world pose
		// and recomputes the local values. Restoring them gives the child the same local offset,
		// rotation and scale relative to its new parent.
		Vector3 reset_position = child.localPosition;
		Vector3 reset_scale = child.localScale;
		Quaternion reset_rotation = child.localRotation;

		child.transform.parent = transform;
		child.localScale = reset_scale;
		child.localPosition = reset_position;
		child.localRotation = reset_rotation;
	}
	
	public static GameObject InstantiateAsChild( this GameObject parent, GameObject prefab )
	{
		// The as-cast gives null when the clone is not a GameObject; the Transform overloads pass
		// that null on instead of dereferencing it.
		GameObject go = UnityEngine.Object.Instantiate( prefab ) as GameObject;

		if( go == null )
			return null;

		parent.transform.MakeChild( go.transform );

		return go;
	}

	public static GameObject InstantiateAsChild( this Transform parent, GameObject prefab )
	{
		return parent.gameObject.InstantiateAsChild( prefab );
	}

	public static Transform  InstantiateAsChild( this GameObject parent, Transform prefab )
	{
		GameObject	go = parent.InstantiateAsChild( prefab.gameObject );
		if( go == null )
			return null;
		return go.transform;
	}

	public static Transform  InstantiateAsChild( this Transform parent, Transform prefab )
	{
		GameObject	go = parent.gameObject.InstantiateAsChild( prefab.gameObject );
		if( go == null )
			return null;
		return go.transform;
	}

	public static void DestroyChildren( this Transform parent )
	{
		// Child 0 is detached before it is destroyed. Destroy is deferred to the end of the frame,
		// so without unparenting childCount would not drop and this loop would never end.
		while( parent.childCount > 0 )
		{
			Transform	xf = parent.GetChild( 0 );

			xf.parent = null;

			UnityEngine.Object.Destroy( xf.gameObject );
		}
	}

	public static void AddLocalPosition( this Transform transform, Vector3 delta )
	{
		Vector3 localPosition = transform.localPosition;
		localPosition += delta;
		transform.localPosition = localPosition;
	}

	/// <summary>
	/// SetActive is called only on direct children; deeper descendants follow them through
	/// activeInHierarchy but keep their own activeSelf.
	/// </summary>
	public static void SetChildrenActiveRecursively( this GameObject gameObject, bool active )
	{
		foreach( Transform child in gameObject.transform )
		{
			child.gameObject.SetActive( active );
		}
	}

    public static Transform FindFirstInactiveChild( this Transform transform )
    {
        foreach( Transform child in transform )
        {
            // Only the child's own flag is tested, so a child under an inactive ancestor can still
            // be skipped as active; the first match in sibling order is returned.
            if( !child.gameObject.activeSelf )
                return child;
        }

        return null;
    }

    public static Transform FindFirstInactiveChild( this GameObject gameObject )
	{
		return gameObject.transform.FindFirstInactiveChild();
    }

	public static T FindChild<T>(this Transform parent, string name) where T : Component
	{
		// A missing child returns null instead of failing on GetComponent.
		Transform child = parent.FindChild( name );

		if( child == null )
			return null;

		return child.GetComponent<T>();
	}

    public static T FindChildByFullName<T>( this Transform parent, string fullName ) where T : Component
    {
        Transform child = FindChildByFullName( parent, fullName );
        
        return child == null ? null : child.GetComponent<T>();
    }

    public static Transform FindChildByFullName( this Transform parent, string fullName )
    {
        // A name such as "Panel.Button.Label" descends one level per segment; a missing segment
        // sets ret to null, and the next pass returns null.
        string[] names = fullName.Split(NameChildDelimiter);
        if( names.IsNullOrEmpty() )
        {
            return null;
        }
        
        Transform ret = parent;
        for( int i = 0; i < names.Length; ++ i )
        {
            if( ret == null )
            {
                return null;
            }
            
            ret = ret.FindChild(names[i]);
        }
        
        return ret;
    }

	public static T FindComponent<T>(this Transform parent) where T : Component
	{
		// Depth-first preorder: the parent's own component wins, and each child's whole subtree is
		// searched before the next sibling.
		T component = parent.GetComponent<T>();

		if( component != null )
			return component;

		foreach( Transform child in parent )
		{
			component = child.FindComponent<T>();

			if( component != null )
				return component;
		}

		return null;
	}

	public static T FindComponent<T>(this GameObject parent) where T : Component
	{
		return parent.transform.FindComponent<T>();
	}

	public static T FindComponent<T>(this Component parent) where T : Component
	{
		return parent.transform.FindComponent<T>();
	}

	public static List<Transform> ToList( this Transform parent )
	{
		List<Transform> list = new List<Transform>( parent.childCount );

		foreach( Transform c in parent )
		{
			list.Add( c );
		}

		return list;
	}

	public static Transform[] ToArray( this Transform parent )
	{
		Transform[]   list = new Transform[ parent.childCount ];

		int i = 0;
		foreach( Transform c in parent )
		{
			list[ i ] = c;
			i ++;
		}

		return list;
	}

	public static List<T> GetInterfacesInGameObject<T>( this GameObject obj) where T : class
	{
		List<T> list = new List<T>();
		
		// The as-cast lets T be an interface implemented by any component; components that don't
		// implement it are skipped.
		foreach( Component mb in obj.GetComponents<Component>() )
		{
			T component = mb as T;
			
			if( component != null )
			{
				list.Add( component );
			}
		}
		
		return list;
	}

	public static T GetInterfaceInGameObject<T>( this GameObject obj) where T : class
	{
		foreach( Component mb in obj.GetComponents<Component>() )
		{
			T component = mb as T;
			
			if( component != null )
				return component;
		}
		
		return null;
	}

	public static void  BroadcastToAll( string message, object param = null )
	{
		GameObject[]	gos = (GameObject[]) GameObject.FindObjectsOfType( typeof( GameObject ) );

		foreach (GameObject go in gos) 
		{
			// Only roots are messaged, because BroadcastMessage already descends into children, so
			// each object is reached once. The go check skips destroyed objects, and
			// DontRequireReceiver avoids an error when nothing handles the message.
			if (go && (go.transform.parent == null))
				go.gameObject.BroadcastMessage (message,param,SendMessageOptions.DontRequireReceiver);
		}
	}

	// Do what you like with what is returned, except recycle it.
	public static GameObject[]    CreateOrInstantiateAsTemplate( this GameObject template, int count, string pattern = "item{0:00}" )
	{
		// The template must have a parent, because clones are created under it and their names are
		// looked up there.
		GameObject[]   result = new GameObject[count];
		
		// Find the original to copy from
		Transform   parentXf = template.transform.parent;
		GameObject  holder = parentXf.gameObject;
		
		// Instantiate as many as we haven't already got
		int i = 0;
		for( ; i < count; i ++ )
		{
			GameObject item = null;
			// With pattern "item{0:00}" and count 3, the names item00, item01 and item02 are
			// looked up. An existing child with that name is reused and reactivated, and a missing
			// one is cloned from the template.
			string name = string.Format( pattern, i );
			Transform ox = parentXf.FindChild( name );
			if( ox != null )
			{
				item = ox.gameObject;
			}
			else
			{
				// We need to add one of these to the list now.
				item = holder.InstantiateAsChild( template );
				item.name = name;
			}
			
			item.SetActive(true);
			
			result[ i ] = item;
		}
		
		// Anything that was leftover must go
		count = parentXf.childCount;
		for( ; i < count; i ++ )
		{
			string name = string.Format( pattern, i );
			Transform ox = parentXf.FindChild( name );
			if( ox != null )
			{
				ox.gameObject.SetActive(false);
			}
		}
		
		return result;
	}

	public static GameObject CloneAsSibling( this GameObject template, bool activate = true )
	{
		// The clone goes under the template's parent, which must exist, and MakeChild keeps the
		// template's local pose on the clone.
		GameObject	go = template.transform.parent.gameObject.InstantiateAsChild( template );
		go.SetActive( activate );

		return go;
	}

    /// <summary>
    /// Initialize the specified transform by setting its parent to the one specified,
    /// the scale to (1,1,1), rotation to (0,0,0), and local position to (0,0,0).
    ///
    /// Another way to put it is this will cause the specified transform to mimic its
    /// new parent.
    /// </summary>
    /// <param name="transform">Transform.</param>
    /// <param name="parent">Parent.</param>
    public static void  InitTransform( this Transform transform, Transform parent = null )
    {
        transform.parent = parent;
        transform.localScale = Vector3.one;
        transform.localRotation = Quaternion.identity;
        transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Gets all the children recursively of the specified parent.
    /// </summary>
    /// <returns>The list of all children recursively.</returns>
    /// <param name="parent">Parent {from which to get all the children recursively}.</param>
    public static Transform[]   GetAllChildrenRecursively( this Transform parent )
    {
        List<Transform> ret = new List<Transform>();
        AddChildrenToList( parent, ret );
        return ret.ToArray();
    }

    private static void AddChildrenToList( Transform parent, List<Transform> ret )
    {
        // Preorder: each child is added just before its own descendants, and the starting parent
        // itself is never added.
        foreach( Transform child in parent )
        {
            ret.Add( child );
            AddChildrenToList( child, ret );
        }
    }
}
