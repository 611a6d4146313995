// Stand-in for the Spine runtime (spine-unity): tracks of named animations, with no
// skeleton data and no drawing, so a queued animation never plays through.
using UnityEngine;

namespace Spine
{
    public class Animation
    {
        public Animation(string name) { Name = name; }
        public string Name { get; }
    }

    public class TrackEntry
    {
        public Animation Animation;
        public bool Loop;
        public TrackEntry Next;
    }

    public class AnimationState
    {
        readonly System.Collections.Generic.Dictionary<int, TrackEntry> tracks = new System.Collections.Generic.Dictionary<int, TrackEntry>();

        public TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry entry;
            return tracks.TryGetValue(trackIndex, out entry) ? entry : null;
        }

        // Replaces the track's animation and drops what was queued.
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return tracks[trackIndex] = new TrackEntry { Animation = new Animation(animationName), Loop = loop };
        }

        // Queues the animation after the last one of the track.
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry last = GetCurrent(trackIndex);
            if (last == null) return SetAnimation(trackIndex, animationName, loop);
            while (last.Next != null) last = last.Next;
            return last.Next = new TrackEntry { Animation = new Animation(animationName), Loop = loop };
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public AnimationState state = new AnimationState();
        public bool loop;
        public float timeScale = 1f;

        // The animation of track 0; setting it plays it there, with loop.
        public string AnimationName
        {
            get { TrackEntry entry = state.GetCurrent(0); return entry == null ? null : entry.Animation.Name; }
            set { state.SetAnimation(0, value, loop); }
        }
    }
}
