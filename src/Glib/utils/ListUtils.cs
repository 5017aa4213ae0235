using System.Collections.Generic;

namespace Glib.utils
{
	public static class ListUtils
	{
		/// <summary>Same items in the same order; two null lists are equal, a null and a non-null one are not.</summary>
		public static bool ListEquals<T>(List<T> a, List<T> b)
		{
			if (a == null || b == null) return a == b;
			if (a.Count != b.Count) return false;
			var comparer = EqualityComparer<T>.Default;
			for (int i = 0; i < a.Count; i++)
				if (!comparer.Equals(a[i], b[i])) return false;
			return true;
		}
	}
}
