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

        public static CustomSampler Create(string name) => new CustomSampler { name = name };

        public void Begin() => watch.Restart();

        public void End()
        {
            watch.Stop();
            recorder.elapsedNanoseconds = watch.Elapsed.Ticks * 100;
        }
    }

    public sealed class Recorder
    {
        /// <summary>The length of the last Begin..End, in nanoseconds.</summary>
        public long elapsedNanoseconds { get; internal set; }
    }
}
