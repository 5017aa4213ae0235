/*
 * IntersectsWith uses strict comparisons, so rects that only touch at an edge do not intersect.
 */
using UnityEngine;

namespace Brirerix.unityExt {

	public static class RectExtensions
	{
		public static bool IntersectsWith(this Rect rect, Rect other)
		{
			return other.xMax > rect.xMin && other.xMin < rect.xMax && other.yMax > rect.yMin && other.yMin < rect.yMax;
		}

		/// <summary>The smallest rect that holds both.</summary>
		public static Rect Merge(this Rect rect, Rect other)
		{
			float x = Mathf.Min(rect.xMin, other.xMin), y = Mathf.Min(rect.yMin, other.yMin);
			// E.g. (0,0,2,2) and (3,1,1,4) merge to (0,0,4,5).
			return new Rect(x, y, Mathf.Max(rect.xMax, other.xMax) - x, Mathf.Max(rect.yMax, other.yMax) - y);
		}
	}
}
