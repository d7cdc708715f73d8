// Stand-in for the Unity engine (not the real library): coroutines and the yield instructions they wait on.
using System;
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

    // Runs as a nested routine: it waits a frame at a time while keepWaiting is true.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object wait;
        int waitFrame;
        double resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator root)
        {
            this.owner = owner;
            stack.Push(root);
        }

        internal void Stop()
        {
            done = true;
            owner.routines.Remove(this);
        }

        internal bool Ready(bool endOfFrame)
        {
            if (done) return false;
            if (wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (wait is Coroutine c) return c.done;
            return Time.frameCount > waitFrame && (!(wait is WaitForSeconds) || Time.now >= resumeAt);
        }

        // Runs to the next yield; a yielded IEnumerator runs inside this one until it ends.
        internal void Step()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Player.Report(e); Stop(); return; }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count > 0) continue;
                    Stop();
                    foreach (Coroutine waiting in Player.coroutines.ToArray()) if (waiting.wait == this && !waiting.done) waiting.Step();
                    return;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                wait = y;
                waitFrame = Time.frameCount;
                if (y is WaitForSeconds w) resumeAt = Time.now + w.seconds;
                return;
            }
        }
    }
}
