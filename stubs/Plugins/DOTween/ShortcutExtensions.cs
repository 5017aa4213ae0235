// Stand-in for DOTween's ShortcutExtensions: the Transform tweens src uses, each targeting its Transform.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			var t = DOTween.To(() => target.position, v => target.position = v, endValue, duration).SetTarget(target);
			t.plugOptions.snapping = snapping;
			return t;
		}

		public static TweenerCore<float, float, FloatOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			var t = DOTween.To(() => target.localPosition.x, x =>
			{
				Vector3 p = target.localPosition;
				p.x = x;
				target.localPosition = p;
			}, endValue, duration).SetTarget(target);
			t.plugOptions.snapping = snapping;
			return t;
		}

		// The path starts at the current position and passes through each waypoint, in equal time per segment.
		public static TweenerCore<Vector3, Vector3[], VectorOptions> DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear)
		{
			return new TweenerCore<Vector3, Vector3[], VectorOptions>(() => target.position, v => target.position = v, path, duration, (start, points, t, o) =>
			{
				int n = points.Length;
				if (n == 0) return start;
				// DOTween instead shares the time out by each segment's length so that the speed
				// along the path stays even.
				float u = t * n;
				int i = Mathf.Min((int)u, n - 1);
				float s = u - i;
				Vector3 p1 = i == 0 ? start : points[i - 1], p2 = points[i];
				if (pathType == PathType.Linear) return p1 + (p2 - p1) * s;
				Vector3 p0 = i <= 1 ? start : points[i - 2], p3 = i + 1 < n ? points[i + 1] : p2;
				return 0.5f * (2f * p1 + (p2 - p0) * s + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (s * s) + (3f * p1 - p0 - 3f * p2 + p3) * (s * s * s));
			}) { target = target };
		}
	}
}
