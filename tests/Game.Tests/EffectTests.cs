/*
 * Checks visual effect components by building them on new GameObjects and stepping the engine
 * loop: the target indicator, the material blinker, the particle hold during screen transitions,
 * the pooled particle emitter, the cone mesh, the debug skill overlay and the shader tester.
 * Graphics.drawnThisFrame holds the meshes drawn during the current frame, which is how the
 * drawing tests see their output.
 */
using System.Linq;
using BridaFen.Common.ObjectPool.Sync;
using UnityEngine;
using Xunit;

public class EffectTests : EngineTest
{
    /// <summary>
    /// Finds the first live GameObject with that name, or null when there is none, such as after a
    /// destroy has taken effect.
    /// </summary>
    static GameObject Named(string name) { return Object.FindObjectsOfType<GameObject>().FirstOrDefault(go => go.name == name); }

    [Fact]
    public void TargetIndicatorRingsTheOriginOrHoversAboveTheTarget()
    {
        var origin = new GameObject("player").transform;
        var target = new GameObject("enemy").transform;
        target.position = new Vector3(0f, 0f, 10f);
        var indicator = new GameObject("arrow").AddComponent<TargetIndicator>();
        indicator.origin = origin;
        indicator.target = target;
        indicator.distanceFromOrigin = 2f;

        EngineLoop.Step(0.1f);
        // Origin mode: the direction to a target at (0,0,10), raised by 0.5 on y, is normalized
        // and scaled by distanceFromOrigin 2. The indicator still faces flat along forward.
        Assert.Equal(new Vector3(0f, 0.5f, 10f).normalized * 2f, indicator.transform.position);
        Assert.Equal(Vector3.forward, indicator.transform.forward);

        // AboveTarget mode uses the main camera, so one tagged MainCamera is created before
        // switching modes.
        var camera = new GameObject("camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        indicator.followMode = TargetIndicator.FollowMode.AboveTarget;
        EngineLoop.Step(0.1f);
        // Placed 4 units above the target and pointing straight down, within 1e-4.
        Assert.Equal(new Vector3(0f, 4f, 10f), indicator.transform.position);
        Assert.True(Vector3.Distance(new Vector3(0f, -1f, 0f), indicator.transform.forward) < 1e-4f);
    }

    [Fact]
    public void MaterialBlinkerSwapsMaterialsInTurnAndRestoresThem()
    {
        var model = new GameObject("model");
        var part = new GameObject("part").AddComponent<MeshRenderer>();
        part.transform.parent = model.transform;
        part.sharedMaterial = new Material(Shader.Find("Diffuse"));
        var blinker = model.AddComponent<MaterialBlinker>();
        blinker.blinkMaterial = new Material(Shader.Find("Flash"));
        blinker.blinkIntervalSeconds = 0.25f;
        // One frame runs first so the blinker has started before the renderer's own material
        // instance is taken.
        EngineLoop.Step(0.05f);
        Material own = part.material;

        // Blink swaps in the flash material at once. With a 0.25 s interval the original is back
        // after 0.25 s and the flash after 0.5 s, and once 0.8 s have passed the original stays.
        blinker.Blink();
        Assert.Same(blinker.blinkMaterial, part.material);
        EngineLoop.Run(5, 0.05f);
        Assert.Same(own, part.material);
        EngineLoop.Run(5, 0.05f);
        Assert.Same(blinker.blinkMaterial, part.material);
        EngineLoop.Run(6, 0.05f);
        Assert.Same(own, part.material);

        blinker.Blink();
        // Deactivating and reactivating in the middle of a blink restores the original material,
        // and a later Blink still works.
        model.SetActive(false);
        model.SetActive(true);
        Assert.Same(own, part.material);
        blinker.Blink();
        Assert.Same(blinker.blinkMaterial, part.material);
    }

    [Fact]
    public void HoldParticlesHidesChildSystemsUntilTheTransitionBegins()
    {
        var screen = new GameObject("screen");
        var sparks = new GameObject("sparks").AddComponent<ParticleSystem>();
        sparks.transform.parent = screen.transform;
        screen.AddComponent<HoldParticlesForTransition>();

        // Prepare does not hide the child systems at once; they are hidden on the next frame and
        // shown again when the transition begins.
        screen.SendMessage("OnPrepareTransitionIn", SendMessageOptions.DontRequireReceiver);
        Assert.True(sparks.gameObject.activeSelf);
        EngineLoop.Step(0.1f);
        Assert.False(sparks.gameObject.activeSelf);
        screen.SendMessage("OnBeginTransitionIn", SendMessageOptions.DontRequireReceiver);
        Assert.True(sparks.gameObject.activeSelf);

        // When Begin arrives before any frame has run after Prepare, the systems are never hidden.
        screen.SendMessage("OnPrepareTransitionIn", SendMessageOptions.DontRequireReceiver);
        screen.SendMessage("OnBeginTransitionIn", SendMessageOptions.DontRequireReceiver);
        EngineLoop.Step(0.1f);
        Assert.True(sparks.gameObject.activeSelf);
    }

    [Fact]
    public void ParticleSystemEmitterPlaysPooledSystemsInsideItsWidgetInSpurts()
    {
        var prefab = new GameObject("burst");
        prefab.AddComponent<ParticleSystem>();
        var pool = new GameObject("pool").AddComponent<GameObjectSyncPool>();
        pool.Prefab = prefab;
        // The pool holds 8 elements and the emitter's private fields are set directly: 6 systems
        // in 2 spurts over 1 s, so 3 per spurt.
        pool.InitPool(8);
        var area = new GameObject("area").AddComponent<UIWidget>();
        area.width = 40;
        area.height = 20;
        var emitter = new GameObject("emitter").AddComponent<ParticleSystemEmitter>();
        SetField(emitter, "_pool", pool);
        SetField(emitter, "_bounds", area);
        SetField(emitter, "_count", 6);
        SetField(emitter, "_spurts", 2);
        SetField(emitter, "_duration", 1f);

        // The first spurt of 3 plays at once, each placed within the 40 by 20 widget, that is ±20
        // on x and ±10 on y. By 0.6 s the second spurt has played too.
        emitter.Emit();
        ParticleSystem[] playing() => pool.GetComponentsInChildren<ParticleSystem>().Where(p => p.isPlaying).ToArray();
        Assert.Equal(3, playing().Length);
        Assert.All(playing(), p => Assert.InRange(p.transform.localPosition.x, -20f, 20f));
        Assert.All(playing(), p => Assert.InRange(p.transform.localPosition.y, -10f, 10f));
        EngineLoop.Run(6, 0.1f);
        Assert.Equal(6, playing().Length);

        // A second Emit leaves only 3 elements in use, so the first emission's six have been given
        // back to the pool before the new first spurt.
        emitter.Emit();
        Assert.Equal(3, pool.ElementsUsed);
    }

    [Fact]
    public void ConeOfEffectDrawsItsWedgeAroundForwardEachFrame()
    {
        var cone = new GameObject("cone").AddComponent<ConeOfEffect>();
        cone.transform.position = new Vector3(1f, 0f, 0f);
        // Quality 4 gives a 16-vertex wedge. With the component's other settings as they are,
        // vertex 1 lies 10 units out at -60 degrees and vertex 15 lies 0.5 units out at +60
        // degrees, both offset by the object's x of 1.
        cone.quality = 4;

        EngineLoop.Step(0.1f);
        Graphics.DrawnMesh drawn = Assert.Single(Graphics.drawnThisFrame);
        Assert.Same(cone.material, drawn.material);
        Assert.Equal(16, drawn.mesh.vertices.Length);
        Assert.Equal(new Vector3(1f + 10f * Mathf.Sin(-60f * Mathf.Deg2Rad), 0f, 10f * Mathf.Cos(-60f * Mathf.Deg2Rad)), drawn.mesh.vertices[1]);
        Assert.Equal(new Vector3(1f + 0.5f * Mathf.Sin(60f * Mathf.Deg2Rad), 0f, 0.5f * Mathf.Cos(60f * Mathf.Deg2Rad)), drawn.mesh.vertices[15]);
    }

    [Fact]
    public void DebugEffectOverlayDrawsAStripBetweenItsEndCapsWhileVisible()
    {
        var overlay = new GameObject("skill").AddComponent<DebugEffectOverlay>();
        overlay.forward = Vector3.forward;
        overlay.offset = 2f;
        overlay.distance = 5f;
        overlay.radius1 = 1f;
        overlay.radius2 = 3f;
        overlay.SetVisible(true);
        // SetVisible creates the two end caps under fixed names, which is how the test finds them.
        GameObject start = Named("skill_effect_overlay_origin");
        GameObject end = Named("skill_effect_overlay_terminus");

        EngineLoop.Step(0.1f);
        // The origin cap sits offset 2 along forward. The end cap's scale is twice radius2 across
        // and a flat 0.01 high, and the caps carry no capsule collider.
        Assert.Equal(new Vector3(0f, 0f, 2f), start.transform.position);
        Assert.Equal(new Vector3(6f, 0.01f, 6f), end.transform.localScale);
        Assert.Null(start.GetComponent<CapsuleCollider>());
        Graphics.DrawnMesh strip = Assert.Single(Graphics.drawnThisFrame);
        // Strip vertex 3 lies radius2 to the side at offset plus distance, so (3, 0, 7).
        Assert.Equal(new Vector3(3f, 0f, 7f), strip.mesh.vertices[3]);

        overlay.SetVisible(false);
        EngineLoop.Step(0.1f);
        Assert.Empty(Graphics.drawnThisFrame);
        // Hiding stops the strip from being drawn and moves the caps far off rather than
        // deactivating them. Destroying the overlay destroys the caps within two frames.
        Assert.True(start.transform.position.x < -1000f);
        Object.Destroy(overlay.gameObject);
        EngineLoop.Run(2, 0.1f);
        Assert.Null(Named("skill_effect_overlay_origin"));
    }

    [Fact]
    public void ShaderTesterStepsMaterialValuesAndShowsThem()
    {
        new GameObject("camera") { tag = "MainCamera" }.AddComponent<Camera>();
        var tester = new GameObject("tester").AddComponent<ShaderTester>();
        tester.directionalLight = new GameObject("sun").AddComponent<Light>();
        var material = new Material(Shader.Find("Game/Toon"));
        tester.modelMaterials = new[] { material };
        tester.labels = new[] { new GameObject("l0").AddComponent<UILabel>() };
        // 13 value labels and 5 ramp textures are provided, enough for every value the tester
        // steps and shows, such as value 12 for the light direction.
        tester.values = Enumerable.Range(0, 13).Select(i => new GameObject("v" + i).AddComponent<UILabel>()).ToArray();
        tester.shadingRampTextures = Enumerable.Range(0, 5).Select(i => (Texture)new Texture2D(4, i + 1)).ToArray();

        // The first frame labels the first property and applies the starting values: a diffuse
        // boost of 0.3 and ramp texture 3.
        EngineLoop.Step(0.1f);
        Assert.Equal("Diffuse light boost", tester.labels[0].text);
        Assert.Equal(0.3f, material.GetFloat("_DiffuseBoost"));
        Assert.Same(tester.shadingRampTextures[3], material.GetTexture("_RimRampMap"));

        // Each toggle steps its value once: the boost from 0.3 to 0.5, shown as "0.5", and the rim
        // ramp from texture 3 to texture 4.
        tester.OnToggleDiffuseBoost();
        tester.OnToggleRimRampMap();
        Assert.Equal(0.5f, material.GetFloat("_DiffuseBoost"));
        Assert.Equal("0.5", tester.values[0].text);
        Assert.Same(tester.shadingRampTextures[4], material.GetTexture("_RimRampMap"));
        // The light's y rotation goes to 180, checked to two decimal places and shown in the last
        // value label.
        tester.OnToggleLightDirection();
        Assert.Equal(180f, tester.directionalLight.transform.localEulerAngles.y, 2);
        Assert.Equal("180", tester.values[12].text);
    }
}
