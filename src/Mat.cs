/*
 * Static helpers for a Unity project: tolerant float comparison, clamping, an integer average that
 * drops outliers, random draws, conversions between grid indices and coordinates, bit tricks for
 * powers of two, and planar geometry (distance, angle, segment and line intersection, a rectangle
 * inside another) plus color packing. A few methods build on one another: isEqual feeds
 * relativeCCW, which CheckLinesIntersect calls four times; Distance supplies the hypotenuse for
 * Angle; RandomInt picks the index for RandomElement; GetNumberOfLeadingZeros gives Log2 its
 * answer. The random helpers share one lazily created generator. GetNormalVector and
 * RotateNormalVector read from a precomputed table of unit direction vectors with one entry per
 * whole degree.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Mat
{
	/// <summary>
	/// A static field rather than a const, so other code could reassign it.
	/// </summary>
	public static float SQRT2 = (float) System.Math.Sqrt (2);
	public const float RadsToDegrees = 180f / (float)System.Math.PI;
	public const float DegreesToRads = (float)System.Math.PI / 180f;

	/// <summary>
	/// Created on first use by whichever of Random, RandomInt or RandomBoolean runs first. After
	/// that every random helper draws from this one sequence.
	/// </summary>
	private static System.Random random = null;

	/// <summary>
	/// The default tolerance for the two-argument isEqual. relativeCCW relies on it to treat cross
	/// products within 0.000001 of zero as collinear.
	/// </summary>
	public const float FLOAT_ROUNDING_ERROR = 0.000001f; // 32 bits

	public Mat ()
	{ }

	public static bool isEqual (float a, float b)
	{
		return isEqual (a, b, FLOAT_ROUNDING_ERROR);
	}

	/// <summary>
	/// Averages the values that lie within n standard deviations of the mean. Example with d =
	/// {1,2,3,10} and n = 1: mean 4, mean of squares 28.5, deviation sqrt(|16 - 28.5|) ≈ 3.54, so
	/// 10 (off by 6) is dropped and the result is 6/3 = 2. With n = 2 the limit is ≈ 7.07, all four
	/// values are kept, and the result is 16/4 = 4.
	/// </summary>
	public static int Avg(int[] d, int n = 2)
	{
		if (d == null || d.Length == 0) return 0;

		// A null or empty array has already returned 0. A non-positive n is rejected because it
		// would make the acceptance band zero or negative.
		if (n <= 0) throw new System.ArgumentException("n<=0! n="+n);

		// These are floats, so the mean and the mean of squares keep their fractions even though
		// the inputs are ints.
		float sumx = 0;
		float sumx2 =0;


		foreach (int x in d)
		{
			sumx += x;
			sumx2 += x*x;
		}
		sumx /= d.Length;
		sumx2 /= d.Length;


		// Abs guards the square root against a slightly negative variance that float rounding can
		// produce. When every value is equal, delta is 0 and all values still pass, because their
		// distance from the mean is 0.
		float delta = n * (float)System.Math.Sqrt(System.Math.Abs(sumx*sumx - sumx2));
		int cnt = 0;
		int sum = 0;
		// A second pass over the same array, this time comparing each value with the mean computed
		// above.
		foreach (int x in d)
		{
			if (System.Math.Abs(x-sumx) <= delta)
			{
				sum += x;
				cnt ++;
			}
		}
		// Integer division truncates toward zero, so an average of 2.5 becomes 2. Reaching 0 here
		// needs every value to be rejected, which the band around the mean makes unlikely.
		if (cnt > 0) return sum/cnt;
		return 0;
	}

	/// <summary>
	/// The tolerance is inclusive, so a difference exactly equal to the tolerance still counts as
	/// equal.
	/// </summary>
	public static bool isEqual (float a, float b, float tolerance)
	{
		return System.Math.Abs (a - b) <= tolerance;
	}

	/// <summary>
	/// If min &gt; max, any value below min returns min and any other value returns max. Example:
	/// clamp(5, 10, 0) gives 10.
	/// </summary>
	public static float clamp (float value, float min, float max)
	{
		return value < min ? min : (value > max ? max : value);
	}

	public static int clamp (int value, int min, int max)
	{
		return value < min ? min : (value > max ? max : value);
	}

	/// <summary>
	/// Returns a double in [0, 1). The first call creates the shared generator.
	/// </summary>
	public static double Random ()
	{
		if (random == null)
			random = new System.Random ();

		return random.NextDouble ();
	}

	/**
	 * Also inc  max  - opposite of Int.nextInt(int)
	 */
	public static int RandomInt (int min, int max)
	{
		// Both bounds are inclusive. For min = 2 and max = 5, Next(4) yields 0..3, giving 2..5. If
		// max < min the bound passed to Next is negative, and System.Random throws
		// ArgumentOutOfRangeException.
		if (random == null)
			random = new System.Random ();

		// With equal bounds no draw is taken, so the shared sequence does not advance.
		if (min == max)
			return min;

		return min + random.Next (max + 1 - min);
	}

	public static bool RandomBoolean ()
	{
		if (random == null)
			random = new System.Random ();

		// True when the draw lands above just under one half, which gives a near-even split
		// between true and false.
		return (random.NextDouble () > 0.499999999);
	}

	public static T RandomElement<T> (List<T> list)
	{
		// An empty list returns default(T) instead of throwing. For reference types that value is
		// null, so callers must check for it.
		if (list.Count == 0) return default(T);
		// Count - 1 is passed because RandomInt includes its upper bound, so every index
		// 0..Count-1 can be picked.
		return list [RandomInt (0, list.Count - 1)];
	}

	// index to X/Y, based on field size (Size x Size)

	public static int indexToX (int i, int size)
	{
		// The grid is row-major with width size. For size 4, index 9 gives x = 1, since 9 % 4 = 1.
		return i % size;
	}

	public static int indexToY (int i, int size)
	{
		// i / size is already integer division, so the conversion leaves the quotient unchanged.
		// For size 4, index 9 gives y = 2.
		return Convert.ToInt32 (i / size);
	}

	/**
			 * size x size square field
			 */
	public static int coorsToIndex (int x, int y, int size)
	{
		// The inverse of indexToX and indexToY. coorsToIndex(1, 2, 4) = 2*4 + 1 = 9.
		return y * size + x;
	}

	/// <summary>
	/// Floor of the base-2 logarithm, found as the position of the highest set bit. Example: n = 8
	/// has 28 leading zeros, so 31 - 28 = 3. For n = 9 it is also 3.
	/// </summary>
	public static int Log2 (int n)
	{
		if (n <= 0) throw new System.ArgumentException ();
		return 31 - GetNumberOfLeadingZeros (n);
	}

	/// <summary>
	/// A binary search for the highest set bit. Each step checks whether the top 16, 8, 4 or 2 bits
	/// are empty. If they are, it adds that count and shifts them out. The casts to uint force a
	/// logical shift, so negative inputs do not drag in sign bits; any negative number returns 0.
	/// </summary>
	public static int GetNumberOfLeadingZeros (int i)
	{
		// HD, Figure 5-6
		if (i == 0)
			return 32;
		// The count starts at 1 and the last step subtracts the top bit. This handles the final
		// one-bit case without another branch.
		int n = 1;
		if ((int) ((uint) i >> 16) == 0) {
			n += 16;
			i <<= 16;
		}
		if ((int) ((uint) i >> 24) == 0) {
			n += 8;
			i <<= 8;
		}
		if ((int) ((uint) i >> 28) == 0) {
			n += 4;
			i <<= 4;
		}
		if ((int) ((uint) i >> 30) == 0) {
			n += 2;
			i <<= 2;
		}
		// Trace for i = 8: n becomes 17, then 25, then 29, and i has been shifted to 0x80000000.
		// Its top bit is 1, so n ends at 28.
		n -= (int) ((uint) i >> 31);
		return n;
	}

	/// <summary>
	/// Rounds up to a power of two, and exact powers return themselves. Example: 5 becomes 4, the
	/// ORs spread its top bit down to give 7, and 7 + 1 = 8. For 8 the decrement gives 7 and the
	/// result is again 8. Zero is special-cased because decrementing it would produce all ones.
	/// </summary>
	public static int nextPowerOfTwo (int value)
	{
		if (value == 0)
			return 1;
		// The decrement is what keeps an input that is already a power of two from doubling.
		value--;
		value |= value >> 1;
		value |= value >> 2;
		value |= value >> 4;
		value |= value >> 8;
		value |= value >> 16;
		return value + 1;
	}

	/// <summary>
	/// Plain Euclidean distance in the plane. Angle uses it as the hypotenuse.
	/// </summary>
	public static float Distance (float x0, float y0, float x1, float y1)
	{
		float dx = x0 - x1;
		float dy = y0 - y1;
		if (dx < 0)
			dx = -dx;
		if (dy < 0)
			dy = -dy;
		return (float)System.Math.Sqrt (dx * dx + dy * dy);
	}

	/**
	 * Вычисляет угол
	 * @return double - в радианах. 0 - 2*PI  (parallel to X axis)
	 */
	public static double Angle (float x0, float y0, float x1, float y1)
	{
		// Returns the direction from (x0, y0) to (x1, y1) in radians, in the range [0, 2π),
		// measured counterclockwise from the +X axis with Y increasing upward. Coincident points
		// return 0.
		if (x0 == x1 && y0 == y1)
			return 0; // same point
		// Axis-aligned cases return exact multiples of π/2 or π and skip the Acos call. A target
		// straight below returns 3π/2 and one straight above returns π/2.
		if (x0 == x1)
			return (y0 > y1) ? (Math.PI * 3) / 2 : (Math.PI / 2); // vertical
		if (y0 == y1)
			return (x0 > x1) ? Math.PI : 0; // horizontal

		// For the remaining cases, Acos of the horizontal leg over the hypotenuse gives the angle
		// inside the quadrant, which is then mapped into 0..2π. Example: (0,0) to (1,1) gives
		// Acos(1/√2) = π/4, and (0,0) to (-1,-1) gives π/4 + π = 5π/4. Any case that is not the
		// first, second or third quadrant falls through to the fourth-quadrant formula.
		float hypotenuzeLength = Distance (x0, y0, x1, y1);

		// first quad
		if (x1 > x0 && y1 > y0)
			return Math.Acos ((x1 - x0) / hypotenuzeLength);

		// second quad
		if (x1 < x0 && y1 > y0)
			return Math.PI - Math.Acos ((x0 - x1) / hypotenuzeLength);

		// third quad
		if (x1 < x0 && y1 < y0)
			return Math.Acos ((x0 - x1) / hypotenuzeLength) + Math.PI;

		// fourth quad
		return (2 * Math.PI) - Math.Acos ((x1 - x0) / hypotenuzeLength);
	}

	// Формат hex 0xff.ff.ff, alpha - от 0 до 1
	public static Color32 GetColor32 (int colorValue, float alpha)
	{
		// colorValue is packed as 0xRRGGBB, and only its low 24 bits are read. Example: 0x336699
		// gives red 0x33, green 0x66 and blue 0x99.
		int blue = (int) (colorValue & 0xff);
		int green = (int) ((colorValue >> 8) & 0xff);
		int red = (int) ((colorValue >> 16) & 0xff);
		// Alpha is expected in 0..1 and is scaled by 255 and truncated. An alpha of 0.5 becomes
		// 127.
		return new Color32 ((byte) red, (byte) green, (byte) blue, (byte) (alpha * 255));
	}

	/**
	* @param a - rectangle A
	* @param b - rectangle B
	* 
	* @return true if rectangle A is inside rectangle B
	*/
	public static bool RectAinB (Glib.utils.IntRectangle a, Glib.utils.IntRectangle b)
	{
		// Coinciding edges still count as inside, because only a strict overstep on some side
		// fails the test. The test relies on the Right and Bottom values that IntRectangle
		// provides.
		return !(a.x < b.x || a.Right > b.Right || a.y < b.y || a.Bottom > b.Bottom);
	}

	/// <summary>
	/// The same containment test using explicit position and size. Example: a at (1,1) with size
	/// 2x2 lies inside b at (0,0) with size 3x3, because 1 + 2 = 3 does not exceed 0 + 3.
	/// </summary>
	public static bool RectAinB (int aX, int aY, int aW, int aH, int bX, int bY, int bW, int bH)
	{
		return !(aX < bX || aX + aW > bX + bW || aY < bY || aY + aH > bY + bH);
	}

	// Получение Х и У линий пересечения 2 линий
	// Cramer's method: https://en.wikipedia.org/wiki/Cramer%27s_rule
	private static float GetLinesIntersectionPointDet (float a1, float a2, float b1, float b2)
	{
		// The 2x2 determinant of the matrix with rows (a1, a2) and (b1, b2).
		return a1 * b2 - a2 * b1;
	}

	/// <summary>
	/// Intersects the two infinite lines through a1-a2 and b1-b2; the points are not treated as
	/// segment ends. Example: the line through (0,0),(2,2) and the line through (0,2),(2,0) give
	/// det = -8 and x = y = -8, so the result is (1,1).
	/// </summary>
	public static Vector2 GetLinesIntersectionPoint (Vector2 a1, Vector2 a2, Vector2 b1, Vector2 b2)
	{
		// Each line is written as a*x + b*y = c, with c equal to a*a1.x + b*a1.y, so that Cramer's
		// rule can be applied.
		float a = a2.y - a1.y;
		float b = a1.x - a2.x;
		float c = -((a2.x - a1.x) * a1.y - (a2.y - a1.y) * a1.x);

		float d = b2.y - b1.y;
		float e = b1.x - b2.x;
		float f = -((b2.x - b1.x) * b1.y - (b2.y - b1.y) * b1.x);

		// Parallel or coincident lines give det = 0. The division below then produces an infinite
		// or NaN component instead of throwing.
		float det = GetLinesIntersectionPointDet (a, b, d, e);
		float x = GetLinesIntersectionPointDet (c, b, f, e);
		float y = GetLinesIntersectionPointDet (a, c, d, f);

		return new Vector2 (x / det, y / det);
	}

	// http://stackoverflow.com/questions/3838329/how-can-i-check-if-two-segments-intersect
	// if the two line segments (or actually the two lines) have at least a common point.
	// Private helper method that determines the relative orientation
	// of the second set of points to the first; returns -1 for CCW,
	// +1 for CW, and 0 for collinear.
	private static int relativeCCW (float x1, float y1, float x2, float y2, float px, float py)
	{
		// Translates the points so the segment starts at the origin. After this, x2, y2 is the
		// segment's direction and px, py is the point relative to its start.
		x2 -= x1;
		y2 -= y1;
		px -= x1;
		py -= y1;


		// The sign of this cross product tells which side of the line the point is on. For the
		// segment (0,0)-(1,0) and the point (0,1), it is 0*0 - 1*1 = -1, so the method returns -1.
		float ccw = px * y2 - py * x2;
		// The tolerance-based test treats nearly collinear points as exactly collinear, so float
		// rounding noise does not flip the side.
		if (isEqual (ccw, 0))
		{
			// The point is colinear, classify based on which side of
			// the segment the point falls on.  We can calculate a
			// relative value using the projection of px,py onto the
			// segment - a negative value indicates the point projects
			// outside of the segment in the direction of the particular
			// endpoint used in the calculation.
			ccw = px * x2 + py * y2;
			// For the segment (0,0)-(2,0): the point (-1,0) projects to -2 and returns -1. The
			// point (1,0) projects to 2 and enters this branch.
			if (ccw > 0.0)
			{
				// Reverse the projection to be relative to the original x2,y2
				// x2 and y2 are simply negated.
				// px and py need to have (x2 - x1) or (y2 - y1) subtracted
				//    from them (based on the original values)
				// Since we really want to get a positive answer when the
				//    point is "beyond (x2,y2)", then we want to calculate
				//    the inverse anyway - thus we leave x2 & y2 negated.
				px -= x2;
				// Continuing the example, the point (1,0) becomes (-1,0) and the new projection is
				// -2. It is clamped to 0, so a point on the segment returns 0. The point (3,0)
				// gives +2 and returns 1.
				py -= y2;
				ccw = px * x2 + py * y2;
				if (ccw < 0.0)
				{
					ccw = 0.0f;
				}
			}
		}
		// Collapses the value to -1, 0 or 1, so that the products in CheckLinesIntersect only test
		// for matching signs.
		return (ccw < 0.0) ? -1 : ((ccw > 0.0) ? 1 : 0);
	}

	public static bool CheckLinesIntersect (float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4)
	{
		// The segments meet when each segment's endpoints are on opposite sides of the other
		// segment's line, or touch it. This shows up as a product of orientations that is at most
		// zero. Collinear segments that do not overlap, such as (0,0)-(1,0) and (2,0)-(3,0), get
		// 1*1 and are reported as not intersecting.
		return relativeCCW (x1, y1, x2, y2, x3, y3) *
			 relativeCCW (x1, y1, x2, y2, x4, y4) <= 0
				&& relativeCCW (x3, y3, x4, y4, x1, y1) *
				relativeCCW (x3, y3, x4, y4, x2, y2) <= 0;
	}

	/// <summary>
	/// The Vector2 overload unpacks the components and uses the same segment test.
	/// </summary>
	public static bool CheckLinesIntersect (Vector2 a1, Vector2 a2, Vector2 b1, Vector2 b2)
	{
		return CheckLinesIntersect (a1.x, a1.y, a2.x, a2.y, b1.x, b1.y, b2.x, b2.y);
	}

	/// <summary>
	/// A unit direction that carries its whole-degree angle. This lets a rotation be done by adding
	/// degrees and looking up the table instead of calling trigonometric functions.
	/// </summary>
	public struct NormalVector2
	{
		/// <summary>
		/// The constructor does not check that x and y match degrees. Only the table entries keep
		/// that consistent.
		/// </summary>
		public NormalVector2 (float x, float y, int degrees)
		{
			this.x = x;
			this.y = y;
			this.degrees = degrees;
		}

		public float x;
		public float y;
		/// <summary>
		/// Whole degrees, which is the index used to look up the table.
		/// </summary>
		public int degrees;
	}

	/// <summary>
	/// Returns a new table entry rather than changing v. Example: v at 350 rotated by 20 gives 370,
	/// which wraps to entry 10.
	/// </summary>
	public static Mat.NormalVector2 RotateNormalVector (Mat.NormalVector2 v, int degrees)
	{
		return GetNormalVector (v.degrees + degrees);
	}

	/// <summary>
	/// Accepts any int. The loops bring the value into -359..359, and negative angles then map to
	/// 360 + degrees, so -90 returns entry 270.
	/// </summary>
	public static Mat.NormalVector2 GetNormalVector (int degrees)
	{
		if (degrees == 0)
			return NormalVectorsArray [0];

		// The loop runs once per full turn, so the time it takes grows with the magnitude of the
		// input.
		while (degrees >= 360)
			degrees -= 360;
		while (degrees <= -360)
			degrees += 360;

		// Inputs that are exact multiples of 360, such as 720 or -360, reach 0 here.
		if (degrees == 0)
			return NormalVectorsArray [0];
		if (degrees < 0)
			return NormalVectorsArray [360 + degrees];

		return NormalVectorsArray [degrees];
	}

	/// <summary>
	/// 360 entries, where the entry at index i has degrees = i. The x and y values run
	/// counterclockwise around the unit circle from (1,0), passing (0,1) at 90, (-1,0) at 180 and
	/// (0,-1) at 270. GetNormalVector depends on this index-to-degree match.
	/// </summary>
	public static readonly Mat.NormalVector2[] NormalVectorsArray = new NormalVector2[]
	{
		new Mat.NormalVector2 (1,0,0),
		new Mat.NormalVector2 (0.9998477f,0.017452406f,1),
		new Mat.NormalVector2 (0.99939084f,0.034899496f,2),
		new Mat.NormalVector2 (0.9986295f,0.052335955f,3),
		new Mat.NormalVector2 (0.9975641f,0.06975647f,4),
		new Mat.NormalVector2 (0.9961947f,0.087155744f,5),
		new Mat.NormalVector2 (0.9945219f,0.104528464f,6),
		new Mat.NormalVector2 (0.99254614f,0.12186934f,7),
		new Mat.NormalVector2 (0.99026805f,0.1391731f,8),
		new Mat.NormalVector2 (0.98768836f,0.15643446f,9),
		new Mat.NormalVector2 (0.9848077f,0.17364818f,10),
		new Mat.NormalVector2 (0.98162717f,0.190809f,11),
		new Mat.NormalVector2 (0.9781476f,0.20791169f,12),
		new Mat.NormalVector2 (0.97437006f,0.22495106f,13),
		new Mat.NormalVector2 (0.9702957f,0.2419219f,14),
		new Mat.NormalVector2 (0.9659258f,0.25881904f,15),
		new Mat.NormalVector2 (0.9612617f,0.27563736f,16),
		new Mat.NormalVector2 (0.9563047f,0.2923717f,17),
		new Mat.NormalVector2 (0.95105654f,0.309017f,18),
		new Mat.NormalVector2 (0.94551855f,0.32556817f,19),
		new Mat.NormalVector2 (0.9396926f,0.34202015f,20),
		new Mat.NormalVector2 (0.9335804f,0.35836795f,21),
		new Mat.NormalVector2 (0.92718387f,0.37460658f,22),
		new Mat.NormalVector2 (0.92050487f,0.39073113f,23),
		new Mat.NormalVector2 (0.9135454f,0.40673664f,24),
		new Mat.NormalVector2 (0.9063078f,0.42261827f,25),
		new Mat.NormalVector2 (0.89879405f,0.43837115f,26),
		new Mat.NormalVector2 (0.8910065f,0.4539905f,27),
		new Mat.NormalVector2 (0.88294756f,0.46947157f,28),
		new Mat.NormalVector2 (0.8746197f,0.4848096f,29),
		new Mat.NormalVector2 (0.8660254f,0.5f,30),
		new Mat.NormalVector2 (0.8571673f,0.5150381f,31),
		new Mat.NormalVector2 (0.8480481f,0.52991927f,32),
		new Mat.NormalVector2 (0.83867055f,0.54463905f,33),
		new Mat.NormalVector2 (0.82903755f,0.5591929f,34),
		new Mat.NormalVector2 (0.81915206f,0.57357645f,35),
		new Mat.NormalVector2 (0.809017f,0.58778524f,36),
		new Mat.NormalVector2 (0.7986355f,0.60181504f,37),
		new Mat.NormalVector2 (0.7880108f,0.6156615f,38),
		new Mat.NormalVector2 (0.777146f,0.6293204f,39),
		new Mat.NormalVector2 (0.76604444f,0.64278764f,40),
		new Mat.NormalVector2 (0.7547096f,0.656059f,41),
		new Mat.NormalVector2 (0.7431448f,0.6691306f,42),
		new Mat.NormalVector2 (0.7313537f,0.6819984f,43),
		new Mat.NormalVector2 (0.7193398f,0.6946584f,44),
		new Mat.NormalVector2 (0.70710677f,0.70710677f,45),
		new Mat.NormalVector2 (0.6946584f,0.7193398f,46),
		new Mat.NormalVector2 (0.6819984f,0.7313537f,47),
		new Mat.NormalVector2 (0.6691306f,0.7431448f,48),
		new Mat.NormalVector2 (0.656059f,0.7547096f,49),
		new Mat.NormalVector2 (0.64278764f,0.76604444f,50),
		new Mat.NormalVector2 (0.6293204f,0.777146f,51),
		new Mat.NormalVector2 (0.6156615f,0.7880108f,52),
		new Mat.NormalVector2 (0.60181504f,0.7986355f,53),
		new Mat.NormalVector2 (0.58778524f,0.809017f,54),
		new Mat.NormalVector2 (0.57357645f,0.81915206f,55),
		new Mat.NormalVector2 (0.5591929f,0.82903755f,56),
		new Mat.NormalVector2 (0.54463905f,0.83867055f,57),
		new Mat.NormalVector2 (0.52991927f,0.8480481f,58),
		new Mat.NormalVector2 (0.5150381f,0.8571673f,59),
		new Mat.NormalVector2 (0.5f,0.8660254f,60),
		new Mat.NormalVector2 (0.4848096f,0.8746197f,61),
		new Mat.NormalVector2 (0.46947157f,0.88294756f,62),
		new Mat.NormalVector2 (0.4539905f,0.8910065f,63),
		new Mat.NormalVector2 (0.43837115f,0.89879405f,64),
		new Mat.NormalVector2 (0.42261827f,0.9063078f,65),
		new Mat.NormalVector2 (0.40673664f,0.9135454f,66),
		new Mat.NormalVector2 (0.39073113f,0.92050487f,67),
		new Mat.NormalVector2 (0.37460658f,0.92718387f,68),
		new Mat.NormalVector2 (0.35836795f,0.9335804f,69),
		new Mat.NormalVector2 (0.34202015f,0.9396926f,70),
		new Mat.NormalVector2 (0.32556817f,0.94551855f,71),
		new Mat.NormalVector2 (0.309017f,0.95105654f,72),
		new Mat.NormalVector2 (0.2923717f,0.9563047f,73),
		new Mat.NormalVector2 (0.27563736f,0.9612617f,74),
		new Mat.NormalVector2 (0.25881904f,0.9659258f,75),
		new Mat.NormalVector2 (0.2419219f,0.9702957f,76),
		new Mat.NormalVector2 (0.22495106f,0.97437006f,77),
		new Mat.NormalVector2 (0.20791169f,0.9781476f,78),
		new Mat.NormalVector2 (0.190809f,0.98162717f,79),
		new Mat.NormalVector2 (0.17364818f,0.9848077f,80),
		new Mat.NormalVector2 (0.15643446f,0.98768836f,81),
		new Mat.NormalVector2 (0.1391731f,0.99026805f,82),
		new Mat.NormalVector2 (0.12186934f,0.99254614f,83),
		new Mat.NormalVector2 (0.104528464f,0.9945219f,84),
		new Mat.NormalVector2 (0.087155744f,0.9961947f,85),
		new Mat.NormalVector2 (0.06975647f,0.9975641f,86),
		new Mat.NormalVector2 (0.052335955f,0.9986295f,87),
		new Mat.NormalVector2 (0.034899496f,0.99939084f,88),
		new Mat.NormalVector2 (0.017452406f,0.9998477f,89),
		new Mat.NormalVector2 (0,1f,90),
		new Mat.NormalVector2 (-0.017452406f,0.9998477f,91),
		new Mat.NormalVector2 (-0.034899496f,0.99939084f,92),
		new Mat.NormalVector2 (-0.052335955f,0.9986295f,93),
		new Mat.NormalVector2 (-0.06975647f,0.9975641f,94),
		new Mat.NormalVector2 (-0.087155744f,0.9961947f,95),
		new Mat.NormalVector2 (-0.104528464f,0.9945219f,96),
		new Mat.NormalVector2 (-0.12186934f,0.99254614f,97),
		new Mat.NormalVector2 (-0.1391731f,0.99026805f,98),
		new Mat.NormalVector2 (-0.15643446f,0.98768836f,99),
		new Mat.NormalVector2 (-0.17364818f,0.9848077f,100),
		new Mat.NormalVector2 (-0.190809f,0.98162717f,101),
		new Mat.NormalVector2 (-0.20791169f,0.9781476f,102),
		new Mat.NormalVector2 (-0.22495106f,0.97437006f,103),
		new Mat.NormalVector2 (-0.2419219f,0.9702957f,104),
		new Mat.NormalVector2 (-0.25881904f,0.9659258f,105),
		new Mat.NormalVector2 (-0.27563736f,0.9612617f,106),
		new Mat.NormalVector2 (-0.2923717f,0.9563047f,107),
		new Mat.NormalVector2 (-0.309017f,0.95105654f,108),
		new Mat.NormalVector2 (-0.32556817f,0.94551855f,109),
		new Mat.NormalVector2 (-0.34202015f,0.9396926f,110),
		new Mat.NormalVector2 (-0.35836795f,0.9335804f,111),
		new Mat.NormalVector2 (-0.37460658f,0.92718387f,112),
		new Mat.NormalVector2 (-0.39073113f,0.92050487f,113),
		new Mat.NormalVector2 (-0.40673664f,0.9135454f,114),
		new Mat.NormalVector2 (-0.42261827f,0.9063078f,115),
		new Mat.NormalVector2 (-0.43837115f,0.89879405f,116),
		new Mat.NormalVector2 (-0.4539905f,0.8910065f,117),
		new Mat.NormalVector2 (-0.46947157f,0.88294756f,118),
		new Mat.NormalVector2 (-0.4848096f,0.8746197f,119),
		new Mat.NormalVector2 (-0.5f,0.8660254f,120),
		new Mat.NormalVector2 (-0.5150381f,0.8571673f,121),
		new Mat.NormalVector2 (-0.52991927f,0.8480481f,122),
		new Mat.NormalVector2 (-0.54463905f,0.83867055f,123),
		new Mat.NormalVector2 (-0.5591929f,0.82903755f,124),
		new Mat.NormalVector2 (-0.57357645f,0.81915206f,125),
		new Mat.NormalVector2 (-0.58778524f,0.809017f,126),
		new Mat.NormalVector2 (-0.60181504f,0.7986355f,127),
		new Mat.NormalVector2 (-0.6156615f,0.7880108f,128),
		new Mat.NormalVector2 (-0.6293204f,0.777146f,129),
		new Mat.NormalVector2 (-0.64278764f,0.76604444f,130),
		new Mat.NormalVector2 (-0.656059f,0.7547096f,131),
		new Mat.NormalVector2 (-0.6691306f,0.7431448f,132),
		new Mat.NormalVector2 (-0.6819984f,0.7313537f,133),
		new Mat.NormalVector2 (-0.6946584f,0.7193398f,134),
		new Mat.NormalVector2 (-0.70710677f,0.70710677f,135),
		new Mat.NormalVector2 (-0.7193398f,0.6946584f,136),
		new Mat.NormalVector2 (-0.7313537f,0.6819984f,137),
		new Mat.NormalVector2 (-0.7431448f,0.6691306f,138),
		new Mat.NormalVector2 (-0.7547096f,0.656059f,139),
		new Mat.NormalVector2 (-0.76604444f,0.64278764f,140),
		new Mat.NormalVector2 (-0.777146f,0.6293204f,141),
		new Mat.NormalVector2 (-0.7880108f,0.6156615f,142),
		new Mat.NormalVector2 (-0.7986355f,0.60181504f,143),
		new Mat.NormalVector2 (-0.809017f,0.58778524f,144),
		new Mat.NormalVector2 (-0.81915206f,0.57357645f,145),
		new Mat.NormalVector2 (-0.82903755f,0.5591929f,146),
		new Mat.NormalVector2 (-0.83867055f,0.54463905f,147),
		new Mat.NormalVector2 (-0.8480481f,0.52991927f,148),
		new Mat.NormalVector2 (-0.8571673f,0.5150381f,149),
		new Mat.NormalVector2 (-0.8660254f,0.5f,150),
		new Mat.NormalVector2 (-0.8746197f,0.4848096f,151),
		new Mat.NormalVector2 (-0.88294756f,0.46947157f,152),
		new Mat.NormalVector2 (-0.8910065f,0.4539905f,153),
		new Mat.NormalVector2 (-0.89879405f,0.43837115f,154),
		new Mat.NormalVector2 (-0.9063078f,0.42261827f,155),
		new Mat.NormalVector2 (-0.9135454f,0.40673664f,156),
		new Mat.NormalVector2 (-0.92050487f,0.39073113f,157),
		new Mat.NormalVector2 (-0.92718387f,0.37460658f,158),
		new Mat.NormalVector2 (-0.9335804f,0.35836795f,159),
		new Mat.NormalVector2 (-0.9396926f,0.34202015f,160),
		new Mat.NormalVector2 (-0.94551855f,0.32556817f,161),
		new Mat.NormalVector2 (-0.95105654f,0.309017f,162),
		new Mat.NormalVector2 (-0.9563047f,0.2923717f,163),
		new Mat.NormalVector2 (-0.9612617f,0.27563736f,164),
		new Mat.NormalVector2 (-0.9659258f,0.25881904f,165),
		new Mat.NormalVector2 (-0.9702957f,0.2419219f,166),
		new Mat.NormalVector2 (-0.97437006f,0.22495106f,167),
		new Mat.NormalVector2 (-0.9781476f,0.20791169f,168),
		new Mat.NormalVector2 (-0.98162717f,0.190809f,169),
		new Mat.NormalVector2 (-0.9848077f,0.17364818f,170),
		new Mat.NormalVector2 (-0.98768836f,0.15643446f,171),
		new Mat.NormalVector2 (-0.99026805f,0.1391731f,172),
		new Mat.NormalVector2 (-0.99254614f,0.12186934f,173),
		new Mat.NormalVector2 (-0.9945219f,0.104528464f,174),
		new Mat.NormalVector2 (-0.9961947f,0.087155744f,175),
		new Mat.NormalVector2 (-0.9975641f,0.06975647f,176),
		new Mat.NormalVector2 (-0.9986295f,0.052335955f,177),
		new Mat.NormalVector2 (-0.99939084f,0.034899496f,178),
		new Mat.NormalVector2 (-0.9998477f,0.017452406f,179),
		new Mat.NormalVector2 (-1f,0,180),
		new Mat.NormalVector2 (-0.9998477f,-0.017452406f,181),
		new Mat.NormalVector2 (-0.99939084f,-0.034899496f,182),
		new Mat.NormalVector2 (-0.9986295f,-0.052335955f,183),
		new Mat.NormalVector2 (-0.9975641f,-0.06975647f,184),
		new Mat.NormalVector2 (-0.9961947f,-0.087155744f,185),
		new Mat.NormalVector2 (-0.9945219f,-0.104528464f,186),
		new Mat.NormalVector2 (-0.99254614f,-0.12186934f,187),
		new Mat.NormalVector2 (-0.99026805f,-0.1391731f,188),
		new Mat.NormalVector2 (-0.98768836f,-0.15643446f,189),
		new Mat.NormalVector2 (-0.9848077f,-0.17364818f,190),
		new Mat.NormalVector2 (-0.98162717f,-0.190809f,191),
		new Mat.NormalVector2 (-0.9781476f,-0.20791169f,192),
		new Mat.NormalVector2 (-0.97437006f,-0.22495106f,193),
		new Mat.NormalVector2 (-0.9702957f,-0.2419219f,194),
		new Mat.NormalVector2 (-0.9659258f,-0.25881904f,195),
		new Mat.NormalVector2 (-0.9612617f,-0.27563736f,196),
		new Mat.NormalVector2 (-0.9563047f,-0.2923717f,197),
		new Mat.NormalVector2 (-0.95105654f,-0.309017f,198),
		new Mat.NormalVector2 (-0.94551855f,-0.32556817f,199),
		new Mat.NormalVector2 (-0.9396926f,-0.34202015f,200),
		new Mat.NormalVector2 (-0.9335804f,-0.35836795f,201),
		new Mat.NormalVector2 (-0.92718387f,-0.37460658f,202),
		new Mat.NormalVector2 (-0.92050487f,-0.39073113f,203),
		new Mat.NormalVector2 (-0.9135454f,-0.40673664f,204),
		new Mat.NormalVector2 (-0.9063078f,-0.42261827f,205),
		new Mat.NormalVector2 (-0.89879405f,-0.43837115f,206),
		new Mat.NormalVector2 (-0.8910065f,-0.4539905f,207),
		new Mat.NormalVector2 (-0.88294756f,-0.46947157f,208),
		new Mat.NormalVector2 (-0.8746197f,-0.4848096f,209),
		new Mat.NormalVector2 (-0.8660254f,-0.5f,210),
		new Mat.NormalVector2 (-0.8571673f,-0.5150381f,211),
		new Mat.NormalVector2 (-0.8480481f,-0.52991927f,212),
		new Mat.NormalVector2 (-0.83867055f,-0.54463905f,213),
		new Mat.NormalVector2 (-0.82903755f,-0.5591929f,214),
		new Mat.NormalVector2 (-0.81915206f,-0.57357645f,215),
		new Mat.NormalVector2 (-0.809017f,-0.58778524f,216),
		new Mat.NormalVector2 (-0.7986355f,-0.60181504f,217),
		new Mat.NormalVector2 (-0.7880108f,-0.6156615f,218),
		new Mat.NormalVector2 (-0.777146f,-0.6293204f,219),
		new Mat.NormalVector2 (-0.76604444f,-0.64278764f,220),
		new Mat.NormalVector2 (-0.7547096f,-0.656059f,221),
		new Mat.NormalVector2 (-0.7431448f,-0.6691306f,222),
		new Mat.NormalVector2 (-0.7313537f,-0.6819984f,223),
		new Mat.NormalVector2 (-0.7193398f,-0.6946584f,224),
		new Mat.NormalVector2 (-0.70710677f,-0.70710677f,225),
		new Mat.NormalVector2 (-0.6946584f,-0.7193398f,226),
		new Mat.NormalVector2 (-0.6819984f,-0.7313537f,227),
		new Mat.NormalVector2 (-0.6691306f,-0.7431448f,228),
		new Mat.NormalVector2 (-0.656059f,-0.7547096f,229),
		new Mat.NormalVector2 (-0.64278764f,-0.76604444f,230),
		new Mat.NormalVector2 (-0.6293204f,-0.777146f,231),
		new Mat.NormalVector2 (-0.6156615f,-0.7880108f,232),
		new Mat.NormalVector2 (-0.60181504f,-0.7986355f,233),
		new Mat.NormalVector2 (-0.58778524f,-0.809017f,234),
		new Mat.NormalVector2 (-0.57357645f,-0.81915206f,235),
		new Mat.NormalVector2 (-0.5591929f,-0.82903755f,236),
		new Mat.NormalVector2 (-0.54463905f,-0.83867055f,237),
		new Mat.NormalVector2 (-0.52991927f,-0.8480481f,238),
		new Mat.NormalVector2 (-0.5150381f,-0.8571673f,239),
		new Mat.NormalVector2 (-0.5f,-0.8660254f,240),
		new Mat.NormalVector2 (-0.4848096f,-0.8746197f,241),
		new Mat.NormalVector2 (-0.46947157f,-0.88294756f,242),
		new Mat.NormalVector2 (-0.4539905f,-0.8910065f,243),
		new Mat.NormalVector2 (-0.43837115f,-0.89879405f,244),
		new Mat.NormalVector2 (-0.42261827f,-0.9063078f,245),
		new Mat.NormalVector2 (-0.40673664f,-0.9135454f,246),
		new Mat.NormalVector2 (-0.39073113f,-0.92050487f,247),
		new Mat.NormalVector2 (-0.37460658f,-0.92718387f,248),
		new Mat.NormalVector2 (-0.35836795f,-0.9335804f,249),
		new Mat.NormalVector2 (-0.34202015f,-0.9396926f,250),
		new Mat.NormalVector2 (-0.32556817f,-0.94551855f,251),
		new Mat.NormalVector2 (-0.309017f,-0.95105654f,252),
		new Mat.NormalVector2 (-0.2923717f,-0.9563047f,253),
		new Mat.NormalVector2 (-0.27563736f,-0.9612617f,254),
		new Mat.NormalVector2 (-0.25881904f,-0.9659258f,255),
		new Mat.NormalVector2 (-0.2419219f,-0.9702957f,256),
		new Mat.NormalVector2 (-0.22495106f,-0.97437006f,257),
		new Mat.NormalVector2 (-0.20791169f,-0.9781476f,258),
		new Mat.NormalVector2 (-0.190809f,-0.98162717f,259),
		new Mat.NormalVector2 (-0.17364818f,-0.9848077f,260),
		new Mat.NormalVector2 (-0.15643446f,-0.98768836f,261),
		new Mat.NormalVector2 (-0.1391731f,-0.99026805f,262),
		new Mat.NormalVector2 (-0.12186934f,-0.99254614f,263),
		new Mat.NormalVector2 (-0.104528464f,-0.9945219f,264),
		new Mat.NormalVector2 (-0.087155744f,-0.9961947f,265),
		new Mat.NormalVector2 (-0.06975647f,-0.9975641f,266),
		new Mat.NormalVector2 (-0.052335955f,-0.9986295f,267),
		new Mat.NormalVector2 (-0.034899496f,-0.99939084f,268),
		new Mat.NormalVector2 (-0.017452406f,-0.9998477f,269),
		new Mat.NormalVector2 (0,-1f,270),
		new Mat.NormalVector2 (0.017452406f,-0.9998477f,271),
		new Mat.NormalVector2 (0.034899496f,-0.99939084f,272),
		new Mat.NormalVector2 (0.052335955f,-0.9986295f,273),
		new Mat.NormalVector2 (0.06975647f,-0.9975641f,274),
		new Mat.NormalVector2 (0.087155744f,-0.9961947f,275),
		new Mat.NormalVector2 (0.104528464f,-0.9945219f,276),
		new Mat.NormalVector2 (0.12186934f,-0.99254614f,277),
		new Mat.NormalVector2 (0.1391731f,-0.99026805f,278),
		new Mat.NormalVector2 (0.15643446f,-0.98768836f,279),
		new Mat.NormalVector2 (0.17364818f,-0.9848077f,280),
		new Mat.NormalVector2 (0.190809f,-0.98162717f,281),
		new Mat.NormalVector2 (0.20791169f,-0.9781476f,282),
		new Mat.NormalVector2 (0.22495106f,-0.97437006f,283),
		new Mat.NormalVector2 (0.2419219f,-0.9702957f,284),
		new Mat.NormalVector2 (0.25881904f,-0.9659258f,285),
		new Mat.NormalVector2 (0.27563736f,-0.9612617f,286),
		new Mat.NormalVector2 (0.2923717f,-0.9563047f,287),
		new Mat.NormalVector2 (0.309017f,-0.95105654f,288),
		new Mat.NormalVector2 (0.32556817f,-0.94551855f,289),
		new Mat.NormalVector2 (0.34202015f,-0.9396926f,290),
		new Mat.NormalVector2 (0.35836795f,-0.9335804f,291),
		new Mat.NormalVector2 (0.37460658f,-0.92718387f,292),
		new Mat.NormalVector2 (0.39073113f,-0.92050487f,293),
		new Mat.NormalVector2 (0.40673664f,-0.9135454f,294),
		new Mat.NormalVector2 (0.42261827f,-0.9063078f,295),
		new Mat.NormalVector2 (0.43837115f,-0.89879405f,296),
		new Mat.NormalVector2 (0.4539905f,-0.8910065f,297),
		new Mat.NormalVector2 (0.46947157f,-0.88294756f,298),
		new Mat.NormalVector2 (0.4848096f,-0.8746197f,299),
		new Mat.NormalVector2 (0.5f,-0.8660254f,300),
		new Mat.NormalVector2 (0.5150381f,-0.8571673f,301),
		new Mat.NormalVector2 (0.52991927f,-0.8480481f,302),
		new Mat.NormalVector2 (0.54463905f,-0.83867055f,303),
		new Mat.NormalVector2 (0.5591929f,-0.82903755f,304),
		new Mat.NormalVector2 (0.57357645f,-0.81915206f,305),
		new Mat.NormalVector2 (0.58778524f,-0.809017f,306),
		new Mat.NormalVector2 (0.60181504f,-0.7986355f,307),
		new Mat.NormalVector2 (0.6156615f,-0.7880108f,308),
		new Mat.NormalVector2 (0.6293204f,-0.777146f,309),
		new Mat.NormalVector2 (0.64278764f,-0.76604444f,310),
		new Mat.NormalVector2 (0.656059f,-0.7547096f,311),
		new Mat.NormalVector2 (0.6691306f,-0.7431448f,312),
		new Mat.NormalVector2 (0.6819984f,-0.7313537f,313),
		new Mat.NormalVector2 (0.6946584f,-0.7193398f,314),
		new Mat.NormalVector2 (0.70710677f,-0.70710677f,315),
		new Mat.NormalVector2 (0.7193398f,-0.6946584f,316),
		new Mat.NormalVector2 (0.7313537f,-0.6819984f,317),
		new Mat.NormalVector2 (0.7431448f,-0.6691306f,318),
		new Mat.NormalVector2 (0.7547096f,-0.656059f,319),
		new Mat.NormalVector2 (0.76604444f,-0.64278764f,320),
		new Mat.NormalVector2 (0.777146f,-0.6293204f,321),
		new Mat.NormalVector2 (0.7880108f,-0.6156615f,322),
		new Mat.NormalVector2 (0.7986355f,-0.60181504f,323),
		new Mat.NormalVector2 (0.809017f,-0.58778524f,324),
		new Mat.NormalVector2 (0.81915206f,-0.57357645f,325),
		new Mat.NormalVector2 (0.82903755f,-0.5591929f,326),
		new Mat.NormalVector2 (0.83867055f,-0.54463905f,327),
		new Mat.NormalVector2 (0.8480481f,-0.52991927f,328),
		new Mat.NormalVector2 (0.8571673f,-0.5150381f,329),
		new Mat.NormalVector2 (0.8660254f,-0.5f,330),
		new Mat.NormalVector2 (0.8746197f,-0.4848096f,331),
		new Mat.NormalVector2 (0.88294756f,-0.46947157f,332),
		new Mat.NormalVector2 (0.8910065f,-0.4539905f,333),
		new Mat.NormalVector2 (0.89879405f,-0.43837115f,334),
		new Mat.NormalVector2 (0.9063078f,-0.42261827f,335),
		new Mat.NormalVector2 (0.9135454f,-0.40673664f,336),
		new Mat.NormalVector2 (0.92050487f,-0.39073113f,337),
		new Mat.NormalVector2 (0.92718387f,-0.37460658f,338),
		new Mat.NormalVector2 (0.9335804f,-0.35836795f,339),
		new Mat.NormalVector2 (0.9396926f,-0.34202015f,340),
		new Mat.NormalVector2 (0.94551855f,-0.32556817f,341),
		new Mat.NormalVector2 (0.95105654f,-0.309017f,342),
		new Mat.NormalVector2 (0.9563047f,-0.2923717f,343),
		new Mat.NormalVector2 (0.9612617f,-0.27563736f,344),
		new Mat.NormalVector2 (0.9659258f,-0.25881904f,345),
		new Mat.NormalVector2 (0.9702957f,-0.2419219f,346),
		new Mat.NormalVector2 (0.97437006f,-0.22495106f,347),
		new Mat.NormalVector2 (0.9781476f,-0.20791169f,348),
		new Mat.NormalVector2 (0.98162717f,-0.190809f,349),
		new Mat.NormalVector2 (0.9848077f,-0.17364818f,350),
		new Mat.NormalVector2 (0.98768836f,-0.15643446f,351),
		new Mat.NormalVector2 (0.99026805f,-0.1391731f,352),
		new Mat.NormalVector2 (0.99254614f,-0.12186934f,353),
		new Mat.NormalVector2 (0.9945219f,-0.104528464f,354),
		new Mat.NormalVector2 (0.9961947f,-0.087155744f,355),
		new Mat.NormalVector2 (0.9975641f,-0.06975647f,356),
		new Mat.NormalVector2 (0.9986295f,-0.052335955f,357),
		new Mat.NormalVector2 (0.99939084f,-0.034899496f,358),
		new Mat.NormalVector2 (0.9998477f,-0.017452406f,359)
	};
}
