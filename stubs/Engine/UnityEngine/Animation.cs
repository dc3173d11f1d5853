// Stand-in for the engine's legacy Animation (UnityEngine): an Animation holds a clip and the playing
// state of that clip; the state keeps what it is set to, as nothing is posed. An Animator keeps the
// triggers set on it, as no state machine runs; its current state is the one named by the last trigger.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object { }

    public class AnimationState
    {
        public bool enabled { get; set; }
        public float weight { get; set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
    }

    public class Animation : Behaviour
    {
        AnimationState state;

        public AnimationClip clip { get; set; }

        // The state of the clip by that clip's name; null for a clip this animation does not hold.
        public AnimationState this[string name]
        {
            get
            {
                if (clip == null || clip.name != name) return null;
                return state ?? (state = new AnimationState());
            }
        }

        // A copy starts with its clip stopped.
        internal override void ResetForCopy(GameObject go)
        {
            base.ResetForCopy(go);
            state = null;
        }
    }

    public class Animator : Behaviour
    {
        public readonly HashSet<string> triggers = new HashSet<string>();

        string state = "";

        public void SetTrigger(string name) { triggers.Add(name); state = name; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
    }

    public struct AnimatorStateInfo
    {
        readonly string name;
        public AnimatorStateInfo(string name) { this.name = name; }
        public bool IsName(string name) { return this.name == name; }
    }
}
