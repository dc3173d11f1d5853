/*
 * Checks shared framework helpers: global and per-scene singletons, promises and their futures,
 * console logging, a dependency registry that holds providers weakly, and the string form used to
 * save a dictionary of hero flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

public class FrameworkTests : EngineTest
{
    [Fact]
    public void SingletonInstanceCreatesOneObjectAndKeepsReturningIt()
    {
        // No instance exists before the first access. Instance creates exactly one object and then
        // keeps returning it. After DestroyImmediate, FindInstance is null and the next Instance
        // call builds a new object.
        Assert.Null(Singleton<MobageNameCache>.FindInstance());
        MobageNameCache first = MobageNameCache.Instance;
        Assert.NotNull(first);
        Assert.Same(first, Singleton<MobageNameCache>.Instance);
        Assert.Same(first, Singleton<MobageNameCache>.FindInstance());
        Assert.Single(UnityEngine.Object.FindObjectsOfType<MobageNameCache>());

        UnityEngine.Object.DestroyImmediate(first.gameObject);
        Assert.Null(Singleton<MobageNameCache>.FindInstance());
        Assert.NotSame(first, MobageNameCache.Instance);
    }

    [Fact]
    public void PerSceneSingletonFindsTheSceneOneAndIsEnabledOnlyWhileActive()
    {
        var scene = new GameObject("scene").AddComponent<SceneThing>();
        // A per-scene singleton is the component already in the scene, and isEnabled follows the
        // component's enabled flag.
        Assert.Same(scene, PerSceneSingleton<SceneThing>.Instance);
        Assert.True(scene.isEnabled);
        scene.enabled = false;
        Assert.False(scene.isEnabled);
    }

    class SceneThing : PerSceneSingleton<SceneThing> { }

    [Fact]
    public void PromiseHandsItsValueToDoneProcsBeforeAndAfterItSucceeds()
    {
        var seen = new List<int>();
        var promise = new Promise<int>();
        // A done proc registered before success runs when Succeed is called. One set on the
        // returned future after success runs immediately, so the order is 7, then 70.
        promise.SetDoneProc(f => seen.Add(f.value));
        Assert.Empty(seen);

        Future<int> future = promise.Succeed(7);
        future.SetDoneProc(f => seen.Add(f.value * 10));
        Assert.Equal(new[] { 7, 70 }, seen);
    }

    [Fact]
    public void LogFormatsArgumentsAndWritesALoneStringAsItIs()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        // The console is redirected and then restored in finally, so a failing log call cannot
        // leave output captured for later tests.
        Console.SetOut(output);
        try
        {
            Log.Info("{0} of {1}", 2, 3);
            // A lone string is written as it is, braces kept. Warnings and errors get a prefix,
            // and LogError on an object also names its type.
            Log.Warning("{not a format}");
            new MobageNameCache().LogError("missing {0}", "x");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal(new[] { "2 of 3", "Warning: {not a format}", "Error: MobageNameCache: missing x" },
            output.ToString().TrimEnd().Split(Environment.NewLine));
    }

    [Fact]
    public void DependencyRegistryFindsTheLatestLiveProviderAndPrunesCollectedOnes()
    {
        var older = new Provider();
        var newer = new Provider();
        DependencyRegistry.Add(older);
        DependencyRegistry.Add(newer);
        // Adding a provider a second time does not make it the latest, so newer is still the one
        // found.
        DependencyRegistry.Add(older);
        Assert.Same(newer, DependencyRegistry.Find<Provider>());

        DependencyRegistry.Remove(newer);
        // The extra provider is added in a non-inlined method, so no stack reference survives.
        // Once it is collected, Find skips it and falls back to older; a type that was never added
        // gives null.
        AddCollectableProvider();
        GC.Collect();
        GC.WaitForPendingFinalizers();
        Assert.Same(older, DependencyRegistry.Find<Provider>());
        Assert.Null(DependencyRegistry.Find<string>());
    }

    class Provider { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void AddCollectableProvider() { DependencyRegistry.Add(new Provider()); }

    [Fact]
    public void NewHeroCacheStringLoadsBackAsTheDictionaryItWasSavedFrom()
    {
        var heroes = new Dictionary<string, bool> { { "hero_a", true }, { "hero_b", false } };
        // Each pair is followed by the pair delimiter, the last one included, and bools are
        // written as True or False. Parsing with the same delimiters gives back an equal
        // dictionary.
        string saved = heroes.ToSavableString(keyValueDelim: '=', pairDelim: ',');
        Assert.Equal("hero_a=True,hero_b=False,", saved);
        Assert.Equal(heroes, saved.ToDictionaryOfStringAndBool(keyValueDelim: '=', pairDelim: ','));
        Assert.True(new Dictionary<string, bool>().IsNullOrEmpty());
        Assert.False(heroes.IsNullOrEmpty());
    }
}
