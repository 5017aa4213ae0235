// Stand-in for Spine's AnimationState: plays animations on tracks and raises Complete each time one reaches its end.
using System;
using System.Collections.Generic;

namespace Spine
{
	public class AnimationState
	{
		public delegate void TrackEntryDelegate(TrackEntry trackEntry);

		readonly List<TrackEntry> _tracks = new List<TrackEntry>();

		public AnimationState(AnimationStateData data) { Data = data; }

		public AnimationStateData Data { get; }

		public event TrackEntryDelegate Complete;

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			Animation animation = Data.SkeletonData.FindAnimation(animationName);
			if (animation == null) throw new ArgumentException("Animation not found: " + animationName, nameof(animationName));
			while (_tracks.Count <= trackIndex) _tracks.Add(null);
			var entry = new TrackEntry { Animation = animation, Loop = loop, AnimationEnd = animation.Duration };
			_tracks[trackIndex] = entry;
			return entry;
		}

		public void ClearTracks() => _tracks.Clear();

		// A looping entry completes at the end of every loop, a single one once, when its time passes its length.
		public void Update(float delta)
		{
			foreach (TrackEntry e in _tracks.ToArray())
			{
				if (e == null) continue;
				float d = e.AnimationEnd - e.AnimationStart, old = e.TrackTime;
				e.TrackTime += delta;
				bool complete = e.Loop ? d <= 0 || (int)(e.TrackTime / d) > (int)(old / d) : old < d && e.TrackTime >= d;
				if (!complete) continue;
				e.OnComplete();
				Complete?.Invoke(e);
			}
		}
	}
}
