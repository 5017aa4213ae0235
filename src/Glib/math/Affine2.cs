namespace Glib.math
{
	/// <summary>
	/// 2D affine transform: x' = m00 * x + m10 * y + m02, y' = m01 * x + m11 * y + m12. scale,
	/// rotate (radians) and translate apply after the transform already held.
	/// </summary>
	public class Affine2
	{
		public float m00 = 1, m01, m02;
		public float m10, m11 = 1, m12;

		public Affine2 idt()
		{
			m00 = m11 = 1;
			m01 = m02 = m10 = m12 = 0;
			return this;
		}

		public Affine2 set(Affine2 other)
		{
			m00 = other.m00; m01 = other.m01; m02 = other.m02;
			m10 = other.m10; m11 = other.m11; m12 = other.m12;
			return this;
		}

		public float det() => m00 * m11 - m01 * m10;

		public Affine2 scale(float sx, float sy)
		{
			MatrixUtil.affineScale(this, sx, sy);
			return this;
		}

		public Affine2 rotate(float radians)
		{
			MatrixUtil.affineRotate(this, radians);
			return this;
		}

		public Affine2 translate(float tx, float ty)
		{
			m02 += tx;
			m12 += ty;
			return this;
		}
	}
}
