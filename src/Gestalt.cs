using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Static flags and paths are filled in by Awake, so they hold their defaults until this singleton
/// has awoken.
/// </summary>
public class Gestalt : Singleton<Gestalt>
{
	/// <summary>
	/// Values are distinct bits so OSType can be combined with | and tested with &amp;.
	/// </summary>
	public enum OSType {
		Android = 1,
		iPhone = 2,
		DesktopPhoneEmulator = 4,
	};
	/// <summary>
	/// Before Awake runs both Android and iPhone bits are set, so IsAndroid and IsIPhone both
	/// return true until ReadCurrentPlatform narrows it.
	/// </summary>
	public static OSType osType = OSType.Android | OSType.iPhone;
 
	// Return true when iPhone or IPad both
	public static bool IsAndroid { get { return (osType & OSType.Android) == OSType.Android; } }
	public static bool IsIPhone { get { return (osType & OSType.iPhone) == OSType.iPhone; } }
	public static bool IsEmulator { get { return (osType & OSType.DesktopPhoneEmulator) == OSType.DesktopPhoneEmulator; } }

	public static string persistentDataPath;
	public static string streamingAssetsPath;
	public enum Platform
	{
		Current = 0,
		iOS,
		Droid,
		DesktopEmulator,
	}
	public static Platform platform;

	public static Platform[] curPlatform = new Platform[1];


	// Allow a list of platforms as well as "current"--which will toggle
	// whether the file is saved in the iOS or Android folder. Normally
	// you would have Current in this, but on the other hand if you
	// *want* it to save it to both folders then include such a list.
	//
	// if multiple, put current first in the list.
	public static Platform[] allPlatforms
	{
		get { return RationalizePlatformList((Platform[]) Enum.GetValues (typeof(Platform))); }
	}


	/// <summary>
	/// Always answers Droid regardless of the platform read in Awake.
	/// </summary>
	public static Platform GuessCurrentPlatform()
	{
		return Platform.Droid;
	}
	
	public static Platform[] RationalizePlatformList( Platform[] src )
	{
		// Lists without Current are returned untouched, duplicates included.
		int curIndex = System.Array.FindIndex(src, item => item == Platform.Current);
		
		if( curIndex < 0 )
		{
			return src;
		}
		
		// Weed out duplicates
		Dictionary<Platform, int> platformDictionary = new Dictionary<Platform, int>();
		foreach( Platform item in src )
		{
			Platform resolved = item;
			
			// replace current with the platform we know we're on
			if( item == Platform.Current )
			{
				resolved = GuessCurrentPlatform();
			}
			
			platformDictionary[ resolved ] = 1;
		}
		
		// put them back in a list of their own length
		src = new Platform[ platformDictionary.Count ];
		platformDictionary.Keys.CopyTo( src, 0 );
		
		Platform myPlatform = GuessCurrentPlatform();
		// make sure iPad or iPhone matches what we're on
		System.Array.Sort( src, (x, y) => { return (x == myPlatform ? 0 : 1) - (y == myPlatform ? 0 : 1); } );	// Platform.Current will get replaced, so it's not important
		
		return src;
	}
	
	/// <summary>
	/// Resolves Current to the guessed platform; any other value passes through unchanged.
	/// </summary>
	public static Platform GuessCurrentPlatform( Platform p )
	{
		if( p != Platform.Current )
		{
			return p;
		}
		
		return GuessCurrentPlatform();
	}

	/* Awake is called before any Start functions */
	protected virtual void Awake()
	{
		persistentDataPath = Application.persistentDataPath;
		streamingAssetsPath = Application.streamingAssetsPath;

		ReadCurrentPlatform();
	}

	void    	ReadCurrentPlatform()
	{
		switch( Application.platform )
		{
		case RuntimePlatform.Android:
			osType = OSType.Android;
			platform = Platform.Droid;
			break;

		case RuntimePlatform.IPhonePlayer:
			osType = OSType.iPhone;
			platform = Platform.iOS;
			break;

		case RuntimePlatform.WindowsEditor:
		case RuntimePlatform.WindowsPlayer:
		case RuntimePlatform.OSXEditor:
		case RuntimePlatform.OSXPlayer:
		case RuntimePlatform.LinuxPlayer:
			osType = OSType.DesktopPhoneEmulator;
			platform = Platform.DesktopEmulator;
			break;

		default:
			// Unknown platforms leave osType and platform as they were, so the combined default
			// flags can persist.
			Log.Error("StartupManager.ReadCurrentPlatform: unknown platform: " + Application.platform);
			break;
		}
	}
}
