using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Mobage name cache.
/// Caches the names of the Mobage user ids as we discover them
/// </summary>
public class MobageNameCache : Singleton<MobageNameCache>
{
	// Keeps the mapping of mobage id -> name
	public Dictionary<long, string> cache = new Dictionary<long, string>();

	/// <summary>
	/// Drops the cache on low memory events
	/// </summary>
	public void OnLowMemory()
	{
		// A new dictionary is assigned instead of clearing, so anyone holding the old reference
		// keeps the stale entries.
		cache = new Dictionary<long, string>();
	}
}
