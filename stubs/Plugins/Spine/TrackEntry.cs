// Stand-in for Spine's TrackEntry: one animation playing on a track, with its time and its Complete event.
namespace Spine
{
	public class TrackEntry
	{
		public Animation Animation { get; internal set; }
		public bool Loop { get; set; }
		public float TrackTime { get; set; }
		public float AnimationStart { get; set; }
		public float AnimationEnd { get; set; }
		public bool IsComplete => TrackTime >= AnimationEnd - AnimationStart;

		public event AnimationState.TrackEntryDelegate Complete;

		internal void OnComplete() => Complete?.Invoke(this);
	}
}
