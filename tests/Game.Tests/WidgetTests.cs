/*
 * Exercises the game's UI and scene components through the EngineTest harness. Each fact builds a
 * few GameObjects, drives them by sending Unity messages or by stepping EngineLoop with fixed time
 * steps, and then checks positions, sizes, colours, UV rects and label text. Two helpers build the
 * fixtures: draggable items, and an atlas holding one sprite, so the expected numbers trace back
 * to their fixed sizes. Static UICamera state is set directly before the messages that read it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WidgetTests : EngineTest
{
    /// <summary>
    /// Records the swap notifications it receives, in arrival order, so a fact can check both which
    /// calls happened and in what sequence.
    /// </summary>
    class SwapReceiver : MonoBehaviour
    {
        public List<string> heard = new List<string>();
        void OnSwapItems(DragDropSwap other) { heard.Add("swap " + other.name); }
        void OnSwapDone(DragDropSwap dragged) { heard.Add("done " + dragged.name); }
    }

    /// <summary>
    /// Builds one swappable item: it needs the BoxCollider, which dragging turns off and on, and
    /// the DragDropSwap under test.
    /// </summary>
    static GameObject Item(string name, Transform parent, Vector3 pos)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = pos;
        go.AddComponent<BoxCollider>();
        go.AddComponent<DragDropSwap>();
        return go;
    }

    [Fact]
    public void DraggingOverAnotherItemTweensItHomeAndTellsTheTarget()
    {
        var root = new GameObject("root").AddComponent<UIRoot>();
        // The manual height is twice the screen height, and the expected 60-unit move for a
        // 30-pixel drag below assumes that factor of two.
        root.manualHeight = Screen.height * 2;
        GameObject a = Item("a", root.transform, new Vector3(0f, 0f, 0f));
        GameObject b = Item("b", root.transform, new Vector3(100f, 0f, 0f));
        var receiver = new GameObject("list").AddComponent<SwapReceiver>();
        a.GetComponent<DragDropSwap>().target = receiver.gameObject;
        a.AddComponent<DragDepthRaise>();
        a.AddComponent<SimpleDraggable>();

        // The touch id and the hovered object are static UICamera fields, so they are set before
        // the messages that read them.
        UICamera.currentTouchID = 3;
        // Starting the drag should disable a's collider and raise the depth to 10 through
        // DragDepthRaise. Both are undone when the drag ends.
        a.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
        Assert.False(a.GetComponent<BoxCollider>().enabled);
        Assert.Equal(10, a.GetComponent<UIWidget>().depth);
        UICamera.hoveredObject = b;
        // Dragging 30 pixels over b moves a by 60 local units and sends exactly one OnSwapItems to
        // the target.
        a.SendMessage("OnDrag", new Vector2(30f, 0f), SendMessageOptions.DontRequireReceiver);
        Assert.Equal(new Vector3(60f, 0f, 0f), a.transform.localPosition);
        Assert.Equal(new[] { "swap b" }, receiver.heard);
        // Over empty space while b still moves: nothing is swapped, and nothing fails.
        UICamera.hoveredObject = null;
        // Console output is captured only around this drag and restored before the asserts. The
        // empty string proves that hovering nothing while b is still moving logs nothing.
        var log = new System.IO.StringWriter();
        System.IO.TextWriter console = System.Console.Out;
        System.Console.SetOut(log);
        a.SendMessage("OnDrag", new Vector2(10f, 0f), SendMessageOptions.DontRequireReceiver);
        System.Console.SetOut(console);
        Assert.Equal("", log.ToString());
        Assert.Equal(new[] { "swap b" }, receiver.heard);

        // Twelve steps of 0.03 seconds, 0.36 seconds in all, are enough for b to finish moving to
        // a's starting position at the origin.
        EngineLoop.Run(12, 0.03f);
        Assert.Equal(Vector3.zero, b.transform.localPosition);
        // Ending the drag adds "done a" after the earlier swap, restores the collider and depth 0,
        // and clears the static current item.
        a.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
        Assert.Equal(new[] { "swap b", "done a" }, receiver.heard);
        Assert.True(a.GetComponent<BoxCollider>().enabled);
        Assert.Equal(0, a.GetComponent<UIWidget>().depth);
        Assert.Null(DragDropSwap.current);
    }

    [Fact]
    public void BoundedWidgetFollowsItsAnchorsWithinItsAspect()
    {
        var frame = new GameObject("frame").AddComponent<UIWidget>();
        frame.width = 300;
        frame.height = 100;
        var go = new GameObject("bounded");
        go.transform.parent = frame.transform;
        var bounded = go.AddComponent<BoundedWidget>();
        // With the frame at 300 by 100, the anchored size is capped at an aspect of 1.5, so width
        // becomes 100 × 1.5 = 150 and height keeps 100.
        bounded.maxAspect = 1.5f;
        bounded.SetAnchor(frame.gameObject);

        EngineLoop.Step(0.1f);
        Assert.Equal(150, bounded.width);
        Assert.Equal(100, bounded.height);

        // Narrowing the frame to 100 keeps width 100, and height becomes 100 / 1.5 ≈ 66.7, which
        // the widget rounds to 67.
        frame.width = 100;
        EngineLoop.Step(0.1f);
        Assert.Equal(100, bounded.width);
        Assert.Equal(67, bounded.height);
    }

    [Fact]
    public void SpunAnchoringSwapsItsParentsWidthAndHeight()
    {
        var parent = new GameObject("panel").AddComponent<UIWidget>();
        parent.width = 300;
        parent.height = 80;
        var go = new GameObject("spun");
        go.transform.parent = parent.transform;
        // With a 300 by 80 parent, the expected child is 80 wide and 300 tall, showing the axes
        // are swapped.
        go.AddComponent<SpunAnchoring>();

        EngineLoop.Step(0.1f);
        Assert.Equal(80, go.GetComponent<UIWidget>().width);
        Assert.Equal(300, go.GetComponent<UIWidget>().height);
    }

    [Fact]
    public void LookAtTargetWithOffsetJumpsToFaceTheTargetThenTurnsGradually()
    {
        var target = new GameObject("target").transform;
        target.position = new Vector3(10f, 0f, 0f);
        var look = new GameObject("look").AddComponent<LookAtTargetWithOffset>();
        look.target = target;
        look.jump = true;

        // The target lies along +x, so the first step with jump set snaps yaw to 90 degrees and
        // then clears jump.
        EngineLoop.Step(0.1f);
        Assert.Equal(90f, look.transform.eulerAngles.y, 2);
        Assert.False(look.jump);

        // Adding a 90-degree yaw offset and stepping once should leave yaw strictly between the
        // old 90 and the new goal, which shows a gradual turn rather than a snap.
        look.eulerRotationOffset = new Vector3(0f, 90f, 0f);
        EngineLoop.Step(0.1f);
        Assert.InRange(look.transform.eulerAngles.y, 90.5f, 179f);
    }

    /// <summary>
    /// The texture is 256 by 128, and the single "icon" sprite spans x 64 to 192 and y 0 to 32. The
    /// UV expectations later are derived from these sizes.
    /// </summary>
    static UIAtlas Atlas(string name)
    {
        var atlas = new GameObject(name).AddComponent<UIAtlas>();
        atlas.spriteMaterial = new Material(Shader.Find("Unlit/Transparent Colored")) { mainTexture = new Texture2D(256, 128) };
        atlas.spriteList.Add(new UISpriteData { name = "icon", x = 64, y = 0, width = 128, height = 32 });
        return atlas;
    }

    [Fact]
    public void ShaderSpritesShareOneMaterialCopyPerAtlasAndShader()
    {
        var panel = new GameObject("panel").AddComponent<UIPanel>();
        UIAtlas atlas = Atlas("atlas");
        Shader glow = Shader.Find("Game/Glow");
        var sprites = new List<UIShaderSprite>();
        for (int i = 0; i < 2; i++)
        {
            var go = new GameObject("sprite" + i);
            go.transform.parent = panel.transform;
            UIShaderSprite sprite = go.AddComponent<UIShaderSprite>();
            sprite.atlas = atlas;
            sprites.Add(sprite);
        }
        // Before any shader is set, sprites draw with the atlas's own material.
        Assert.Same(atlas.spriteMaterial, sprites[0].material);

        // Both sprites ask for the same shader, and the asserts expect one shared copy that keeps
        // the atlas texture while the atlas material itself stays separate.
        sprites[0].SetShader(glow);
        sprites[1].SetShader(glow);
        Material mat = sprites[0].material;
        Assert.Same(glow, mat.shader);
        Assert.Same(atlas.spriteMaterial.mainTexture, mat.mainTexture);
        Assert.Same(mat, sprites[1].material);
        Assert.NotSame(atlas.spriteMaterial, mat);
    }

    [Fact]
    public void SpriteTextureMirrorsItsSpriteAndHidesIt()
    {
        var sprite = new GameObject("sprite").AddComponent<UISprite>();
        sprite.atlas = Atlas("atlas");
        sprite.spriteName = "icon";
        var mirror = new GameObject("mirror").AddComponent<UISpriteTexture>();
        mirror.referenceSprite = sprite;

        UITexture texture = mirror.GetComponent<UITexture>();
        Assert.Same(sprite.atlas.spriteMaterial.mainTexture, texture.mainTexture);
        // The UV rect follows from the atlas sizes: x = 64/256 = 0.25, width = 128/256 = 0.5,
        // height = 32/128 = 0.25, and y = 1 − 32/128 = 0.75 because UVs count from the bottom.
        Assert.Equal(new Rect(0.25f, 0.75f, 0.5f, 0.25f), texture.uvRect);
        Assert.False(sprite.enabled);

        sprite.color = Color.red;
        EngineLoop.Step(0.1f);
        Assert.Equal(Color.red, texture.color);
        // Disabling the mirror should hand drawing back to the sprite by re-enabling it.
        mirror.enabled = false;
        Assert.True(sprite.enabled);
    }

    [Fact]
    public void TiledTextureSizesItsUvsByWidgetSizeTimesScale()
    {
        var tiled = new GameObject("tiled").AddComponent<UITiledTexture>();
        tiled.width = 200;
        tiled.height = 50;
        tiled.offset = new Vector2(0.5f, 0f);

        // The UVs come out as 200 × 0.1 = 20 and 50 × 0.1 = 5, so the expectation implies a
        // default scale of 0.1, while the offset passes through unchanged as the rect's origin.
        EngineLoop.Step(0.1f);
        Assert.Equal(new Rect(0.5f, 0f, 20f, 5f), tiled.uvRect);
    }

    [Fact]
    public void ToggleColliderFollowsTheToggleReversed()
    {
        var go = new GameObject("toggle");
        BoxCollider box = go.AddComponent<BoxCollider>();
        go.AddComponent<UIToggleCollider>();

        // The first click turns the toggle on and the collider off. The second click reverses
        // both.
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        Assert.True(go.GetComponent<UIToggle>().value);
        Assert.False(box.enabled);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        Assert.True(box.enabled);
    }

    [Fact]
    public void WrapContentUpdatesEveryItemByItsOrder()
    {
        var wrap = new GameObject("wrap").AddComponent<UIWrapContentExtended>();
        for (int i = 0; i < 3; i++) new GameObject("item" + i).transform.parent = wrap.transform;
        var updated = new List<string>();
        wrap.onInitializeItem = (go, wrapIndex, realIndex) => updated.Add(go.name + ":" + realIndex);

        // Children are reported in hierarchy order, and each child's real index equals its
        // position.
        wrap.UpdateAllItems();
        Assert.Equal(new[] { "item0:0", "item1:1", "item2:2" }, updated);
    }

    [Fact]
    public void JumpToCellSpringsToTheCellsPageThenCancelsTheNudgeAndRefreshesItems()
    {
        var view = new GameObject("scroll").AddComponent<UIScrollView>();
        view.movement = UIScrollView.Movement.Vertical;
        view.gameObject.AddComponent<UIPanel>().baseClipRegion = new Vector4(0f, 0f, 300f, 400f);
        var wrap = new GameObject("wrap").AddComponent<UIWrapContentExtended>();
        new GameObject("row").transform.parent = wrap.transform;
        int refreshed = 0;
        wrap.onInitializeItem = (go, wrapIndex, realIndex) => refreshed++;

        // The jump starts with a small upward momentum nudge, and one step later the view sits at
        // a y of 400.
        view.JumpToCell(6, 100f, 20, 1, 0f, wrap);
        Assert.Equal(new Vector3(0f, 0.01f, 0f), view.currentMomentum);
        EngineLoop.Step(0.1f);
        Assert.Equal(new Vector3(0f, 400f, 0f), view.transform.localPosition);
        EngineLoop.Run(3, 0.1f);
        // After three more steps the nudge is reversed and the wrap content has refreshed its
        // single row once.
        Assert.Equal(new Vector3(0f, -0.01f, 0f), view.currentMomentum);
        Assert.Equal(1, refreshed);
    }

    [Fact]
    public void GridExtensionsMoveEntriesInAndOutAndRelayTheLayout()
    {
        var grid = new GameObject("grid").AddComponent<UIGrid>();
        grid.transform.parent = new GameObject("screen").transform;
        grid.cellHeight = 50f;
        grid.arrangement = UIGrid.Arrangement.Vertical;
        var a = new GameObject("a").transform;
        var b = new GameObject("b").transform;
        // The vertical layout puts the second entry one cell height down, at a y of −50.
        grid.SafeAddToHierarchy(a);
        grid.SafeAddToHierarchy(b);
        grid.SafeReposition();
        Assert.Equal(new Vector3(0f, -50f, 0f), b.localPosition);

        // The removed entry moves up to the grid's parent, and the next reposition moves b into
        // the first slot. Calling it on a null grid must not throw.
        grid.SafeRemoveFromHierarchy(a);
        grid.SafeReposition();
        Assert.Same(grid.transform.parent, a.parent);
        Assert.Equal(Vector3.zero, b.localPosition);
        ((UIGrid)null).SafeReposition();
    }

    [Fact]
    public void ImageEffectTurnsItselfOffWithoutAShader()
    {
        // Adding the effect also brings a Camera onto the object, as the assert below checks.
        var plain = new GameObject("camera").AddComponent<ImageEffectBase>();
        var shaded = new GameObject("camera2").AddComponent<ImageEffectBase>();
        shaded.shader = Shader.Find("Hidden/Vignette");
        Assert.NotNull(plain.GetComponent<Camera>());

        // After one step, an effect with no shader disables itself, while the one with a shader
        // stays enabled.
        EngineLoop.Step(0.1f);
        Assert.False(plain.enabled);
        Assert.True(shaded.enabled);
    }

    [Fact]
    public void RatioAndValueDisplaysWriteTheirLabels()
    {
        var go = new GameObject("displays");
        var ratio = go.AddComponent<RatioDisplay>();
        SetField(ratio, "_ratioLabel", go.AddComponent<UILabel>());
        ratio.prefix = "HP ";
        // The label text is the prefix followed by "current/max", here "HP 3/10".
        ratio.SetRatio(3, 10);
        Assert.Equal("HP 3/10", go.GetComponent<UILabel>().text);

        var colored = new GameObject("colored").AddComponent<ColoredRatioDisplay>();
        colored.max = 5;
        var label = colored.gameObject.AddComponent<UILabel>();
        label.supportEncoding = false;
        SetField(colored, "_ratioLabel", label);
        colored.valueColor = Color.red;
        // The value defaults to 0 and uncoloured parts default to white. Setting a colour rewrites
        // the text with hex colour tags and switches encoding back on so the tags are honoured.
        Assert.Equal("[FFFFFF][FF0000]0[FFFFFF]/[FFFFFF]5[FFFFFF]", label.text);
        Assert.True(label.supportEncoding);

        var value = new GameObject("value").AddComponent<ColoredValueDisplay>();
        var valueLabel = value.gameObject.AddComponent<UILabel>();
        SetField(value, "_valueLabel", valueLabel);
        value.suffix = " XP";
        value.value = 12;
        value.prefixColor = Color.green;
        // Only the prefix colour changed, so the empty prefix carries the green tag and the value
        // and suffix stay white.
        Assert.Equal("[00FF00][FFFFFF]12[FFFFFF] XP", valueLabel.text);
    }

    [Fact]
    public void ProgressBarShowsCurrentOverMaxAndEmptyForNoMax()
    {
        var bar = new GameObject("bar").AddComponent<UIProgressBar>();
        // The progress is current over max, 3/4 = 0.75. A max of 0 gives 0 instead of a division,
        // and a null bar is ignored without throwing.
        UIProgressBarExtensions.SafeSetProgress(bar, 3f, 4f);
        Assert.Equal(0.75f, bar.value);
        UIProgressBarExtensions.SafeSetProgress(bar, 3f, 0f);
        Assert.Equal(0f, bar.value);
        UIProgressBarExtensions.SafeSetProgress(null, 1f, 2f);
    }

    [Fact]
    public void PositionTweenMovesFromTheStartMarkerToTheEndMarker()
    {
        var start = new GameObject("start").transform;
        start.position = new Vector3(-5f, 0f, 0f);
        var end = new GameObject("end").transform;
        end.position = new Vector3(5f, 2f, 0f);
        var mover = new GameObject("mover").AddComponent<PositionTween>();
        SetField(mover, "_startPosition", start);
        SetField(mover, "_endPosition", end);
        SetField(mover, "_duration", 1f);

        // Tween places the mover at the start marker at once.
        mover.Tween();
        Assert.Equal(start.position, mover.transform.position);
        // After 0.5 of the 1-second duration, x is halfway from −5 to 5, which is 0. After 1.1
        // seconds the mover sits exactly on the end marker.
        EngineLoop.Run(5, 0.1f);
        Assert.Equal(0f, mover.transform.position.x, 3);
        EngineLoop.Run(6, 0.1f);
        Assert.Equal(end.position, mover.transform.position);
    }

    [Fact]
    public void ShakerShakesItsTargetWithinTheMagnitudeAndSettles()
    {
        var target = new GameObject("camera").transform;
        target.position = new Vector3(1f, 2f, 3f);
        var shaker = target.gameObject.AddComponent<Shaker>();
        shaker.target = target;
        shaker.durationSeconds = 0.5f;
        shaker.magnitude = 1f;

        // One step into the half-second shake the target has moved off its rest point, with an x
        // offset under the magnitude of 1.
        shaker.ShakeIt();
        EngineLoop.Step(0.1f);
        Vector3 offset = target.position - new Vector3(1f, 2f, 3f);
        Assert.NotEqual(Vector3.zero, offset);
        Assert.InRange(Mathf.Abs(offset.x), 0f, 0.8f);
        // After 0.7 seconds in all, past the duration, the target is back within 0.01 of its
        // starting position.
        EngineLoop.Run(6, 0.1f);
        Assert.InRange((target.position - new Vector3(1f, 2f, 3f)).magnitude, 0f, 0.01f);
    }

    [Fact]
    public void ClipboardHelperCopiesTheText()
    {
        // Setting the helper's static text should write straight through to the system copy
        // buffer.
        ClipboardHelper.clipBoard = "invite-42";
        Assert.Equal("invite-42", GUIUtility.systemCopyBuffer);
    }
}
