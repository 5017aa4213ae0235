/*
 * Class attribute setting how many released instances GenericBuilder's pool keeps; zero or
 * negative values throw.
 */
using System;

namespace Mivotix.Di
{
	[AttributeUsage(AttributeTargets.Class)]
	public class PoolLimit : Attribute
	{
		public int Value;

		public PoolLimit(int value)
		{
			if (value <= 0)
				throw new ArgumentException("invalid pool limit value " + value);

			Value = value;
		}
	}
}
