/*
 * Logs each message as a Unity error together with the seconds elapsed since the previous call,
 * measured by the fixed-step clock and kept in static state shared by all callers.
 */
using UnityEngine;

namespace Brirerix
{
	public class TimeLogger
	{
		private const float TIME_WARNING = 0.3f;

		private static int _c;

		private static float _startTime;

		/// <summary>
		/// Negative until the first Log call, which seeds it so that the first delta is 0.
		/// </summary>
		private static float _time = -1;

		public TimeLogger()
		{
		}

		/// <summary>
		/// Measures against Time.fixedTime, which only advances per fixed step, so two calls within
		/// one frame report a delta of 0.
		/// </summary>
		public static void Log(string message) {
			if ((_time < 0)) {
				_time = Time.fixedTime;
			}
			float i = Time.fixedTime;
			float _p = i - _time;
			_time = i;
			// Deltas above TIME_WARNING get a red rich-text prefix; for example, calls at 1.0 and
			// 1.5 give 0.5 and are colored.
			string a = _p > TIME_WARNING ? "<color=red>" : "";
			Debug.LogError(a + message + " time_delta_seconds=" + _p);
		}
	}
}
