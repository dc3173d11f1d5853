using System;
using UnityEngine;

/// <summary>
/// The squads the player last picked for events and for the story, kept on the device: each as its
/// heroes' ids, comma-separated.
/// </summary>
public static class SquadCacher
{
    public enum SquadId
    {
        EventSquad,
        StorySquad
    }

    private static readonly string SquadKeyFormat = "cached_squad_{0}";

    // Puts the new hero in the old one's place, in a saved squad that holds it.
    public static void ReplaceHero(SquadId squadId, string oldId, string newId)
    {
        string key = string.Format(SquadKeyFormat, squadId);
        string[] squad = PlayerPrefs.GetString(key).Split(',');
        int index = Array.IndexOf(squad, oldId);
        if (index < 0)
            return;
        squad[index] = newId;
        PlayerPrefs.SetString(key, string.Join(",", squad));
        PlayerPrefs.Save();
    }
}
