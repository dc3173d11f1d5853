// The host's frame loop for the engine stand-in: what the engine's player does each frame (Start, Update,
// coroutines, LateUpdate, image effects, OnGUI, end-of-frame destroys and level loads), stepped by the host
// or a test.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly HashSet<Object> keptOnLoad = new HashSet<Object>();
        static readonly List<Object> pendingDestroys = new List<Object>();
        internal static string levelToLoad;
        internal static readonly List<string> additiveAfterLoad = new List<string>();
        // Whether Application.Quit has ended the program.
        public static bool hasQuit { get; internal set; }

        internal static void ScheduleDestroy(Object obj) { pendingDestroys.Add(obj); }

        static List<MonoBehaviour> LiveBehaviours()
        {
            return gameObjects.ToList().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<MonoBehaviour>())
                .Where(mb => mb.enabled && mb.awoken && !mb.destroyed).ToList();
        }

        static void Broadcast(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour mb in behaviours)
                if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Messages.Call(mb, message);
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToList())
                if (co.Ready(endOfFrame)) co.Advance();
            coroutines.RemoveAll(co => co.done);
        }

        // One frame: time advances, pending Starts run, then Update, coroutines, LateUpdate, end-of-frame
        // coroutines, OnGUI and the destroys asked for during the frame.
        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            Graphics.drawnThisFrame.Clear();
            Graphics.blitsThisFrame.Clear();
            GUILayout.labelsThisFrame.Clear();
            List<MonoBehaviour> pending;
            while ((pending = LiveBehaviours().Where(mb => !mb.started).ToList()).Count > 0)
                foreach (MonoBehaviour mb in pending)
                {
                    mb.started = true;
                    Messages.Call(mb, "Start");
                }
            List<MonoBehaviour> live = LiveBehaviours();
            Broadcast(live, "Update");
            ResumeCoroutines(false);
            Broadcast(live, "LateUpdate");
            ResumeCoroutines(true);
            Render(live);
            Broadcast(live, "OnGUI");
            Input.EndFrame();
            foreach (Object obj in pendingDestroys.ToList())
            {
                pendingDestroys.Remove(obj);
                Object.DestroyImmediate(obj);
            }
            if (levelToLoad != null)
            {
                foreach (GameObject go in gameObjects.ToList())
                    if (go.transform.parent == null && !keptOnLoad.Contains(go) && !go.components.Any(keptOnLoad.Contains)) Object.DestroyImmediate(go);
                Application.loadedLevelName = levelToLoad;
                levelToLoad = null;
                Application.Build(Application.loadedLevelName);
                List<string> additives = additiveAfterLoad.ToList();
                additiveAfterLoad.Clear();
                foreach (string additive in additives) Application.LoadLevelAdditive(additive);
            }
        }

        // Each enabled camera's image passes through the enabled image effects (OnRenderImage) on its object.
        static void Render(List<MonoBehaviour> live)
        {
            foreach (Camera cam in live.Select(mb => mb.gameObject).Distinct().SelectMany(go => go.components.OfType<Camera>()).Where(c => c.enabled))
            {
                var image = new RenderTexture();
                foreach (MonoBehaviour mb in live.Where(b => b.gameObject == cam.gameObject && b.started && b.enabled && !b.destroyed))
                {
                    MethodInfo m = mb.GetType().GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (m == null) continue;
                    var dest = new RenderTexture();
                    m.Invoke(mb, new object[] { image, dest });
                    image = dest;
                }
            }
        }

        public static void Run(int frames, float deltaTime)
        {
            for (int i = 0; i < frames && !hasQuit; i++) Step(deltaTime);
        }

        // Steps frames, letting background threads work between them, until the condition holds, the real
        // time runs out or the program quits; returns whether it held.
        public static bool RunUntil(Func<bool> condition, float timeoutSeconds, float deltaTime = 1f / 30f)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (hasQuit || watch.Elapsed.TotalSeconds > timeoutSeconds) return false;
                Step(deltaTime);
                Thread.Sleep(1);
            }
            return true;
        }

        // Destroys every object, forgets the registered levels and restarts time.
        public static void Reset()
        {
            // Objects that an OnDestroy creates go too.
            while (gameObjects.Any(go => go.transform.parent == null))
                foreach (GameObject go in gameObjects.ToList())
                    if (go.transform.parent == null) Object.DestroyImmediate(go);
            gameObjects.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
            keptOnLoad.Clear();
            levelToLoad = null;
            additiveAfterLoad.Clear();
            hasQuit = false;
            Application.levels.Clear();
            Application.loadedLevelName = "";
            Time.Restart();
        }
    }
}
