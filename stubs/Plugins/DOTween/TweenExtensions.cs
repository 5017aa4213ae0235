// Stand-in for DOTween's TweenExtensions: control of a running tween.
namespace DG.Tweening
{
	public static class TweenExtensions
	{
		// With complete, the tween jumps to its end value and calls its onComplete first.
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t == null || !t.active) return;
			if (complete) t.Complete();
			t.active = false;
		}

		public static T Play<T>(this T t) where T : Tween
		{
			t.isPlaying = true;
			return t;
		}
	}
}
