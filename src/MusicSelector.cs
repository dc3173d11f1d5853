/*
 * Per-scene holder of a song id that asks AudioManager to preload or play it, optionally at Start.
 * Both methods log and skip when AppConfig disables music, when no song id is set or when
 * isEnabled is false. Only PlayMusic also checks that an AudioManager instance exists.
 */
using UnityEngine;

public class MusicSelector : PerSceneSingleton<MusicSelector>
{
    public string songId;
    public bool playImmediately = true;

	/// <summary>
	/// With playImmediately off, the song plays only when PlayMusic is called from elsewhere.
	/// </summary>
	void Start()
	{
        if(playImmediately)
        {
            PlayMusic();
        }
	}

    public void PreloadMusic()
    {
        if (AppConfig.disableMusic)
        {
            Log.Debug("Won't play music '{0}': DISABLED via debug flag", songId);
            return;
        }

        if (string.IsNullOrEmpty(songId))
        {
            Log.Warning("{0} songId is not specified", name);
            return;
        }

        if (!isEnabled)
        {
            Log.Debug("{0} {1} disabled", GetType().Name, name);
            return;
        }

        AudioManager.Instance.InitializeMusic(songId);
    }

    public void PlayMusic()
    {
        if (AppConfig.disableMusic)
        {
            Log.Debug("Won't play music '{0}': DISABLED via debug flag", songId);
            return;
        }

        if (string.IsNullOrEmpty(songId))
        {
            Log.Warning("{0} songId is not specified", name);
            return;
        }

        if (!isEnabled)
        {
            Log.Debug("{0} {1} disabled", GetType().Name, name);
            return;
        }

        if (AudioManager.Instance == null)
        {
            Log.Debug("{0} audio manager not available", GetType().Name);
            return;
        }

        AudioManager.Instance.PlayMusic(songId);
    }
}
