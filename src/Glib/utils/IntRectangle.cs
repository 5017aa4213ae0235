using System;

namespace Glib.utils
{
	/// <summary>
	/// Integer rectangle: x, y is the top-left cell, Right and Bottom lie just outside it.
	/// Rectangles intersect only when they share an area; touching edges do not count.
	/// </summary>
	public struct IntRectangle
	{
		public static readonly IntRectangle empty = new IntRectangle(0, 0, 0, 0);

		public int x;
		public int y;
		public int width;
		public int height;

		public IntRectangle(int x, int y, int width, int height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public IntRectangle(IntPoint position, IntPoint size) : this(position.X, position.Y, size.X, size.Y)
		{
		}

		/// <summary>From the corner (x1, y1) to the corner (x2, y2), which lies outside.</summary>
		public static IntRectangle FromPoints(int x1, int y1, int x2, int y2)
		{
			return new IntRectangle(x1, y1, x2 - x1, y2 - y1);
		}

		public int Right => x + width;
		public int Bottom => y + height;
		public bool IsEmpty => width <= 0 || height <= 0;
		public IntPoint Position
		{
			get => new IntPoint(x, y);
			set { x = value.X; y = value.Y; }
		}

		public IntPoint Size
		{
			get => new IntPoint(width, height);
			set { width = value.X; height = value.Y; }
		}

		public bool Intersects(IntRectangle r) => Intersects(x, y, width, height, r.x, r.y, r.width, r.height);

		/// <summary>The shared part; empty when the rectangles do not intersect.</summary>
		public IntRectangle GetIntersection(IntRectangle r)
		{
			if (!Intersects(r)) return empty;
			return FromPoints(Math.Max(x, r.x), Math.Max(y, r.y), Math.Min(Right, r.Right), Math.Min(Bottom, r.Bottom));
		}

		public static bool Intersects(int x1, int y1, int w1, int h1, int x2, int y2, int w2, int h2)
		{
			return w1 > 0 && h1 > 0 && w2 > 0 && h2 > 0 && x1 < x2 + w2 && x2 < x1 + w1 && y1 < y2 + h2 && y2 < y1 + h1;
		}

		public static int GetIntersectionArea(int x1, int y1, int w1, int h1, int x2, int y2, int w2, int h2)
		{
			if (!Intersects(x1, y1, w1, h1, x2, y2, w2, h2)) return 0;
			return (Math.Min(x1 + w1, x2 + w2) - Math.Max(x1, x2)) * (Math.Min(y1 + h1, y2 + h2) - Math.Max(y1, y2));
		}

		public override string ToString() => "(" + x + "," + y + "," + width + "," + height + ")";
	}
}
