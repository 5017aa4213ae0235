/*
 * Every operation changes the matrix in place and returns this, so calls chain. The builders
 * setToTranslation, setToScaling and setToRotation reset to identity first. rotate, scl and
 * translate each build a new matrix with a builder and multiply it in through mul. Products and
 * the inverse are written to the private _tmp buffer and then copied back into val, so no input is
 * read after it has been overwritten.
 */
using System;

namespace Glib.math
{
	/// <summary>
	/// 4x4 matrix stored by columns: val[col * 4 + row], the translation in val[12..14]. A new
	/// matrix is the identity. rotate, scl and translate multiply on the right, mulLeft on the left;
	/// angles are in degrees.
	/// </summary>
	public class Matrix4
	{
		/// <summary>
		/// The array reference never changes; every operation rewrites its contents.
		/// </summary>
		public readonly float[] val = new float[16];
		/// <summary>
		/// Scratch space for mul, mulLeft and inv, so results never overwrite entries still being
		/// read.
		/// </summary>
		private readonly float[] _tmp = new float[16];

		public Matrix4()
		{
			// Starting as identity lets rotate, scl or translate on a new matrix give exactly that
			// one transform.
			idt();
		}

		public Matrix4 idt()
		{
			Array.Clear(val, 0, 16);
			// Indices 0, 5, 10 and 15 are column c, row c for c = 0 to 3, which is the diagonal.
			val[0] = val[5] = val[10] = val[15] = 1;
			return this;
		}

		public Matrix4 setToTranslation(float x, float y, float z)
		{
			idt();
			// Column 3 holds the offset: a point (px, py, pz, 1) maps to (px + x, py + y, pz + z).
			val[12] = x;
			val[13] = y;
			val[14] = z;
			return this;
		}

		public Matrix4 setToScaling(float x, float y, float z)
		{
			idt();
			// Diagonal entries scale each axis; for example, setToScaling(2, 3, 1) maps (1, 1, 1)
			// to (2, 3, 1).
			val[0] = x;
			val[5] = y;
			val[10] = z;
			return this;
		}

		/// <summary>Counter-clockwise about the axis, seen from its tip.</summary>
		public Matrix4 setToRotation(Vector3 axis, float degrees)
		{
			idt();
			float len = (float)Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			// A zero-length axis leaves the identity, so any angle then rotates nothing.
			if (len == 0) return this;
			// Normalising lets the formula below accept an axis of any length.
			float x = axis.x / len, y = axis.y / len, z = axis.z / len;
			double rad = degrees * Math.PI / 180;
			float c = (float)Math.Cos(rad), s = (float)Math.Sin(rad), t = 1 - c;
			// Each line fills one row (row r is val[r], val[4 + r], val[8 + r]). For the Z axis at
			// 90 degrees, c = 0 and s = 1, so val[1] = 1 and val[4] = -1, and (1, 0, 0) maps to
			// (0, 1, 0).
			val[0] = t * x * x + c; val[4] = t * x * y - s * z; val[8] = t * x * z + s * y;
			val[1] = t * x * y + s * z; val[5] = t * y * y + c; val[9] = t * y * z - s * x;
			val[2] = t * x * z - s * y; val[6] = t * y * z + s * x; val[10] = t * z * z + c;
			return this;
		}

		/// <summary>
		/// The new matrix goes on the right, so it acts on points before the transform already
		/// held.
		/// </summary>
		public Matrix4 rotate(Vector3 axis, float degrees) => mul(new Matrix4().setToRotation(axis, degrees));

		public Matrix4 scl(float x, float y, float z) => mul(new Matrix4().setToScaling(x, y, z));

		/// <summary>
		/// For example, idt().translate(1, 0, 0).scl(2, 2, 2) maps (1, 0, 0) to (3, 0, 0): the
		/// scaling acts first.
		/// </summary>
		public Matrix4 translate(float x, float y, float z) => mul(new Matrix4().setToTranslation(x, y, z));

		/// <summary>this = this * m</summary>
		private Matrix4 mul(Matrix4 m)
		{
			// The product goes to _tmp first; writing straight into val would corrupt entries that
			// later sums still need.
			multiply(val, m.val, _tmp);
			Array.Copy(_tmp, val, 16);
			return this;
		}

		/// <summary>this = m * this</summary>
		public Matrix4 mulLeft(Matrix4 m)
		{
			// Same as mul with the operands swapped, so m acts after the current transform.
			multiply(m.val, val, _tmp);
			Array.Copy(_tmp, val, 16);
			return this;
		}

