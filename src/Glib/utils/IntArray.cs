using System.Collections.Generic;

namespace Glib.utils
{
	/// <summary>
	/// Growable list of ints.
	/// </summary>
	public class IntArray : List<int>
	{
		public IntArray(int capacity) : base(capacity)
		{
		}
	}
}
