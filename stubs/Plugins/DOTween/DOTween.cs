// Stand-in for DOTween's DOTween: makes tweens and advances every playing tween once a frame.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		static readonly List<Tween> _tweens = new List<Tween>();

		public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return new TweenerCore<float, float, FloatOptions>(getter, setter, endValue, duration, (a, b, t, o) =>
			{
				float v = a + (b - a) * t;
				return o.snapping ? Mathf.Round(v) : v;
			});
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return new TweenerCore<Vector3, Vector3, VectorOptions>(getter, setter, endValue, duration, (a, b, t, o) =>
			{
				Vector3 v = a + (b - a) * t;
				return o.snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
			});
		}

		internal static void Add(Tween t)
		{
			DOTweenComponent.Ensure();
			_tweens.Add(t);
		}

		// Kills every live tween whose target is the given object; returns how many.
		internal static int Kill(object target, bool complete)
		{
			int n = 0;
			foreach (Tween t in _tweens.ToArray())
				if (t.active && Equals(t.target, target)) { t.Kill(complete); n++; }
			return n;
		}

		// Called once a frame with the frame's scaled delta time; a tween made during the frame starts on the next one.
		internal static void Update(float deltaTime)
		{
			foreach (Tween t in _tweens.ToArray())
				if (t.active && t.isPlaying)
				{
					// As DOTween's safe mode: a tween whose getter or setter fails (its target destroyed) is killed, the others go on.
					try { t.Advance(deltaTime); }
					catch (System.Exception e) { t.active = false; Debug.LogWarning("DOTween: a tween was killed after an error: " + e.Message); }
				}
			_tweens.RemoveAll(t => !t.active);
		}
	}
}
