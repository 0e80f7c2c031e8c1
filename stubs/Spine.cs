// Stand-in for the Spine runtime (Spine, Spine.Unity.SkeletonGraphic): records which animation
// plays on which track; the scene sets the animations and their durations. It draws nothing.
using System;
using System.Collections.Generic;

namespace Spine
{
    /// <summary>
    /// This stub only stores entries; unlike the Spine runtime, nothing here advances a track's
    /// time or applies animations each frame.
    /// </summary>
    public class Animation
    {
        public string name;
        public float duration;
    }

    public class TrackEntry
    {
        public Animation Animation;
        public bool Loop;
    }

    public class SkeletonData
    {
        public List<Animation> animations = new List<Animation>();
        public Animation FindAnimation(string animationName) => animations.Find(a => a.name == animationName);
    }

    public class Skeleton
    {
        public SkeletonData data = new SkeletonData();
    }

    public class AnimationState
    {
        readonly Skeleton skeleton;
        public Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();
        public AnimationState(Skeleton skeleton) { this.skeleton = skeleton; }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var animation = skeleton.data.FindAnimation(animationName) ?? throw new ArgumentException("Animation not found: " + animationName);
            return tracks[trackIndex] = new TrackEntry { Animation = animation, Loop = loop };
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonGraphic : UnityEngine.Behaviour
    {
        public Skeleton Skeleton = new Skeleton();
        AnimationState state;
        public AnimationState AnimationState => state ??= new AnimationState(Skeleton);
    }
}
