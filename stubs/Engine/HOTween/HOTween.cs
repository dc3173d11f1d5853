// Stand-in for HOTween (Holoville.HOTween): tweens that set a target's named fields or properties each
// frame of the engine's frame loop, land on their end values and then run OnComplete. The stand-in's
// time has no scale, so scaled and time-scale-independent updates advance alike.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Holoville.HOTween
{
    public static class HOTween
    {
        static readonly List<ABSTweenComponent> running = new List<ABSTweenComponent>();
        static GameObject driver;

        public static Tweener To(object target, float duration, TweenParms parms) { return Play(new Tweener(target, duration, parms, false)); }
        public static Tweener To(object target, float duration, string propName, object endVal) { return To(target, duration, new TweenParms().Prop(propName, endVal)); }
        public static Tweener From(object target, float duration, TweenParms parms) { return Play(new Tweener(target, duration, parms, true)); }
        public static Tweener From(object target, float duration, string propName, object fromVal) { return From(target, duration, new TweenParms().Prop(propName, fromVal)); }

        // Kills every running tween of the target.
        public static void Kill(object target)
        {
            foreach (Tweener t in running.OfType<Tweener>().Where(t => t.target == target).ToList()) t.Kill();
        }

        internal static T Play<T>(T tween) where T : ABSTweenComponent
        {
            if (driver == null)
            {
                running.Clear();
                driver = new GameObject("HOTween");
                driver.AddComponent<HOTweenDriver>();
                Object.DontDestroyOnLoad(driver);
            }
            if (!running.Contains(tween)) running.Add(tween);
            return tween;
        }

        internal static void Remove(ABSTweenComponent tween) { running.Remove(tween); }

        internal static void Update(float deltaTime)
        {
            foreach (ABSTweenComponent tween in running.ToList())
            {
                tween.GoTo(tween.elapsed + deltaTime);
                if (tween.isComplete && tween.autoKill) running.Remove(tween);
            }
        }

        class HOTweenDriver : MonoBehaviour
        {
            void Update() { HOTween.Update(Time.deltaTime); }
        }
    }
}
