// Stand-in for the Spine runtime's AnimationState and TrackEntry (namespace Spine). Nothing is animated here:
// each track keeps its current animation and the animations queued after it, so they can be read back.
using System.Collections.Generic;

namespace Spine
{
	public class TrackEntry
	{
		public int TrackIndex { get; internal set; }
		public string AnimationName { get; internal set; }
		public bool Loop { get; internal set; }
		public float Delay { get; internal set; }
		/// <summary>The animation queued after this one on its track, if any.</summary>
		public TrackEntry Next { get; internal set; }

		public override string ToString()
		{
			return AnimationName ?? "<none>";
		}
	}

	public class AnimationState
	{
		private readonly Dictionary<int, TrackEntry> _tracks = new Dictionary<int, TrackEntry>();

		/// <summary>Makes the animation the track's current one and drops what was queued on it.</summary>
		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			var entry = new TrackEntry { TrackIndex = trackIndex, AnimationName = animationName, Loop = loop };
			_tracks[trackIndex] = entry;
			return entry;
		}

		/// <summary>Queues the animation after the track's last one; on an empty track it becomes the current one.</summary>
		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			var entry = new TrackEntry { TrackIndex = trackIndex, AnimationName = animationName, Loop = loop, Delay = delay };
			TrackEntry last;
			if (!_tracks.TryGetValue(trackIndex, out last))
			{
				_tracks[trackIndex] = entry;
				return entry;
			}
			while (last.Next != null)
				last = last.Next;
			last.Next = entry;
			return entry;
		}

		/// <summary>The track's current animation, or null when nothing was set on it.</summary>
		public TrackEntry GetCurrent(int trackIndex)
		{
			TrackEntry entry;
			return _tracks.TryGetValue(trackIndex, out entry) ? entry : null;
		}
	}
}
