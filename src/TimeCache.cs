/*
 * Keeps a per-second countdown of each side-mission hero's remaining time, seeded from the user
 * profile and advanced every frame. Once startup calls InitImpl, the cache subscribes to profile
 * updates and re-syncs from each profile's millisecond values. Update subtracts frame time from
 * each entry, writes the result back into the profile, and drops entries that reach zero or whose
 * hero has left the profile. GetHeroDeployedTimeLeft reads the cache and returns 0 for heroes it
 * does not hold.
 */
using TaltaDor.DataModel;
using TaltaDor.Profile;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TimeCache : Singleton<TimeCache>
{
    /// <summary>
    /// Keys are formatted side-mission keys and values are seconds left.
    /// </summary>
    private Dictionary<string, float> _localTimes = new Dictionary<string, float>();
    /// <summary>
    /// Starts true, so Update does nothing until the first profile sync has run.
    /// </summary>
    private bool _settingWithProfile = true;
    private readonly string SideMissionTimeLeftKeyFormat = "side_mission_time_left_{0}";

    private string CharacterIdFromKey(string key)
    {
        // Strips the format's fixed prefix, so "side_mission_time_left_42" becomes "42".
        return key.Replace(SideMissionTimeLeftKeyFormat.Replace("{0}", string.Empty), string.Empty);
    }

    public void Init()
    {
        // Subscribing and seeding are handed to StartupManager as a callback rather than run here.
        Singleton<StartupManager>.Instance.Callback(InitImpl);
    }

    private void InitImpl()
    {
        Singleton<SessionManager>.Instance.ProfileUpdated += ResetWithProfile;

        ResetWithProfile(Singleton<SessionManager>.Instance.UserProfile);
    }

    private void HandleUpdateProfile(MessageRegistry.Message m)
    {
        Profile profile = m.body as Profile;

        if (profile == null) {
            return;
        }

        ResetWithProfile(profile);
    }

    private void ResetWithProfile(Profile profile)
    {
        AddDeployedHeroesTimeLeft(profile);
    }

    private void AddDeployedHeroesTimeLeft(Profile profile)
    {
        _settingWithProfile = true;

        foreach (var pair in profile.Characters)
        {
            string key = string.Format(SideMissionTimeLeftKeyFormat, pair.Key);
            if (pair.Value.Role == CharacterRole.SideMission)
            {
                // The profile stores milliseconds, so 90000 becomes 90 seconds, and negative
                // values are clamped to 0.
                float newTimeLeft = (float)TimeSpan.FromMilliseconds(pair.Value.SideMissionTimeLeft).TotalSeconds;
                newTimeLeft = Mathf.Max(0, newTimeLeft);
                // Existing entries are overwritten, or removed at zero, and new ones are added
                // only when positive, so a sync leaves no zero entries.
                if (_localTimes.ContainsKey(key))
                {
                    if (newTimeLeft <= 0)
                    {
                        _localTimes.Remove(key);
                    }
                    else
                    {
                        _localTimes[key] = newTimeLeft;
                    }
                }
                else if (newTimeLeft > 0)
                {
                    _localTimes.Add(key, newTimeLeft);
                }
            }
            else if (_localTimes.ContainsKey(key))
            {
                // A hero no longer on a side mission loses its countdown.
                _localTimes.Remove(key);
            }
        }

        _settingWithProfile = false;
    }

    public float GetHeroDeployedTimeLeft(CharacterId characterId)
    {
        string key = string.Format(SideMissionTimeLeftKeyFormat, characterId.Value);
        float time;
        if (_localTimes.TryGetValue(key, out time))
        {
            return time;
        }

        return 0;
    }

    private void Update()
    {
        if (_settingWithProfile)
        {
            return; // while the profile is being applied, the old times must not be used
        }

        // The keys are copied so that entries can be written while looping.
        string[] keys = _localTimes.Keys.ToArray();
        Profile profile = Singleton<SessionManager>.Instance.UserProfile;

        List<string> toRemove = new List<string>();

        foreach (var key in keys)
        {
            // A hero that has left the profile (a transcended hero gets a new id) is dropped.
            if (!profile.Characters.ContainsKey(CharacterIdFromKey(key)))
            {
                toRemove.Add(key);
                continue;
            }

            // For example, 10.0 seconds with a deltaTime of 0.016 gives 9.984, and a result below
            // zero is clamped to 0, written back, then removed.
            float time = _localTimes[key] - Time.deltaTime;
            time = Mathf.Max(0, time);

            _localTimes[key] = time;

            string characterId = CharacterIdFromKey(key);

            UpdateProfileHeroWithNewTime(characterId, time);

            if (time <= 0)
            {
                toRemove.Add(key);
            }
        }

        // Removal waits until after the loop so the key walk is not disturbed.
        foreach (var key in toRemove)
        {
            _localTimes.Remove(key);
        }
    }

    private void UpdateProfileHeroWithNewTime(CharacterId id, double newTime)
    {
        // Seconds go back to whole milliseconds, with the fraction cut off, so 9.984 seconds
        // becomes 9984.
        Singleton<SessionManager>.Instance.UserProfile.Characters[id].SideMissionTimeLeft = (long)TimeSpan.FromSeconds(newTime).TotalMilliseconds;
    }
}
