/*
 * Tests that build the shader profiling scene and the upsell preview tester from bare objects and
 * check their state after the engine loop runs. The first test puts three vignette effects on the
 * main camera, all disabled. It then calls the profiling handlers in a fixed order and checks the
 * material keywords, the property label, which vignette is on, and the single blit in the frame.
 * The second test starts a local game server and points the config's port at it for the test's
 * duration. It then adds sprites to the mission atlas and lets a StartupManager boot until the
 * preview shows the mission.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The test scenes: the shader profiling scene's vignette and keyword switches, and the preview tester.
public class PreviewTests : EngineTest
{
    /// <summary>
    /// Makes a label with no parent.
    /// </summary>
    static UILabel Label(string name) { return new GameObject(name).AddComponent<UILabel>(); }

    [Fact]
    public void ShaderProfilingsModeSwitchesTurnOnTheMatchingVignetteAndKeyword()
    {
        // The camera carries the MainCamera tag, the tag that Camera.main looks up.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        ImageEffectBase[] vignettes = { camera.AddComponent<VignetteEffect>(), camera.AddComponent<VignetteEffectPowerTest>(), camera.AddComponent<VignetteEffectLookupTest>() };
        foreach (ImageEffectBase vignette in vignettes)
        {
            // Each effect's shader is named "Hidden/" plus its type name, which is the name the
            // blit check at the end expects.
            vignette.shader = Shader.Find("Hidden/" + vignette.GetType().Name);
            vignette.enabled = false;
        }
        ShaderProfiling profiling = new GameObject("ShaderProfiling").AddComponent<ShaderProfiling>();
        profiling.environmentRoot = new GameObject("Stage").transform;
        profiling.characterRoot = new GameObject("Characters").transform;
        // Six property labels and six value labels.
        profiling.shaderPropertyLabels = Enumerable.Range(0, 6).Select(i => Label("Property")).ToArray();
        profiling.shaderPropertyValues = Enumerable.Range(0, 6).Select(i => Label("Value")).ToArray();
        // This step lets the profiling component start before any handler is called.
        EngineLoop.Step(0.1f);

        // The character shader sits in the project's shader folder, which the stage's shader names.
        var stage = new GameObject("Stage mesh").AddComponent<MeshRenderer>();
        stage.sharedMaterial = new Material(Shader.Find("Mobile/Diffuse"));
        SetField(profiling, "environmentMeshes", new List<Renderer> { stage });
        profiling.OnUpdateEnvironmentShader();
        profiling.OnUpdateEnvironmentShader();
        // The folder is the part of the stage shader's name before the first slash. For a name of
        // "A/B", the folder is "A".
        string folder = stage.material.shader.name.Split('/')[0];
        GameObject character = new GameObject("Character");
        GameObject head = new GameObject("Head");
        head.transform.parent = character.transform;
        head.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find(folder + "/CharacterShaderEasy"));
        profiling.characterModelAnimatedPrefab = character;

        // Adds one character from the prefab under characterRoot, which is the child read back
        // further down.
        profiling.OnIncrementNumberCharacters();
        profiling.OnUpdateSpecular();
        profiling.OnUpdateVignette();
        // After two vignette updates, only the second of the three effects, the power test, is
        // enabled.
        profiling.OnUpdateVignette();
        EngineLoop.Step(0.1f);

        Material material = profiling.characterRoot.GetChild(0).GetComponentInChildren<Renderer>().material;
        Assert.True(material.IsKeywordEnabled("_SPECULARITYTYPE_NONE"));
        Assert.False(material.IsKeywordEnabled("_SPECULARITYTYPE_MAP"));
        Assert.Equal("None", profiling.shaderPropertyValues[0].text);
        Assert.Equal(new[] { false, true, false }, vignettes.Select(v => v.enabled));
        // Exactly one blit happens in the frame, and it uses the enabled vignette's shader.
        Assert.Equal("Hidden/VignetteEffectPowerTest", Graphics.blitsThisFrame.Single().shader.name);
    }

    [Fact]
    public void UpsellSceneTesterShowsItsMissionsPreviewOnceStartUpIsDone()
    {
        var server = new GameServer(0, 0);
        // The configured port is saved here and restored in finally, so later tests keep their own
        // server port.
        int port = AppConfig.serverPort;
        AppConfig.serverPort = server.port;
        try
        {
            // The mission's atlas, as its bundle holds it.
            UIAtlas atlas = AssetBundleManager.Instance.LoadAsset<UIAtlas>("Missions/attilanB_test");
            // The preview images are expected to show these two sprites, in this order, from this
            // same atlas object.
            atlas.spriteList.AddRange(new[] { new UISpriteData { name = "preview_1" }, new UISpriteData { name = "preview_2" } });
            UpsellSceneTester tester = new GameObject("UpsellScene").AddComponent<UpsellSceneTester>();
            tester.previewDisplay = new GameObject("Preview").AddComponent<MissionPreviewDisplay>();
            tester.previewDisplay.nameLabel = Label("Name");
            tester.previewDisplay.previewImages = new[] { "One", "Two" }.Select(n =>
            {
                var go = new GameObject(n);
                // A UISprite is added before its proxy on the same object, because the assertions
                // read the sprite through GetComponent.
                go.AddComponent<UISprite>();
                return go.AddComponent<UISpriteProxy>();
            }).ToArray();
            StartupManager boot = new GameObject("StartupManager").AddComponent<StartupManager>();

            // Waits up to 10 seconds for the boot to finish and the preview to show the mission's
            // name.
            Assert.True(EngineLoop.RunUntil(() => tester.previewDisplay.nameLabel.text == "First landing", 10f));
            Assert.Equal(new[] { "preview_1", "preview_2" }, tester.previewDisplay.previewImages.Select(p => p.GetComponent<UISprite>().spriteName));
            Assert.Same(atlas, tester.previewDisplay.previewImages[1].GetComponent<UISprite>().atlas);
            LCDManager lcd = boot.GetComponent<LCDManager>();
            // The LCDManager is created on the StartupManager's own object, and it becomes the
            // singleton.
            Assert.True(lcd != null && lcd == LCDManager.Instance);
        }
        finally
        {
            server.Stop();
            AppConfig.serverPort = port;
        }
    }
}
