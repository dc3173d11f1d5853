using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's sounds and music. A sound group is an instance of a DynamicSoundGroupCreator, played by the
/// creator's name on the AudioSource beside it; the music plays on the manager's own AudioSource. The boot
/// object creates it.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance { get; private set; }

    // The pool of the mission's sound groups, loaded for the mission and destroyed after it.
    public const string missionSoundPoolId = "mission";

    private static readonly Dictionary<string, DynamicSoundGroupCreator> groups = new Dictionary<string, DynamicSoundGroupCreator>();
    private readonly Dictionary<string, List<string>> soundPools = new Dictionary<string, List<string>>();

    public AudioSource music;

    void Awake()
    {
        Instance = this;
        music = gameObject.AddComponent<AudioSource>();
    }

    // Copies the sound group under the parent, where it lives and goes with it; it plays by the
    // original's name.
    public static DynamicSoundGroupCreator CreateInstance(DynamicSoundGroupCreator creator, Transform parent)
    {
        var instance = (DynamicSoundGroupCreator)Instantiate(creator);
        instance.transform.parent = parent;
        groups[creator.name] = instance;
        return instance;
    }

    // Plays the group where its instance stands.
    public void PlaySoundPositional(string group)
    {
        DynamicSoundGroupCreator instance;
        AudioSource source = groups.TryGetValue(group, out instance) && instance != null ? instance.GetComponent<AudioSource>() : null;
        if (source != null)
            source.Play();
        else
            Log.Warning("No sound group {0}", group);
    }

    // Readies the song on the music source.
    public void InitializeMusic(string songId)
    {
        if (music.clip != null && music.clip.name == songId)
            return;
        music.Stop();
        music.clip = new AudioClip { name = songId };
    }

    public void PlayMusic(string songId)
    {
        InitializeMusic(songId);
        if (!music.isPlaying)
            music.Play();
    }

    public void AddSoundToPool(string poolId, string soundGroup)
    {
        List<string> pool;
        if (!soundPools.TryGetValue(poolId, out pool))
            soundPools[poolId] = pool = new List<string>();
        if (!pool.Contains(soundGroup))
            pool.Add(soundGroup);
    }

    // Starts loading the pool's sound groups, each by a proxy under the manager, which the caller waits on and destroys.
    public List<PrefabProxy> LoadAudioPool(string poolId)
    {
        var proxies = new List<PrefabProxy>();
        List<string> pool;
        if (soundPools.TryGetValue(poolId, out pool))
            foreach (string soundGroup in pool)
            {
                var proxy = new GameObject("sound - " + soundGroup).AddComponent<PrefabProxy>();
                proxy.transform.parent = transform;
                proxy.AsyncLoadingMode = BaseProxy.AllowAsync.Always;
                proxy.ChangeAsset("Assets/Asset Bundles/Audio/" + soundGroup + ".prefab");
                proxies.Add(proxy);
            }
        return proxies;
    }

    public void DestroySoundPool(string poolId)
    {
        soundPools.Remove(poolId);
    }
}
