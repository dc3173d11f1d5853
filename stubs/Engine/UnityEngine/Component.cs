// Stand-in for the engine's Component, Behaviour and MonoBehaviour (UnityEngine): the lifecycle messages
// (Awake, OnEnable, Start, OnDisable, OnDestroy) found by name, coroutines, and print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        GameObject owner;
        internal bool awoken;

        internal void Attach(GameObject go) { owner = go; }
        internal virtual void ResetForCopy(GameObject go) { owner = go; awoken = false; }

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }

        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }

        internal virtual bool isLive { get { return true; } }
        internal void Activated()
        {
            if (destroyed) return;
            if (!awoken) { awoken = true; Messages.Call(this, "Awake"); }
            if (isLive && owner.activeInHierarchy && !destroyed) Messages.Call(this, "OnEnable");
        }
        internal void Deactivated()
        {
            if (awoken && isLive) Messages.Call(this, "OnDisable");
            if (this is MonoBehaviour mb) mb.StopAllCoroutines();
        }
        internal override void DestroyNow() { DestroyNow(owner.activeInHierarchy); }
        internal void DestroyNow(bool wasActive)
        {
            if (destroyed) return;
            if (this is Transform) { Debug.LogError("Can't destroy Transform component of '" + name + "'."); return; }
            if (wasActive) Deactivated();
            if (awoken) Messages.Call(this, "OnDestroy");
            destroyed = true;
            owner.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;
        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (value == enabledFlag) return;
                enabledFlag = value;
                if (!awoken || !gameObject.activeInHierarchy || destroyed) return;
                Messages.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
        internal override bool isLive { get { return enabledFlag; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        internal override void ResetForCopy(GameObject go)
        {
            base.ResetForCopy(go);
            started = false;
            coroutines = new List<Coroutine>();
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                // On an inactive object this stub returns a Coroutine with no routine, where Unity
                // logs the error and returns null. A caller's null check therefore behaves
                // differently here.
                return new Coroutine(this, null);
            }
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            EngineLoop.coroutines.Add(co);
            co.Advance();
            return co;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in coroutines.Where(c => c.Runs(routine)).ToList()) co.Stop();
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine co in coroutines.ToList()) co.Stop();
        }

        public static void print(object message) { Debug.Log(message); }
    }

    // Finds a message by name, public or not, on the class or its bases (the most derived wins), and calls it.
    static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Find(Type type, string name)
        {
            lock (cache)
            {
                if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
                found = new MethodInfo[0];
                for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition).ToArray();
                    if (found.Length > 0) break;
                }
                return cache[(type, name)] = found;
            }
        }

        public static bool Has(Component c, string name) { return Find(c.GetType(), name).Length > 0; }

        // Calls the message; a message that returns IEnumerator runs as a coroutine. Errors are logged, as the engine does.
        public static void Call(Component c, string name, object value = null)
        {
            MethodInfo[] methods = Find(c.GetType(), name);
            if (methods.Length == 0) return;
            MethodInfo m = methods.FirstOrDefault(x => x.GetParameters().Length == (value == null ? 0 : 1)) ?? methods[0];
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            if (args != null && value == null && m.GetParameters()[0].ParameterType.IsValueType)
                args[0] = Activator.CreateInstance(m.GetParameters()[0].ParameterType);
            try
            {
                if (m.Invoke(c, args) is IEnumerator routine && c is MonoBehaviour mb && mb.gameObject.activeInHierarchy)
                    mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        public static bool SendTo(GameObject go, string name, object value)
        {
            if (!go.activeInHierarchy) return false;
            bool received = false;
            foreach (Component c in go.components.ToList())
                if (c is MonoBehaviour && !c.destroyed && Has(c, name)) { received = true; Call(c, name, value); }
            return received;
        }
    }
}
