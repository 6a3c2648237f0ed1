// Stand-in for Unity's coroutines and yield instructions (not Unity): a coroutine steps once a frame after
// the scripts' Update; WaitForSeconds counts on the Player's simulated clock; WaitForEndOfFrame resumes at
// the frame's end; an IEnumerator (CustomYieldInstruction, WaitUntil, ...) runs nested; a Coroutine or an
// AsyncOperation is waited for until it is done.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        private static readonly List<Coroutine> running = new List<Coroutine>();

        private readonly MonoBehaviour owner;
        private readonly IEnumerator root;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private Coroutine awaited;
        private AsyncOperation operation;
        private float resumeAt;
        private bool atEndOfFrame;
        private int steppedFrame = -1;
        internal bool done;

        private Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            stack.Push(routine);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            if (routine == null || !owner.gameObject.activeInHierarchy)
            {
                if (routine != null) Debug.LogError($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                c.done = true;
                return c;
            }
            owner.coroutines.Add(c);
            running.Add(c);
            c.Step();
            return c;
        }

        internal bool Runs(IEnumerator routine) => ReferenceEquals(root, routine);

        internal void Stop()
        {
            done = true;
            running.Remove(this);
            owner.coroutines.Remove(this);
        }

        /// <summary>Steps every coroutine whose wait is over (in the Update phase, or at the frame's end).</summary>
        internal static void StepAll(bool endOfFrame)
        {
            foreach (var c in running.ToArray())
            {
                if (c.done) continue;
                if (c.owner == null) { c.Stop(); continue; }
                if (c.atEndOfFrame != endOfFrame || (!endOfFrame && c.steppedFrame == Player.FrameCount)) continue;
                if (c.awaited != null && !c.awaited.done) continue;
                if (c.operation != null && !c.operation.isDone) continue;
                if (Player.Time + 1e-4f < c.resumeAt) continue;
                c.Step();
            }
        }

        private void Step()
        {
            steppedFrame = Player.FrameCount;
            awaited = null;
            operation = null;
            atEndOfFrame = false;
            resumeAt = 0;
            while (!done)
            {
                var top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0) Stop();
                    continue;
                }
                switch (top.Current)
                {
                    case IEnumerator nested: stack.Push(nested); continue;
                    case Coroutine other: awaited = other; return;
                    case AsyncOperation op: operation = op; return;
                    case WaitForSeconds w: resumeAt = Player.Time + w.seconds; return;
                    case WaitForEndOfFrame _: atEndOfFrame = true; return;
                    default: return;
                }
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>Waits while keepWaiting holds (it runs as a nested IEnumerator).</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;
        public override bool keepWaiting => !predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) => this.predicate = predicate;
        public override bool keepWaiting => predicate();
    }

    /// <summary>Work that finishes in a later frame (a scene load, a request, ...).</summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }
        /// <summary>0 until done, then 1 (work here completes at once, in a later frame).</summary>
        public float progress => isDone ? 1f : 0f;
        internal void Complete() => isDone = true;
    }
}
