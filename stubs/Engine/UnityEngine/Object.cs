// Stand-in for the engine's Object (UnityEngine): names, instance ids, destroy, instantiate and the
// "a destroyed object equals null" rule.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextInstanceId;
        readonly int instanceId = ++nextInstanceId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value ?? ""; } }
        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() { return instanceId; }
        public override int GetHashCode() { return instanceId; }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        // Destroy waits for the end of the current frame, as the engine does.
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj)) EngineLoop.ScheduleDestroy(obj);
        }
        public static void DestroyImmediate(Object obj)
        {
            if (!IsNull(obj)) obj.DestroyNow();
        }
        internal virtual void DestroyNow() { destroyed = true; }

        /// <summary>
        /// Adds the target as given, with no check that it is a root game object or a component on
        /// one; Unity keeps only those and logs a warning for any other.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { EngineLoop.keptOnLoad.Add(target); }

        // Copies a game object's hierarchy with its components; references inside the copy that pointed at
        // the original hierarchy point at the copy's own objects. A plain asset is copied field by field.
        public static Object Instantiate(Object original)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var component = original as Component;
            GameObject source = component != null ? component.gameObject : original as GameObject;
            if (source == null)
            {
                var asset = (Object)original.MemberwiseClone();
                asset.name = original.name + "(Clone)";
                return asset;
            }
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(source, map);
            copy.name = source.name + "(Clone)";
            foreach (Object value in map.Values)
                if (value is Component c && !(c is Transform)) Remap(c, map);
            if (copy.activeInHierarchy) copy.Activated();
            return component != null ? map[component] : copy;
        }

        static GameObject CopyHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            // The tag is not copied here; Unity's clone keeps the original's tag.
            var copy = new GameObject(source.name, source.activeSelf);
            copy.layer = source.layer;
            map[source] = copy;
            map[source.transform] = copy.transform;
            Transform t = copy.transform;
            // The copy takes the source's local pose while it has no parent, so a source under a
            // parent moves; Unity's clone keeps the original's world position and rotation.
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                // MemberwiseClone shares list and plain-class fields with the original and copies
                // unserialized fields too; Unity gives the clone its own serialized copies.
                var clone = (Component)c.MemberwiseClone();
                clone.ResetForCopy(copy);
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform)
                CopyHierarchy(child.gameObject, map).transform.SetParent(t, false);
            return copy;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped))
                        f.SetValue(c, mapped);
                    else if (value is Object[] array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                    {
                        var copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] is Object e && map.TryGetValue(e, out Object m)) copy[i] = m;
                        f.SetValue(c, copy);
                    }
                }
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectsOfType(typeof(T)).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }

        // Returns an array of the asked type, holding the live objects of active game objects.
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in EngineLoop.gameObjects.ToList())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
            }
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }
    }
}
