/*
 * Maps a star count to an academy level.
 */
using System;
using Brirerix.model.proxy;

namespace Brirerix.model.academy
{
	public class AcademyUtils
	{
		public static int CurrentLevel(int stars, AcademyProxy academyProxy)
		{
			if (academyProxy == null) {
				throw new ArgumentNullException ("academyProxy==null");
			}

			// Scans from the last level to the first and returns the first one whose threshold is
			// met. For example, thresholds [0, 10, 25] with 12 stars return the second level; if
			// no threshold is met, it returns 0.
			for (int i = academyProxy.Levels.Count - 1; i >= 0; i--) {
				AcademyLevelInfo levelInfo = academyProxy.Levels [i];

				if (stars >= levelInfo.Stars) {
					return levelInfo.Level;
				}
			}

			return 0;
		}
	}
}
