// Stand-in for Unity's player loop (not Unity): one main thread runs frames on a simulated clock.
// The engine's components, coroutines, UniRx's main-thread scheduler and DOTween hang on its phases.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace UnityEngine.StandIn
{
    public static class Player
    {
        /// <summary>Simulated seconds per frame.</summary>
        public const float FrameTime = 1f / 30f;

        private static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();

        public static int FrameCount { get; private set; }
        public static float Time { get; private set; }
        public static float RealtimeSinceStartup => (float)(DateTime.UtcNow - StartedAt).TotalSeconds;
        public static DateTime StartedAt { get; } = DateTime.UtcNow;
        public static Thread MainThread { get; private set; }
        public static MainThreadContext Context { get; private set; }

        /// <summary>Phases of a frame, in order.</summary>
        public static event Action EarlyUpdate;
        public static event Action Update;
        public static event Action LateUpdate;
        public static event Action EndOfFrame;

        /// <summary>Makes the calling thread the main thread and installs its SynchronizationContext.</summary>
        public static void Bind()
        {
            MainThread = Thread.CurrentThread;
            Context = new MainThreadContext();
            SynchronizationContext.SetSynchronizationContext(Context);
        }

        public static bool IsMainThread => Thread.CurrentThread == MainThread;

        /// <summary>Runs an action on the main thread at the start of the next frame (any thread may call it).</summary>
        public static void Post(Action action) => posted.Enqueue(action);

        /// <summary>Runs one frame: posted work, then the phases; then the clock moves one step.</summary>
        public static void RunFrame()
        {
            if (MainThread == null) Bind();
            if (SynchronizationContext.Current != Context) SynchronizationContext.SetSynchronizationContext(Context);
            RunPosted();
            EarlyUpdate?.Invoke();
            RunPosted();
            Update?.Invoke();
            LateUpdate?.Invoke();
            EndOfFrame?.Invoke();
            FrameCount++;
            Time += FrameTime;
        }

        public static void RunFrames(int count)
        {
            for (var i = 0; i < count; i++) RunFrame();
        }

        /// <summary>
        /// Runs frames until done() holds or the real-time limit passes; waits a little between frames
        /// so that network answers can arrive. Returns whether done() held.
        /// </summary>
        public static bool RunUntil(Func<bool> done, double realSeconds = 10)
        {
            var limit = DateTime.UtcNow.AddSeconds(realSeconds);
            while (!done())
            {
                if (DateTime.UtcNow > limit) return false;
                RunFrame();
                if (posted.IsEmpty) Thread.Sleep(1);
            }
            return true;
        }

        private static void RunPosted()
        {
            var n = posted.Count;
            while (n-- > 0 && posted.TryDequeue(out var action))
            {
                try { action(); }
                catch (Exception e) { Console.Error.WriteLine(e); }
            }
        }
    }

    /// <summary>Runs `await` continuations in the frame loop.</summary>
    public sealed class MainThreadContext : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state) => Player.Post(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Player.IsMainThread) d(state);
            else
            {
                using var done = new ManualResetEventSlim();
                Player.Post(() => { try { d(state); } finally { done.Set(); } });
                done.Wait();
            }
        }

        public override SynchronizationContext CreateCopy() => this;
    }
}
