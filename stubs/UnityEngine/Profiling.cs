// Stand-in for UnityEngine.Profiling (not Unity): a sampler measures the real time between Begin and End.
using System.Diagnostics;

namespace UnityEngine.Profiling
{
    public class Sampler
    {
        internal readonly Recorder recorder = new Recorder();
        public string name { get; protected set; }
        public Recorder GetRecorder() => recorder;
    }

    public sealed class CustomSampler : Sampler
    {
        private readonly Stopwatch watch = new Stopwatch();

        public static CustomSampler Create(string name)
        {
            var sampler = new CustomSampler { name = name };
            Recorder.Named(sampler);
            return sampler;
        }

        public void Begin() => watch.Restart();

        public void End()
        {
            watch.Stop();
            // Holds only the last Begin..End, set at once. Unity sums a frame's pairs and reports
            // them the next frame.
            if (recorder.enabled) recorder.elapsedNanoseconds = watch.Elapsed.Ticks * 100;
        }
    }

    public sealed class Recorder
    {
        private static readonly System.Collections.Generic.Dictionary<string, Sampler> named = new System.Collections.Generic.Dictionary<string, Sampler>();

        /// <summary>The recorder of the sampler of that name. The engine's own samplers (rendering, ...) don't run in
        /// this player, so for those names the recorder is not valid.</summary>
        public static Recorder Get(string samplerName) =>
            named.TryGetValue(samplerName, out var s) ? s.recorder : new Recorder { isValid = false };

        internal static void Named(Sampler sampler) => named[sampler.name] = sampler;

        public bool isValid { get; private set; } = true;

        /// <summary>As in the engine, a recorder records only once it is enabled.</summary>
        public bool enabled { get; set; }

        /// <summary>The length of the last Begin..End, in nanoseconds.</summary>
        public long elapsedNanoseconds { get; internal set; }
    }
}
