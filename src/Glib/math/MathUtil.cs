/*
 * Math helpers: a radians-to-degrees constant taken from Mat, and a uniform random long.
 */
using System;

namespace Glib.math
{
	public static class MathUtil
	{
		public const float RadsToDegrees = Mat.RadsToDegrees;

		/// <summary>Uniform random value in [min, max).</summary>
		public static long LongRandom(long min, long max, Random rand)
		{
			var bytes = new byte[8];
			rand.NextBytes(bytes);
			ulong range = (ulong)(max - min);
			// Eight random bytes are reduced modulo the span; when min equals max, min is
			// returned.
			return range == 0 ? min : min + (long)(BitConverter.ToUInt64(bytes, 0) % range);
		}
	}
}
