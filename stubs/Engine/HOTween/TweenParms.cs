// Stand-in for HOTween's parameters, enums and delegates (Holoville.HOTween). EaseType keeps HOTween's
// order, which the game's data model mirrors in HotWeenEaseType.
using System;
using System.Collections.Generic;

namespace Holoville.HOTween
{
    public class TweenParms
    {
        internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
        internal EaseType ease = EaseType.EaseOutQuad;
        internal bool autoKill = true;
        internal TweenDelegate.TweenCallback onComplete;

        public TweenParms Prop(string propName, object endValOrFromVal)
        {
            props.Add(new KeyValuePair<string, object>(propName, endValOrFromVal));
            return this;
        }

        public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }
        /// <summary>
        /// The update type is ignored in this stub, unlike HOTween, which uses it to choose between
        /// scaled and time-scale-independent updates.
        /// </summary>
        public TweenParms UpdateType(UpdateType updateType) { return this; }
        public TweenParms AutoKill(bool active) { autoKill = active; return this; }
        public TweenParms OnComplete(TweenDelegate.TweenCallback function) { onComplete = function; return this; }
    }

    public class SequenceParms
    {
        /// <summary>
        /// The argument is ignored here too, unlike HOTween, which sets the sequence's update type
        /// from it.
        /// </summary>
        public SequenceParms UpdateType(UpdateType updateType) { return this; }
    }

    public class TweenDelegate
    {
        public delegate void TweenCallback();
    }

    public enum UpdateType { Update, TimeScaleIndependentUpdate }
    public enum CallbackType { OnComplete }

    public enum EaseType
    {
        Linear, EaseInSine, EaseOutSine, EaseInOutSine, EaseInQuad, EaseOutQuad, EaseInOutQuad,
        EaseInCubic, EaseOutCubic, EaseInOutCubic, EaseInQuart, EaseOutQuart, EaseInOutQuart,
        EaseInQuint, EaseOutQuint, EaseInOutQuint, EaseInExpo, EaseOutExpo, EaseInOutExpo,
        EaseInCirc, EaseOutCirc, EaseInOutCirc, EaseInElastic, EaseOutElastic, EaseInOutElastic,
        EaseInBack, EaseOutBack, EaseInOutBack, EaseInBounce, EaseOutBounce, EaseInOutBounce
    }

    // Each family after Linear comes as In, Out and InOut; Out and InOut are built from the In curve.
    static class Easing
    {
        public static float Evaluate(EaseType ease, float t)
        {
            if (ease == EaseType.Linear) return t;
            int family = ((int)ease - 1) / 3;
            switch (((int)ease - 1) % 3)
            {
                case 0: return In(family, t);
                case 1: return 1f - In(family, 1f - t);
                default: return t < 0.5f ? In(family, 2f * t) / 2f : 1f - In(family, 2f - 2f * t) / 2f;
            }
        }

        static float In(int family, float t)
        {
            switch (family)
            {
                case 0: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case 1: case 2: case 3: case 4: return (float)Math.Pow(t, family + 1);
                case 5: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1));
                case 6: return 1f - (float)Math.Sqrt(1 - t * t);
                case 7: return t <= 0f || t >= 1f ? t : -(float)(Math.Pow(2, 10 * (t - 1)) * Math.Sin((t - 1.075) * 2 * Math.PI / 0.3));
                case 8: return t * t * (2.70158f * t - 1.70158f);
                default: return 1f - BounceOut(1f - t);
            }
        }

        static float BounceOut(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
            if (t < 2.5 / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
            return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
        }
    }
}
