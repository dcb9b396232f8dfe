// Stand-in for the Spine runtime (Spine, Spine.Unity): a SkeletonAnimation component whose
// state keeps the animation set on each track, and the SpineAnimation field attribute.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public class TrackEntry
	{
		public readonly string animationName;
		public readonly bool loop;

		internal TrackEntry(string animationName, bool loop)
		{
			this.animationName = animationName;
			this.loop = loop;
		}
	}

	public class AnimationState
	{
		internal readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			return tracks[trackIndex] = new TrackEntry(animationName, loop);
		}
	}
}

namespace Spine.Unity
{
	public class SkeletonAnimation : MonoBehaviour
	{
		public Spine.AnimationState state = new Spine.AnimationState();
	}

	public class SpineAnimation : PropertyAttribute
	{
	}
}
