/*
 * Tracks which of the profile's heroes count as new, as a map from hero id to a flag that
 * PlayerPrefs stores as key=value pairs joined by commas. Init defers to the startup manager's
 * callback, which loads the map, subscribes to profile updates and merges the current profile
 * once. Marking a hero old clears its flag, saves, and raises OnHeroMarkedAsOld so badges can
 * react.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TaltaDor;
using TaltaDor.DataModel;
using TaltaDor.Profile;

public class NewHeroManager : Singleton<NewHeroManager>
{
	#region Event Delegates
	public delegate void HeroMarkedAsOldDelegate (CharacterId characterId);
	#endregion

	#region Events
	/// <summary>
	/// Starts with a no-op handler, so the event has a subscriber even before any badge attaches.
	/// </summary>
	public event HeroMarkedAsOldDelegate OnHeroMarkedAsOld = delegate(CharacterId obj) {};
	#endregion

	#region Members

	private Dictionary<string, bool> _newHeros = new Dictionary<string, bool> ();
	private readonly string NewHeroDictionaryKey = "new_hero_dict";
	#endregion

	#region ctor
	public NewHeroManager ()
	{
	}
	#endregion

	#region private functions

	private bool isFirstLaunch {
		get {
			return _newHeros.IsNullOrEmpty();
		}
	}

	public void Init ()
	{
		Singleton<StartupManager>.Instance.Callback(InitImpl);
	}

	private void InitImpl ()
	{
		LoadFromCache ();
		Singleton<SessionManager>.Instance.ProfileUpdated += ResetWithProfile;

		//reset on first load
		ResetWithProfile (Singleton<SessionManager>.Instance.UserProfile);
	}
	
	private void LoadFromCache ()
	{
		string cacheValue = PlayerPrefs.GetString (NewHeroDictionaryKey);
		Log.Debug("Loading New Hero Dictionary = {0}", cacheValue);
		if (string.IsNullOrEmpty (cacheValue)) {
			_newHeros = new Dictionary<string, bool> ();
		} else {
			_newHeros = cacheValue.ToDictionaryOfStringAndBool (keyValueDelim: '=', pairDelim: ',');
		}
	}
	
	private void SaveToCache ()
	{
		string cacheValue = _newHeros.ToSavableString(keyValueDelim: '=', pairDelim: ',');
		Log.Debug("Saving New Hero Dictionary = {0}", cacheValue);
		PlayerPrefs.SetString (NewHeroDictionaryKey, cacheValue);
		PlayerPrefs.Save ();
	}

	private void ResetWithProfile (Profile profile)
	{
		// This is captured before the loop because the first Add makes the map non-empty. With an
		// empty map, all three heroes of a profile are stored as not new. Checked inside the loop,
		// only the first would be.
		bool isFirstLaunch = _newHeros.IsNullOrEmpty ();
		bool hasNewHeros = false;
		foreach (var heroId in profile.Characters.Keys) {
			if (!_newHeros.ContainsKey (heroId)) {
				hasNewHeros = true;
				// For example, if the map holds "a" and the profile gains "b" outside the squad,
				// "b" is stored as new.
				_newHeros.Add (heroId, !isFirstLaunch && !profile.Squad.Contains(heroId));
			}
		}
		
		// The map is saved only when an entry was added.
		if (hasNewHeros)
			SaveToCache ();
	}

	#endregion

	#region public funcs

	public bool IsHeroNew (CharacterId characterId)
	{
		if (!characterId.isValid)
			return false;

		bool isHeroNew = false;
		if (_newHeros.TryGetValue (characterId.Value, out isHeroNew)) {
			return isHeroNew;
		} else {
			return false;
		}
	}

	/// <summary>
	/// An id not in the map is added as false, so a later ResetWithProfile cannot mark it new.
	/// </summary>
	public void MarkHeroAsOld (CharacterId characterId, bool saveToCache = true)
	{
		if (!characterId.isValid)
			return;

		bool valueChange = false;
		if (_newHeros.ContainsKey (characterId.Value)) {
			// If the hero is already old, the method returns without saving and without raising
			// the event.
			if(!_newHeros[characterId.Value])
				return;

			valueChange = true;
			_newHeros [characterId.Value] = false;
		} else {
			valueChange = true;
			_newHeros.Add(characterId.Value, false);
		}

		// Batch callers pass false and save once afterwards. The event below still fires for each
		// hero.
		if(saveToCache && valueChange)
			SaveToCache ();

		if(OnHeroMarkedAsOld != null)
			OnHeroMarkedAsOld (characterId);
	}

	public void MarkHeroesAsOld (params CharacterId[] characterIds)
	{
		foreach (var heroId in characterIds) {
			MarkHeroAsOld (heroId, false);
		}
		
		// This saves even when none of the heroes changed.
		SaveToCache ();
	}

	public void MarkHeroesAsOld (params string[] characterIds)
	{
		foreach (var heroId in characterIds) {
			MarkHeroAsOld (heroId, false);
		}
		
		SaveToCache ();
	}

	public int NewHeroCount {
		get {
			int newHeroCount = 0;
			foreach(bool isNew in _newHeros.Values)
				if(isNew)
					newHeroCount++;
			return newHeroCount;
		}
	}
	#endregion
}
