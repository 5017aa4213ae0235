namespace Glib.math
{
	/// <summary>
	/// Mutable 3D vector; X, Y and Z are the unit axes.
	/// </summary>
	public class Vector3
	{
		public static readonly Vector3 X = new Vector3().set(1, 0, 0);
		public static readonly Vector3 Y = new Vector3().set(0, 1, 0);
		public static readonly Vector3 Z = new Vector3().set(0, 0, 1);

		public float x;
		public float y;
		public float z;

		public Vector3 set(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			return this;
		}
	}
}
