// Stand-in for HOTween's tween components (Holoville.HOTween): Tweener, which moves a target's named
// members from their start values to their end values, and Sequence, which plays tweens at their insert
// times.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public interface IHOTweenComponent { }

    public abstract class ABSTweenComponent : IHOTweenComponent
    {
        internal float duration;
        internal float elapsed;
        internal bool isComplete;
        internal bool killed;
        internal bool autoKill = true;
        internal TweenDelegate.TweenCallback onComplete;

        // Sets the tween's state at the given time; at its end it completes once and runs OnComplete.
        internal void GoTo(float time)
        {
            if (isComplete || killed) return;
            elapsed = Math.Min(time, duration);
            Apply(elapsed);
            if (elapsed < duration) return;
            isComplete = true;
            if (onComplete != null) onComplete();
        }

        internal abstract void Apply(float time);

        public void Kill()
        {
            killed = true;
            HOTween.Remove(this);
        }

        public IEnumerator WaitForCompletion()
        {
            while (!isComplete && !killed) yield return null;
        }
    }

    public class Tweener : ABSTweenComponent
    {
        class PropTween
        {
            public MemberInfo member;
            public object start;
            public object end;
        }

        internal readonly object target;
        readonly EaseType ease;
        readonly List<PropTween> props = new List<PropTween>();
        bool started;

        internal Tweener(object target, float duration, TweenParms parms, bool isFrom)
        {
            this.target = target;
            this.duration = duration;
            ease = parms.ease;
            autoKill = parms.autoKill;
            onComplete = parms.onComplete;
            foreach (KeyValuePair<string, object> prop in parms.props)
            {
                MemberInfo member = FindMember(target.GetType(), prop.Key);
                var pt = new PropTween { member = member, end = Convert(prop.Value, MemberType(member)) };
                props.Add(pt);
                if (!isFrom) continue;
                // A From tween jumps to the given value at once and returns to the current one.
                pt.start = pt.end;
                pt.end = GetValue(member);
                SetValue(member, pt.start);
            }
            started = isFrom;
        }

        public void ApplyCallback(CallbackType callbackType, TweenDelegate.TweenCallback callback)
        {
            if (callbackType == CallbackType.OnComplete) onComplete = callback;
        }

        internal override void Apply(float time)
        {
            if (!started)
            {
                foreach (PropTween pt in props) pt.start = GetValue(pt.member);
                started = true;
            }
            float f = duration > 0f ? Easing.Evaluate(ease, time / duration) : 1f;
            foreach (PropTween pt in props) SetValue(pt.member, time >= duration ? pt.end : Lerp(pt.start, pt.end, f));
        }

        static MemberInfo FindMember(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = type; t != null; t = t.BaseType)
            {
                MemberInfo member = (MemberInfo)t.GetProperty(name, flags | BindingFlags.DeclaredOnly) ?? t.GetField(name, flags | BindingFlags.DeclaredOnly);
                if (member != null) return member;
            }
            throw new ArgumentException("HOTween: " + type.Name + " has no field or property named " + name);
        }

        static Type MemberType(MemberInfo m) { return m is PropertyInfo p ? p.PropertyType : ((FieldInfo)m).FieldType; }
        object GetValue(MemberInfo m) { return m is PropertyInfo p ? p.GetValue(target) : ((FieldInfo)m).GetValue(target); }
        void SetValue(MemberInfo m, object value)
        {
            if (m is PropertyInfo p) p.SetValue(target, value);
            else ((FieldInfo)m).SetValue(target, value);
        }

        // Numbers convert to the member's type (an int end value on a float member).
        static object Convert(object value, Type type)
        {
            return value is IConvertible && type.IsPrimitive ? System.Convert.ChangeType(value, type) : value;
        }

        static object Lerp(object a, object b, float f)
        {
            switch (a)
            {
                case float x: return x + ((float)b - x) * f;
                case int i: return (int)Math.Round(i + ((int)b - i) * f);
                case Vector3 v: return v + ((Vector3)b - v) * f;
                case Color c:
                    var e = (Color)b;
                    return new Color(c.r + (e.r - c.r) * f, c.g + (e.g - c.g) * f, c.b + (e.b - c.b) * f, c.a + (e.a - c.a) * f);
                // Only float, int, Vector3 and Color members can be tweened in this stub. Any
                // other type throws, unlike HOTween, whose plugins also cover types such as
                // Vector2 and Quaternion.
                default: throw new NotSupportedException("HOTween: cannot tween a " + a.GetType().Name);
            }
        }
    }

    public class Sequence : ABSTweenComponent
    {
        readonly List<KeyValuePair<float, ABSTweenComponent>> items = new List<KeyValuePair<float, ABSTweenComponent>>();

        public Sequence() { }
        /// <summary>
        /// The parameters are ignored in this stub, unlike HOTween, which applies them to the new
        /// sequence.
        /// </summary>
        public Sequence(SequenceParms parms) { }

        // Adds the tween at the given time and returns the sequence's new duration.
        public float Insert(float time, IHOTweenComponent twMember)
        {
            var tween = (ABSTweenComponent)twMember;
            HOTween.Remove(tween);
            items.Add(new KeyValuePair<float, ABSTweenComponent>(time, tween));
            duration = Math.Max(duration, time + tween.duration);
            return duration;
        }

        public void Play() { HOTween.Play(this); }

        internal override void Apply(float time)
        {
            foreach (KeyValuePair<float, ABSTweenComponent> item in items)
                if (time >= item.Key) item.Value.GoTo(time - item.Key);
        }
    }
}
