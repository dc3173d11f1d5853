/*
 * Drives the mission loader through whole loads on the engine's frame loop and checks what it
 * leaves behind: pooled models, registered effects and sounds, the ready ratio and the error flag.
 * Each test starts from the data model and a new player's profile set in the constructor. It
 * shapes bundled prefabs by adding components to them, then calls Load, which starts
 * LoadMissionAssets as a coroutine and steps frames until it has finished. Background predownload,
 * the shader scaling tester, the area-mesh generator and the warehouse download queue are checked
 * on their own. The predownload switch is a static setting, so every test turns it on and Dispose
 * restores it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using TaltaDor;
using TaltaDor.DataModel;
using TaltaDor.Matchmaking;
using TaltaDor.Profile;
using UnityEngine;
using Xunit;

// A mission's assets loaded from the stand-in server's data model, on the frame loop; the bundles' contents
// are placeholders, given here what the loaders look for in them.
public class MissionLoadTests : EngineTest
{
    /// <summary>
    /// Holds the static predownload setting as it was before the test, so Dispose can put it back
    /// after the constructor has forced it to true.
    /// </summary>
    readonly bool predownload = AppConfig.useMissionPredownload;

    /// <summary>
    /// Sets up the singletons every test reads. The session gets a data model and a player profile,
    /// and an AudioManager exists to hold sound groups. The ready ratio starts at zero, so a test
    /// sees only its own load's progress, and the last-season key starts empty, so no season is
    /// recorded as predownloaded yet.
    /// </summary>
    public MissionLoadTests()
    {
        SessionManager.Instance.DataModel = GameData.Model();
        SessionManager.Instance.SetProfile(GameData.NewPlayer(1));
        new GameObject("AudioManager").AddComponent<AudioManager>();
        MinigameSceneController.readyRatio = 0;
        PlayerPrefs.SetString("lastSeasonDownloaded", "");
        AppConfig.useMissionPredownload = true;
    }

    /// <summary>
    /// Restores the predownload setting after the base cleanup, so the static change does not carry
    /// into later tests.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
        AppConfig.useMissionPredownload = predownload;
    }

    /// <summary>
    /// Fetches the prefab at a bundle path through the asset bundle manager, so a test can add
    /// components to it before a load.
    /// </summary>
    static GameObject Bundle(string path)
    {
        return AssetBundleManager.Instance.LoadAsset<GameObject>(path);
    }

    /// <summary>
    /// Creates a named child under the parent and returns the component added to it; the tests use
    /// it to put sound group creators inside bundled prefabs.
    /// </summary>
    static T AddChild<T>(GameObject parent, string name) where T : Component
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child.AddComponent<T>();
    }

    // Runs the load to its end and gives the arena's proxy.
    static PrefabProxy Load(string missionId, GameSessionType type, Dictionary<string, int> enemies = null)
    {
        // The loader's coroutine is wrapped by Then so that a flag is set once it finishes. Every
        // load passes two crates and one medkit as props, which is where the story test's pool
        // counts for those come from.
        var arena = new GameObject("arena").AddComponent<PrefabProxy>();
        bool done = false;
        MissionLoadManager loader = MissionLoadManager.Instance;
        loader.StartCoroutine(Then(loader.LoadMissionAssets(missionId, type, arena, enemies,
            new Dictionary<string, int> { { "crate", 2 } }, new Dictionary<string, int> { { "medkit", 1 } }), () => done = true));
        // Steps frames until the flag is set or the limit of 10 runs out; the assertion fails the
        // test if the load never finishes, instead of letting it hang.
        Assert.True(EngineLoop.RunUntil(() => done, 10f));
        return arena;
    }

    /// <summary>
    /// Yielding the inner routine makes this coroutine wait for it to complete, nested yields
    /// included, so the callback runs only after the whole load.
    /// </summary>
    static IEnumerator Then(IEnumerator routine, Action after)
    {
        yield return routine;
        after();
    }

    /// <summary>
    /// Counts the pooled instances of a model path in the entity pool.
    /// </summary>
    static int Pooled(string model)
    {
        return EntityPoolManager.Instance.numPooledAssets(model);
    }

    [Fact]
    public void AStoryMissionPoolsTheSquadsAndMissionsModelsEffectsAndSounds()
    {
        SessionManager.Instance.CurrGameTokenResponse = new MatchResult { MissionId = "story_1" };
        // A LightmapProxy on the environment prefab and a sound group creator named wind under it
        // let the test check that the lightmap is applied and that the arena's copy created its
        // sound items.
        Bundle("Assets/Asset Bundles/Environments/mars_arena.prefab").AddComponent<LightmapProxy>();
        DynamicSoundGroupCreator ambient = AddChild<DynamicSoundGroupCreator>(Bundle("Assets/Asset Bundles/Environments/mars_arena.prefab"), "wind");
        // The grunt's attack effect gets its own sound group, which is expected later under the
        // AudioManager as "sound - grunt_hit" with one child.
        AddChild<DynamicSoundGroupCreator>(Bundle("Assets/Asset Bundles/Effects/grunt_attack_fx.prefab"), "grunt_hit");

        // Enemies are given as skin id to count: three grunts and one warlord.
        PrefabProxy arena = Load("story_1", GameSessionType.StoryMode, new Dictionary<string, int> { { "grunt_01_r1", 3 }, { "warlord_01_r1", 1 } });

        Assert.False(MissionLoadManager.Instance.loadingError);
        Assert.Equal(0.9f, MinigameSceneController.readyRatio, 4);
        // Expected counts pair with the paths: one knight, three grunts and one warlord as the
        // enemy counts ask, then two crates and one medkit from Load's props.
        Assert.Equal(new[] { 1, 3, 1, 2, 1 }, new[] { "Heroes/knight/knight", "Heroes/grunt/grunt", "Heroes/warlord/warlord", "Props/crate", "Props/medkit" }.Select(Pooled));
        // No ogre is asked for here, so none may be pooled; the multiplayer test expects the
        // opposite.
        Assert.Equal(0, Pooled("Heroes/ogre/ogre"));
        foreach (string effect in new[] { "Generic/default_damage_fx_package", "knight_attack_fx", "knight_attack_target_fx", "roll_fx", "knight_swap_in_fx_package", "warlord_attack_target_fx" })
            Assert.NotNull(SpecialEffectManager.Instance.GetInstanceProxy(effect));
        Assert.Equal("swap_in", GenericVfxManager.Instance.GetActionIdFromVfxId("knight_swap_in"));
        Assert.Equal(1, AudioManager.Instance.transform.Find("sound - grunt_hit").childCount);
        Assert.NotNull(LightmapProxy.applied);
        // Single fails unless exactly one sound group creator ended up inside the arena.
        Assert.True(arena.GetComponentsInChildren<DynamicSoundGroupCreator>().Single().itemsCreated);
        Assert.NotNull(EffectAreaMeshManager.Instance.GetAreaOfEffectMeshInfoForSkill("knight_attack"));
    }

    [Fact]
    public void AMultiplayerMissionAddsTheMultiplayerTotalWithTheBotsSquads()
    {
        var bot = new CharacterState { CharacterId = "ogre_01" };
        // The match result lists the player's own squad under squad id 1, built by looking up each
        // of the profile's squad ids in its characters.
        SessionManager.Instance.CurrGameTokenResponse = new MatchResult { MissionId = "mars_1", Squads = new Dictionary<long, List<CharacterState>> { { 1, SessionManager.Instance.UserProfile.Squad.Select(id => SessionManager.Instance.UserProfile.Characters[id]).ToList() } } };
        AddChild<DynamicSoundGroupCreator>(Bundle("Assets/Asset Bundles/Effects/ogre_attack_fx.prefab"), "ogre_hit");
        // The bot squad sits under id -1 with a single ogre, so exactly one ogre model is expected
        // in the pool afterwards.
        GameManager.Instance.botSquads = new MatchResult { Squads = new Dictionary<long, List<CharacterState>> { { -1, new List<CharacterState> { bot } } } };

        // No enemies are passed; the ogre can come only from the bot squads held on GameManager.
        Load("mars_1", GameSessionType.EventMultiplayer);

        Assert.Equal(0.4f, MinigameSceneController.readyRatio, 4);
        Assert.Equal(1, Pooled("Heroes/ogre/ogre"));
    }

    [Fact]
    public void AnUnknownMissionStartsNoLoader()
    {
        // No mission has this id. The load still finishes, but the ready ratio stays at zero,
        // nothing is placed under the arena and no error is flagged.
        PrefabProxy arena = Load("nowhere", GameSessionType.StoryMode);

        Assert.Equal(0f, MinigameSceneController.readyRatio);
        Assert.Equal(0, arena.transform.childCount);
        Assert.False(MissionLoadManager.Instance.loadingError);
    }

    [Fact]
    public void AMissingMapEndsTheLoadWithAnError()
    {
        SessionManager.Instance.CurrGameTokenResponse = new MatchResult { MissionId = "story_1" };
        // The mission is still found, but its map id is one the data does not have, so the failure
        // comes from the map step rather than the mission lookup.
        Model.Instance.StoryMissions["story_1"].MapId = "nowhere_map";

        Load("story_1", GameSessionType.StoryMode);

        Assert.True(MissionLoadManager.Instance.loadingError);
    }

    /// <summary>
    /// A predownload in progress is recognised by a PrefabProxy whose name starts with this prefix.
    /// </summary>
    static bool HiddenArena()
    {
        return UnityEngine.Object.FindObjectsOfType<PrefabProxy>().Any(p => p.name.StartsWith("arena - BackgroundDownload"));
    }

    [Fact]
    public void TheSeasonsMapsArePredownloadedOnce()
    {
        // The hidden arena is expected to exist right after the call, before any frame has run.
        MissionLoadManager.Instance.BackgroundDownloadAllMissions();
        Assert.True(HiddenArena());
        // Waits for the season id to be stored once its maps are loaded; one more frame then gives
        // the hidden arena time to be removed.
        Assert.True(EngineLoop.RunUntil(() => PlayerPrefs.GetString("lastSeasonDownloaded") == "season_1", 5f));
        EngineLoop.Step(0.1f);

        Assert.Equal(AssetBundleManager.BundleExistsState.Loaded, AssetBundleManager.Instance.StateForBundle("Assets/Asset Bundles/Environments/mars_arena.prefab"));
        Assert.False(HiddenArena());
        // A second call with the season already recorded starts nothing, so no hidden arena
        // appears.
        MissionLoadManager.Instance.BackgroundDownloadAllMissions();
        Assert.False(HiddenArena());
    }

    [Fact]
    public void ALiveLoadCancelsTheBackgroundDownload()
    {
        // A predownload is started first, and the live load of story_1 then runs over it; the
        // extra frames give the cancelled download time to tear down.
        MissionLoadManager.Instance.BackgroundDownloadAllMissions();
        SessionManager.Instance.CurrGameTokenResponse = new MatchResult { MissionId = "story_1" };

        PrefabProxy arena = Load("story_1", GameSessionType.StoryMode);
        EngineLoop.Run(3, 0.1f);

        Assert.False(MissionLoadManager.Instance.loadingError);
        Assert.Equal(0.675f, MinigameSceneController.readyRatio, 4);
        // The live arena ends with exactly one child.
        Assert.Equal(1, arena.transform.childCount);
        Assert.False(HiddenArena());
        // The season key stays empty because the cancelled download never finished to record it.
        Assert.Equal("", PlayerPrefs.GetString("lastSeasonDownloaded"));
    }

    [Fact]
    public void TheScalingTestersModelsLoadWithCollidersOff()
    {
        // The tester needs a main camera, its three parent transforms set through reflection, and
        // a model prefab that has a collider and a rigidbody for the load to switch off.
        var camera = new GameObject("Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        var tester = new GameObject("Tester").AddComponent<ShaderScalingTester>();
        // Each name is both a private field of the tester and the name of the transform placed in
        // that field.
        var parents = new[] { "model1Parent", "model2Parent", "model3Parent" }.Select(field =>
        {
            Transform parent = new GameObject(field).transform;
            SetField(tester, field, parent);
            return parent;
        }).ToList();
        // The model path is read from the tester's private modelAssetName field, so the prefab
        // changed here is the one the tester loads.
        GameObject model = Bundle((string)typeof(ShaderScalingTester).GetField("modelAssetName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tester));
        model.AddComponent<BoxCollider>();
        model.AddComponent<Rigidbody>();

        EngineLoop.Run(3, 0.1f);

        foreach (Transform parent in parents)
        {
            // Every loaded copy is expected with its collider disabled and its rigidbody
            // kinematic.
            Assert.False(parent.GetComponentInChildren<BoxCollider>().enabled);
            Assert.True(parent.GetComponentInChildren<Rigidbody>().isKinematic);
        }
    }

    [Fact]
    public void TheAreaMeshsRadiiFollowItsRanges()
    {
        // The tester is expected to have built its mesh after a single frame.
        var tester = new GameObject("Tester").AddComponent<SkillEffectAreaTester>();
        EngineLoop.Step(0.1f);

        Mesh mesh = tester.GetComponentInChildren<MeshFilter>().mesh;
        // The smallest and largest vertex distances from the mesh origin give the inner and outer
        // radii being checked.
        Assert.Equal(Mathf.Sqrt(1f - 0.01f), mesh.vertices.Min(v => v.magnitude), 4);
        Assert.Equal(Mathf.Sqrt(4f - 0.01f), mesh.vertices.Max(v => v.magnitude), 4);

        // A reach that comes down slowly meets the ground past its near range, or not at all.
        bool above;
        float low, high, closest, furthest;
        // The expected values fit the arguments: with a tangent of 0.5, the nearest point 2 equals
        // 1 / 0.5, and the farthest √24 equals √(5² − 1²).
        EffectAreaMeshGenerator.CreateAreaEffectMeshGameObject(null, 1f, 5f, 0.5f, (float)Math.Atan(0.5), out above, out low, out high, out closest, out furthest, 1f, 4);
        Assert.False(above);
        Assert.Equal(2f, closest, 4);
        Assert.Equal(Mathf.Sqrt(24f), furthest, 4);
        // With 0.1 radians the same division gives 1 / tan 0.1 ≈ 9.97, beyond 5, and the result is
        // flagged as above.
        EffectAreaMeshGenerator.CreateAreaEffectMeshGameObject(null, 1f, 5f, 0.5f, 0.1f, out above, out low, out high, out closest, out furthest, 1f, 4);
        Assert.True(above);
    }

    [Fact]
    public void TheWarehouseWritesAGzippedDownloadAndReportsAWrongHash()
    {
        // A local HTTP server serves the bundle, and a random folder name keeps runs from sharing
        // files.
        var server = new GameServer(0, 0);
        string folder = Path.Combine(Path.GetTempPath(), "warehouse-" + Guid.NewGuid());
        try
        {
            // 50,000 bytes of a repeating pattern, which gzip compresses well.
            byte[] bundle = Enumerable.Range(0, 50000).Select(i => (byte)(i % 7)).ToArray();
            server.files["bundle.bin"] = bundle;
            WarehouseQueue.ClearAndCreateTargetFolder(folder);
            var queue = new GameObject("Warehouse").AddComponent<WarehouseQueue>();
            queue.basePath = folder;
            var responses = new List<WarehouseQueue.Response>();
            // The first request's expected hash is the bundle's real MD5 in uppercase hex, and the
            // second's is one that cannot match; neither request retries.
            foreach (string hash in new[] { HashUtility.ToHex(MD5.HashData(bundle)).ToUpper(), "0123" })
                queue.Enqueue(new WarehouseQueue.Request { assetURL = server.httpUrl + "bundle.bin", assetName = hash + ".bin", hash = hash, retries = 0, callback = responses.Add });
            // Both callbacks must arrive before any response is checked.
            Assert.True(EngineLoop.RunUntil(() => responses.Count == 2, 10f));

            // The matching download is written out byte for byte, while the mismatched one reports
            // an error and leaves no file under its name.
            Assert.True(responses[0].equalHash);
            Assert.Equal(bundle, File.ReadAllBytes(responses[0].assetBundlePath));
            Assert.False(responses[1].equalHash);
            Assert.Contains("Hash is different", responses[1].error);
            Assert.False(File.Exists(Path.Combine(folder, "0123.bin")));
        }
        finally
        {
            // Stops the server and deletes the folder even when an assertion has failed.
            server.Stop();
            Directory.Delete(folder, true);
        }
    }
}
