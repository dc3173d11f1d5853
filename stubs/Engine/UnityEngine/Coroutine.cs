// Stand-in for the engine's coroutines (UnityEngine): Coroutine, YieldInstruction, WaitForSeconds and
// WaitForEndOfFrame, resumed by the frame loop (EngineLoop).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        bool atEndOfFrame;
        Coroutine waitingFor;
        int yieldFrame;
        float resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            if (routine == null) done = true;
            else stack.Push(routine);
        }

        internal bool Runs(IEnumerator routine) { return stack.Contains(routine); }

        internal void Stop()
        {
            done = true;
            stack.Clear();
            owner.coroutines.Remove(this);
        }

        // Whether the wait asked by the last yield is over.
        internal bool Ready(bool endOfFrame)
        {
            if (done || owner.destroyed) return false;
            if (atEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (waitingFor != null) return waitingFor.done;
            if (resumeTime > 0f) return Time.time >= resumeTime && Time.frameCount > yieldFrame;
            return Time.frameCount > yieldFrame;
        }

        // Runs the routine to its next yield; a yielded IEnumerator runs to its end first. A routine that
        // stops its own coroutine ends there.
        internal void Advance()
        {
            waitingFor = null;
            resumeTime = 0f;
            atEndOfFrame = false;
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) Stop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested) { stack.Push(nested); continue; }
                if (current is Coroutine other && !other.done) { waitingFor = other; return; }
                if (current is Coroutine) continue;
                yieldFrame = Time.frameCount;
                if (current is WaitForSeconds wait) resumeTime = Time.time + wait.seconds;
                else if (current is WaitForEndOfFrame) atEndOfFrame = true;
                return;
            }
        }
    }
}
