// Stand-in for DOTween's Tween: one running animation, advanced by DOTween each frame until it reaches its end value.
namespace DG.Tweening
{
	public abstract class Tween
	{
		public TweenCallback onComplete;
		public object target;

		internal float duration;
		internal Ease easeType = Ease.OutQuad;
		internal bool active = true, isPlaying = true;
		bool _started;
		float _elapsed;

		internal abstract void Startup();
		internal abstract void Apply(float t);

		internal void Advance(float dt)
		{
			if (!_started) { _started = true; Startup(); }
			_elapsed += dt;
			float t = duration <= 0 ? 1 : System.Math.Min(1f, _elapsed / duration);
			if (t >= 1) Complete();
			else Apply(Evaluate(easeType, t));
		}

		internal void Complete()
		{
			if (!_started) { _started = true; Startup(); }
			Apply(1);
			active = false;
			onComplete?.Invoke();
		}

		static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.InQuad: return t * t;
				case Ease.OutQuad: return t * (2 - t);
				case Ease.InCubic: return t * t * t;
				// Other eases run linear here; DOTween computes each curve.
				default: return t;
			}
		}
	}
}
