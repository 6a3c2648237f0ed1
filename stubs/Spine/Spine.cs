// Stand-in for Spine's Unity runtime (Spine, Spine.Unity), not Spine: a skeleton draws nothing; its animation
// state holds the animation set on each track.
using System.Collections.Generic;

namespace Spine
{
    public class TrackEntry
    {
        public int TrackIndex { get; internal set; }
        public string AnimationName { get; internal set; }
        public bool Loop { get; set; }
    }

    public class AnimationState
    {
        private readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
            => tracks[trackIndex] = new TrackEntry { TrackIndex = trackIndex, AnimationName = animationName, Loop = loop };
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : UnityEngine.MonoBehaviour
    {
        public Spine.AnimationState AnimationState { get; } = new Spine.AnimationState();
    }
}
