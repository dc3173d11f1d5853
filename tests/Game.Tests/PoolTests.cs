/*
 * Exercises the object pools and the small runtime helpers beside them. The audio source and game
 * object pools are checked for handing out up to their size, for resetting what comes back, and
 * for reuse. The gated pools hold object creation on events, so one thread can ask for an object
 * while another is still growing the pool. GameQueue is checked for doing work on a worker thread
 * and answering on the main thread, and StateMachine for the order of its enter, update and exit
 * calls. ScrollerTests drive a RowPool of labels through a camera scroller with drag messages and
 * check which rows stay alive and where scrolling stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BridaFen.Common.ObjectPool;
using BridaFen.Common.ObjectPool.Sync;
using CoreGameScene.States;
using UnityEngine;
using Xunit;

public class PoolTests : EngineTest
{
    [Fact]
    public void AudioSourcePoolHandsOutUpToItsCapacityAndTakesSourcesBackForReuse()
    {
        // The ready callback is set before InitPool and has already fired when InitPool returns.
        var pool = new GameObject("sfx").AddComponent<AudioSourceSyncPool>();
        bool ready = false;
        pool.SetReadyCallback(() => ready = true);
        pool.InitPool(2);
        Assert.True(ready);

        AudioSource a = pool.GetObject(), b = pool.GetObject();
        Assert.NotSame(a, b);
        Assert.True(a.gameObject.activeSelf);
        Assert.Same(pool.transform, a.transform.parent);
        // With both sources out, a third request gets null instead of growing the pool.
        Assert.Null(pool.GetObject());

        a.clip = new AudioClip();
        // Returning a source deactivates it and clears its clip, and the next get hands that same
        // source back.
        Assert.True(pool.ReturnObject(a));
        Assert.False(a.gameObject.activeSelf);
        Assert.Null(a.clip);
        Assert.Same(a, pool.GetObject());
    }

    [Fact]
    public void XpEmitterShowsPooledLabelsAndTakesThemBackWhenDone()
    {
        // The prefab carries both the particle and the label, with the particle's private _label
        // pointing at that label.
        var prefab = new GameObject("xp");
        SetField(prefab.AddComponent<XpItemParticle>(), "_label", prefab.AddComponent<UILabel>());
        var pool = new GameObject("xp pool").AddComponent<GameObjectSyncPool>();
        pool.Prefab = prefab;
        pool.InitPool(1);
        var holder = new GameObject("emitter");
        // The emitter is added while its object is inactive, so its private _pool can be set
        // before Unity wakes it.
        holder.SetActive(false);
        SetField(holder.AddComponent<XpItemParticleEmitter>(), "_pool", pool);
        holder.SetActive(true);

        holder.GetComponent<XpItemParticleEmitter>().Emit(25);
        XpItemParticle shown = pool.GetComponentsInChildren<XpItemParticle>().Single();
        Assert.Equal("+25 XP", shown.GetComponent<UILabel>().text);
        // The pool has one object and it is already out, so the second Emit shows nothing and the
        // label keeps "+25 XP".
        holder.GetComponent<XpItemParticleEmitter>().Emit(5);
        Assert.Equal("+25 XP", shown.GetComponent<UILabel>().text);

        // Done hands the label back, inactive and ready to be given out by the next get.
        shown.Done();
        Assert.False(shown.gameObject.activeSelf);
        Assert.Same(shown.gameObject, pool.GetObject());
    }

    // Pools whose objects are made only once the test lets them, so that another thread can ask
    // while one is growing the pool.
    class GatedPool : SyncObjectPool<object>
    {
        /// <summary>
        /// making is set when createObject starts; go starts open, and the test closes it to hold
        /// creation.
        /// </summary>
        public readonly ManualResetEventSlim making = new ManualResetEventSlim(), go = new ManualResetEventSlim(true);
        protected override object createObject() { making.Set(); go.Wait(); return new object(); }
    }

    class GatedIndependentPool : ThreeStepObjectPool<object>
    {
        public readonly ManualResetEventSlim making = new ManualResetEventSlim(), go = new ManualResetEventSlim(true);
        protected override object createObject() { making.Set(); go.Wait(); return new object(); }
    }

    static void AskWhileGrowing(Func<object> get, ManualResetEventSlim making, ManualResetEventSlim go)
    {
        // first takes the pool's only object, so the next get has to grow the pool.
        object first = get(), grown = null, other = null;
        Exception failed = null;
        making.Reset();
        go.Reset();
        // This thread blocks inside createObject once go has been reset.
        var growing = new Thread(() => grown = get());
        growing.Start();
        Assert.True(making.Wait(5000));
        var asking = new Thread(() => { try { other = get(); } catch (Exception e) { failed = e; } });
        asking.Start();
        // Gives the second caller 300 ms to ask while the pool is in the middle of growing, then
        // lets creation go on.
        asking.Join(300);
        go.Set();
        growing.Join();
        asking.Join();
        Assert.Null(failed);
        // Three distinct objects means no thread was handed an object that another already holds.
        Assert.Equal(3, new[] { first, grown, other }.Distinct().Count());
    }

    [Fact]
    public void PoolsHandAThreadThatAsksWhileAnotherGrowsThemItsOwnObject()
    {
        var pool = new GameObject("pool").AddComponent<GatedPool>();
        // Auto-increase lets a get grow the pool past its initial single object.
        pool.AutoIncreasePool = true;
        pool.InitPool(1);
        AskWhileGrowing(pool.GetObject, pool.making, pool.go);
        // The three-step pool is built as a plain object, without a GameObject.
        var independent = new GatedIndependentPool();
        independent.AutoIncreasePool = true;
        independent.InitPool(1);
        AskWhileGrowing(independent.GetObject, independent.making, independent.go);
    }

    [Fact]
    public void GameQueueRunsWorkInTheBackgroundAndAnswersOnTheMainThread()
    {
        int main = Thread.CurrentThread.ManagedThreadId, worker = main, answeredOn = 0;
        object result = null;
        // 21 is doubled to 42 on the worker, and the callback reads it from r.result.
        GameQueue.Do(x => { worker = Thread.CurrentThread.ManagedThreadId; return (int)x * 2; }, 21,
            r => { answeredOn = Thread.CurrentThread.ManagedThreadId; result = r.result; });

        Assert.True(EngineLoop.RunUntil(() => result != null, 5f));
        Assert.Equal(42, result);
        Assert.NotEqual(main, worker);
        Assert.Equal(main, answeredOn);
    }

    /// <summary>
    /// Logs each callback with the state's name, so the test can check the order of calls.
    /// </summary>
    class Named : State
    {
        readonly string name;
        readonly List<string> log;
        public Named(string name, List<string> log) { this.name = name; this.log = log; }
        public override void OnEntered() { log.Add("enter " + name); }
        public override void OnExited() { log.Add("exit " + name); }
        public override void Update() { log.Add("update " + name); }
    }

    [Fact]
    public void StateMachineEntersPushedStatesExitsPoppedOnesAndUpdatesTheTop()
    {
        var log = new List<string>();
        var machine = new StateMachine();
        machine.Push(new Named("menu", log));
        machine.Push(new Named("popup", log));
        machine.Update();
        machine.Pop();
        machine.Update();
        machine.Pop();
        // The third Pop finds the machine empty; it must neither throw nor add to the log.
        machine.Pop();
        machine.Update();

        Assert.Equal(new[] { "enter menu", "enter popup", "update popup", "exit popup", "update menu", "exit menu" }, log);
        // current is null once every state has been popped.
        Assert.Null(machine.current);
    }
}

/// <summary>
/// Scrolls a list of numbered labels through a camera and checks which rows are alive.
/// </summary>
public class ScrollerTests : EngineTest
{
    class Numbers : MonoBehaviour, RowPool.DataSource
    {
        public int count;

        public UIWidget RowForIndex(int index, RowPool caller)
        {
            if (index < 0 || index >= count) return null;
            // Rows come from the caller's pool for template key 0, so a reused label is relabelled
            // here.
            var row = (UILabel)caller.InstanceForType(0);
            row.text = index.ToString();
            return row;
        }
    }

    // A list of rows 100 long under a camera whose view is 500 high and 888.9 wide; drags come in
    // through a ScrollerLink on a child of the camera, as touches do.
    static ScrollerLink List(bool horizontal, int count)
    {
        var cam = new GameObject("camera");
        cam.AddComponent<Camera>().orthographicSize = 250f;
        var scroller = cam.AddComponent<CamScroller>();
        scroller.isHorizontal = horizontal;
        scroller.contents = new GameObject("contents").transform;
        var touch = new GameObject("touch");
        touch.transform.parent = cam.transform;
        var data = new GameObject("data").AddComponent<Numbers>();
        data.count = count;
        var go = new GameObject("list");
        // The list is filled in while inactive, so its fields are set before it starts.
        go.SetActive(false);
        var list = go.AddComponent<RowPool>();
        list.scroller = scroller;
        list.dataObject = data.gameObject;
        list.templates = new[] { new RowPool.Template { key = 0, target = new GameObject("template").AddComponent<UILabel>() } };
        go.SetActive(true);
        return touch.AddComponent<ScrollerLink>();
    }

    /// <summary>
    /// Reads back the indices of the live rows, sorted.
    /// </summary>
    static IEnumerable<int> Rows(ScrollerLink link)
    {
        Transform contents = ((CamScroller)link.draggableCamera).contents;
        return contents.GetComponentsInChildren<UILabel>().Select(l => int.Parse(l.text)).OrderBy(i => i);
    }

    [Theory]
    [InlineData(false, 6, 9500f)]
    [InlineData(true, 9, 9111.1f)]
    public void RowPoolKeepsTheRowsInViewAliveReusesThemAndStopsAtTheLastRow(bool horizontal, int inView, float end)
    {
        ScrollerLink link = List(horizontal, 100);
        // Rows 0 to inView − 1 fill the view at the start: 6 rows for 500 high, 9 for 888.9 wide.
        Assert.Equal(Enumerable.Range(0, inView), Rows(link));

        // A drag of 300 over rows 100 long moves the first row in view by 3.
        link.SendMessage("OnDrag", horizontal ? new Vector2(-300f, 0f) : new Vector2(0f, 300f));
        Assert.Equal(Enumerable.Range(3, inView), Rows(link));

        // A huge drag past the end, then frames so the scroller can settle.
        link.SendMessage("OnDrag", horizontal ? new Vector2(-1e6f, 0f) : new Vector2(0f, 1e6f));
        EngineLoop.Run(10, 0.05f);
        // The end value is the list's length minus the view: 100 × 100 − 500 = 9500 vertically,
        // and 10000 − 888.9 = 9111.1 horizontally.
        Assert.Equal(end, link.draggableCamera.value, 1);
        Assert.Equal(99, Rows(link).Last());
        // Still exactly inView rows at the end, so rows were reused rather than added.
        Assert.Equal(inView, Rows(link).Count());
    }

    [Fact]
    public void AnEmptyRowPoolDoesNotScroll()
    {
        ScrollerLink link = List(false, 0);
        link.SendMessage("OnDrag", new Vector2(0f, 300f));
        // With no rows the scroller's value stays at zero.
        Assert.Equal(0f, link.draggableCamera.value);
    }

    [Fact]
    public void ScrollButtonsHideAtTheirEndsOfTheRange()
    {
        var scroller = new GameObject("scroller").AddComponent<BaseScroller>();
        scroller.maxValue = 300f;
        scroller.pageAt = 100f;
        var buttons = new GameObject("buttons").AddComponent<ScrollButtonDisplay>();
        buttons.scroller = scroller;
        GameObject left = buttons.leftScollerButton = new GameObject("left");
        GameObject right = buttons.rightScollerButton = new GameObject("right");
        EngineLoop.Step(0.1f);
        Assert.True(left.activeSelf);
        Assert.False(right.activeSelf);

        scroller.value = 150f;
        // A change of value is reflected in the buttons at once, without a frame step.
        Assert.True(left.activeSelf && right.activeSelf);
        scroller.value = 300f;
        Assert.False(left.activeSelf);
        Assert.True(right.activeSelf);
    }
}
