// Stands in for the Unity engine.
namespace UnityEngine
{
	public class Time
	{
		static double _skew;

		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float fixedTime => time - time % fixedDeltaTime;
		public static float maximumDeltaTime { get; set; } = 0.3333333f;
		// Real time, never behind the frame clock when the host runs frames faster than real time.
		public static float realtimeSinceStartup => (float)(Player.Clock.Elapsed.TotalSeconds + _skew);

		internal static void Advance(float dt)
		{
			if (dt < 0f) dt = 0f;
			frameCount++;
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			deltaTime = System.Math.Min(dt, maximumDeltaTime) * timeScale;
			time += deltaTime;
			double behind = unscaledTime - realtimeSinceStartup;
			if (behind > 0) _skew += behind;
		}
	}
}
