using System;

/// <summary>
/// Integer point or size on the map grid.
/// </summary>
public struct IntPoint : IEquatable<IntPoint>
{
	public static readonly IntPoint Zero = new IntPoint(0, 0);

	public int X;
	public int Y;

	public IntPoint(int x, int y)
	{
		X = x;
		Y = y;
	}

	public bool IsZero => X == 0 && Y == 0;

	/// <summary>The point with X and Y exchanged, e.g. a size turned by 90 degrees.</summary>
	public IntPoint SwapXY => new IntPoint(Y, X);

	public bool Equals(IntPoint other) => X == other.X && Y == other.Y;
	public override bool Equals(object obj) => obj is IntPoint other && Equals(other);
	public override int GetHashCode() => (X * 397) ^ Y;
	public override string ToString() => "(" + X + "," + Y + ")";
}
