/*
 * Keeps the last 200 ping times in a ring buffer and averages the positive ones. Negative times
 * are stored as 0 and so ignored. Ping reports 0 when the average is not positive.
 */
using System.Linq;

namespace Brirerix.metrics.net
{
	public class PingStatProxy
	{
		int[] _times = new int[ 200 ];
		int _index = 0;

		public PingStatProxy ()
		{
		}

		public int Ping
		{
			get {
				int avg = Check ();

				if (avg <= 0) {
					return 0;
				}

				return avg;
			}
		}

		public void AddTime(int timeMS)
		{
			if (timeMS < 0) {
				timeMS = 0;
			}

			_times [_index] = timeMS;
			_index++;

			if (_index >= _times.Length) {
				_index = 0;
			}
		}

		public int Check()
		{
			return Mat.Avg (_times.Where (x => x > 0).ToArray(), 2);
		}
	}
}