		/// <summary>Inverts in place; a singular matrix throws.</summary>
		public Matrix4 inv()
		{
			// Each inv entry is a cofactor placed in transposed position, so _tmp ends up holding
			// the adjugate in column-major order.
			var m = val;
			var inv = _tmp;
			inv[0] = m[5] * m[10] * m[15] - m[5] * m[11] * m[14] - m[9] * m[6] * m[15] + m[9] * m[7] * m[14] + m[13] * m[6] * m[11] - m[13] * m[7] * m[10];
			inv[4] = -m[4] * m[10] * m[15] + m[4] * m[11] * m[14] + m[8] * m[6] * m[15] - m[8] * m[7] * m[14] - m[12] * m[6] * m[11] + m[12] * m[7] * m[10];
			inv[8] = m[4] * m[9] * m[15] - m[4] * m[11] * m[13] - m[8] * m[5] * m[15] + m[8] * m[7] * m[13] + m[12] * m[5] * m[11] - m[12] * m[7] * m[9];
			inv[12] = -m[4] * m[9] * m[14] + m[4] * m[10] * m[13] + m[8] * m[5] * m[14] - m[8] * m[6] * m[13] - m[12] * m[5] * m[10] + m[12] * m[6] * m[9];
			inv[1] = -m[1] * m[10] * m[15] + m[1] * m[11] * m[14] + m[9] * m[2] * m[15] - m[9] * m[3] * m[14] - m[13] * m[2] * m[11] + m[13] * m[3] * m[10];
			inv[5] = m[0] * m[10] * m[15] - m[0] * m[11] * m[14] - m[8] * m[2] * m[15] + m[8] * m[3] * m[14] + m[12] * m[2] * m[11] - m[12] * m[3] * m[10];
			inv[9] = -m[0] * m[9] * m[15] + m[0] * m[11] * m[13] + m[8] * m[1] * m[15] - m[8] * m[3] * m[13] - m[12] * m[1] * m[11] + m[12] * m[3] * m[9];
			inv[13] = m[0] * m[9] * m[14] - m[0] * m[10] * m[13] - m[8] * m[1] * m[14] + m[8] * m[2] * m[13] + m[12] * m[1] * m[10] - m[12] * m[2] * m[9];
			inv[2] = m[1] * m[6] * m[15] - m[1] * m[7] * m[14] - m[5] * m[2] * m[15] + m[5] * m[3] * m[14] + m[13] * m[2] * m[7] - m[13] * m[3] * m[6];
			inv[6] = -m[0] * m[6] * m[15] + m[0] * m[7] * m[14] + m[4] * m[2] * m[15] - m[4] * m[3] * m[14] - m[12] * m[2] * m[7] + m[12] * m[3] * m[6];
			inv[10] = m[0] * m[5] * m[15] - m[0] * m[7] * m[13] - m[4] * m[1] * m[15] + m[4] * m[3] * m[13] + m[12] * m[1] * m[7] - m[12] * m[3] * m[5];
			inv[14] = -m[0] * m[5] * m[14] + m[0] * m[6] * m[13] + m[4] * m[1] * m[14] - m[4] * m[2] * m[13] - m[12] * m[1] * m[6] + m[12] * m[2] * m[5];
			inv[3] = -m[1] * m[6] * m[11] + m[1] * m[7] * m[10] + m[5] * m[2] * m[11] - m[5] * m[3] * m[10] - m[9] * m[2] * m[7] + m[9] * m[3] * m[6];
			inv[7] = m[0] * m[6] * m[11] - m[0] * m[7] * m[10] - m[4] * m[2] * m[11] + m[4] * m[3] * m[10] + m[8] * m[2] * m[7] - m[8] * m[3] * m[6];
			inv[11] = -m[0] * m[5] * m[11] + m[0] * m[7] * m[9] + m[4] * m[1] * m[11] - m[4] * m[3] * m[9] - m[8] * m[1] * m[7] + m[8] * m[3] * m[5];
			inv[15] = m[0] * m[5] * m[10] - m[0] * m[6] * m[9] - m[4] * m[1] * m[10] + m[4] * m[2] * m[9] + m[8] * m[1] * m[6] - m[8] * m[2] * m[5];
			// Determinant by expansion along the first column: m[0..3] times their cofactors, held
			// in inv[0], inv[4], inv[8] and inv[12].
			float det = m[0] * inv[0] + m[1] * inv[4] + m[2] * inv[8] + m[3] * inv[12];
			// Only an exact zero throws; val is unchanged then, since only _tmp has been written.
			if (det == 0) throw new Exception("non-invertible matrix");
			// Dividing the adjugate by the determinant gives the inverse, written back over val.
			for (int i = 0; i < 16; i++) m[i] = inv[i] / det;
			return this;
		}

		/// <summary>
		/// result must not be the same array as a or b; the callers pass _tmp.
		/// </summary>
		private static void multiply(float[] a, float[] b, float[] result)
		{
			for (int col = 0; col < 4; col++)
			for (int row = 0; row < 4; row++)
			{
				float sum = 0;
				// The column-major product: result at (row, col) is the sum over k of a(row, k)
				// times b(k, col).
				for (int k = 0; k < 4; k++) sum += a[k * 4 + row] * b[col * 4 + k];
				result[col * 4 + row] = sum;
			}
		}
	}
}
