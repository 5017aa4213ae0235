using UnityEngine;
using System;

namespace Glib.math
{
	/// <summary>
	/// Utility class for faster matrix operations.
	/// It does not perform error checking, thus it is the users responsibility to assure correct input data.
	/// No new arrays will be created.
	/// </summary>
	public class MatrixUtil
	{
		/// <summary>
		/// getMatrix4 uses this in place of a zero scale factor, so the scaling matrix keeps a
		/// nonzero determinant.
		/// </summary>
		private static float E = 0.00001f;

		/// <summary>
		/// Shared scratch matrix that appendRotation3D and getMatrix4 overwrite on every call. Its
		/// contents never survive between calls, and these methods must not run at the same time on
		/// different threads.
		/// </summary>
		static private Matrix4 tmp4 = new Matrix4();

		/** Project the {@code v} vector through the given matrix
		 * @param m the matrix to project the vector through
		 * @param v the vector to project
		 * @return the same vector */
		public static Vector3 projectVector(Matrix4 m, Vector3 v) {
			float[] mat = m.val;
			// This is a perspective divide by the w row. When w comes out 0, float division gives
			// infinity or NaN rather than an exception.
			float invW = 1.0f / (v.x * mat[3] + v.y * mat[7] + v.z * mat[11] + mat[15]);
			float x = (v.x * mat[0] + v.y * mat[4] + v.z * mat[8] + mat[12]) * invW;
			float y = (v.x * mat[1] + v.y * mat[5] + v.z * mat[9] + mat[13]) * invW;
			float z = (v.x * mat[2] + v.y * mat[6] + v.z * mat[10] + mat[14]) * invW;
			// All three components are read before set writes them back, so v is projected in
			// place and returned.
			return v.set(x, y, z);
		}

		/** Converts a 2D affine transformation matrix into the respective 4x4 matrix
		 * @param matrix affine matrix to be converted
		 * @param resultMatrix matrix where the result is placed */
		public static Matrix4 convertTo3D(Affine2 matrix, Matrix4 resultMatrix = null) {
			if (resultMatrix == null) {
				resultMatrix = new Matrix4();
			}
			// m01 goes into val[1] and m10 into val[4], so transformPoint3D on the result gives
			// the same x and y as transformPoint. z passes through unchanged and w stays 1.
			float[] result = resultMatrix.val;
			result[0] = matrix.m00;
			result[1] = matrix.m01;
			result[4] = matrix.m10;
			result[5] = matrix.m11;
			result[12] = matrix.m02;
			result[13] = matrix.m12;
			result[2] = 0f;
			result[3] = 0f;
			result[6] = 0f;
			result[7] = 0f;
			result[8] = 0f;
			result[9] = 0f;
			result[10] = 1f;
			result[11] = 0f;
			result[14] = 0f;
			result[15] = 1f;
			return resultMatrix;
		}

		/** Multiplies the matrix with the vector and writes the result into
		 * resultPoint.
		 * @param matrix the matrix
		 * @param point vector that should be multiplied
		 * @param resultPoint vector where the result should be stored
		 * @return the resultPoint vector */
		public static Vector2 transformPoint(Affine2 matrix, Vector2 point, Vector2 resultPoint) {
			// The coordinates are copied out first, so point and resultPoint may be the same
			// object.
			return transformPoint(matrix, point.x, point.y, resultPoint);
		}

		/** Multiplies the matrix with the vector and writes the result into
		 * resultPoint.
		 * @param matrix the matrix
		 * @param point vector that should be multiplied
		 * @param resultPoint vector where the result should be stored
		 * @return the resultPoint vector */
		public static Vector3 transformPoint3D(Matrix4 matrix, Vector3 point, Vector3 resultPoint) {
			return transformPoint3D(matrix, point.x, point.y, point.z, resultPoint);
		}

		/** Multiplies the matrix with the vector and writes the result into
		 * {@code resultPoint}. */
		public static Vector2 transformPoint(Affine2 matrix, float x, float y, Vector2 resultPoint) {
			if (resultPoint == null) {
				resultPoint = new Vector2();
			}
			// m00 and m10 weigh x and y for the x result, while m01 and m11 do so for the y
			// result, the same layout convertTo3D uses.
			resultPoint.x = matrix.m00 * x + matrix.m10 * y + matrix.m02;
			resultPoint.y = matrix.m11 * y + matrix.m01 * x + matrix.m12;
			return resultPoint;
		}

		/** Multiplies the matrix with the vector {@code (x,y,z)} and writes the result into
		 * {@code resultPoint}. */
		public static Vector3 transformPoint3D(Matrix4 matrix, float x, float y, float z, Vector3 resultPoint) {
			if (resultPoint == null) {
				resultPoint = new Vector3();
			}
			float[] val = matrix.val;
			// The point is treated as w = 1 and the w row is ignored, so unlike projectVector
			// there is no perspective divide.
			resultPoint.x = x * val[0] + y * val[4] + z * val[8] + val[12];
			resultPoint.y = x * val[1] + y * val[5] + z * val[9] + val[13];
			resultPoint.z = x * val[2] + y * val[6] + z * val[10] + val[14];
			return resultPoint;
		}

		/** Calculates intersection of the line defined by the points A and B with the XY
		 * plane and places result into resultPoint.
		 * @return resultPoint */
		public static Vector2 intersectLineWithXYPlane (Vector3 pointA, Vector3 pointB, Vector2 resultPoint) {
			if (resultPoint == null) resultPoint = new Vector2();
			float deltaX = pointB.x - pointA.x;
			float deltaY = pointB.y - pointA.y;
			float deltaZ = pointB.z - pointA.z;
			// t is where the line crosses z = 0. Example: A (0,0,2) and B (2,4,-2) give t = 0.5
			// and the point (1,2). A line parallel to the plane has deltaZ 0 and yields infinite
			// or NaN coordinates.
			float t = -pointA.z / deltaZ;
			resultPoint.x = pointA.x + t * deltaX;
			resultPoint.y = pointA.y + t * deltaY;
			return resultPoint;
		}

		/// <summary>
		/// Here the angle is in degrees, while the affine helpers take radians. The rotation is
		/// built in tmp4 and multiplied on with mulLeft.
		/// </summary>
		public static void appendRotation3D(Matrix4 m, Vector3 axis, float degrees) {
			Matrix4 rotation = MatrixUtil.tmp4;
			rotation.idt();
			rotation.rotate(axis, degrees);
			m.mulLeft(rotation);
		}

		/** Scales Affine2 by the specified amounts.
		 * @param a affine to manipulate
		 * @param sx scale factor for x axis scaling
		 * @param sy scale factor for y axis scaling */
		public static void affineScale (Affine2 a, float sx, float sy) {
			// Scales the output after the existing transform, so the translation is scaled too:
			// translation (10,5) with factors (2,3) becomes (20,15).
			a.m00 *= sx;
			a.m01 *= sy;
			a.m10 *= sx;
			a.m11 *= sy;
			a.m02 *= sx;
			a.m12 *= sy;
		}

		/** Translates Affine2 by the specified amounts.
		 * @param a affine to manipulate
		 * @param tx units to translate along x axis
		 * @param ty units to translate along y axis */
		public static void affineTranslate (Affine2 a, float tx, float ty) {
			a.translate(tx, ty);
		}

		/** Concatenates a base affine with a prepend affine and writes the result into base
		 * @param base_ base affine
		 * @param prep prepend affine */
		public static void affineConcat (Affine2 base_, Affine2 prep) {
			// All of base_ is read before any field is written, so base_ and prep may be the same
			// object. A point sent through the result goes through base_ first and then prep.
			// Example: base_ translating by (1,0) and prep scaling by 2 give m02 = 1 * 2 = 2, so
			// the origin lands at (2,0).
			float resultM00 = base_.m00 * prep.m00 + base_.m01 * prep.m10;
			float resultM01 = base_.m00 * prep.m01 + base_.m01 * prep.m11;
			float resultM02 = base_.m02 * prep.m00 + base_.m12 * prep.m10 + prep.m02;
			float resultM10 = base_.m10 * prep.m00 + base_.m11 * prep.m10;
			float resultM11 = base_.m10 * prep.m01 + base_.m11 * prep.m11;
			float resultM12 = base_.m02 * prep.m01 + base_.m12 * prep.m11 + prep.m12;
			base_.m00 = resultM00;
			base_.m01 = resultM01;
			base_.m02 = resultM02;
			base_.m10 = resultM10;
			base_.m11 = resultM11;
			base_.m12 = resultM12;
		}

		/** Inverts a 2D affine.
		 * @param a affine to be inverted */
		public static void affineInvert (Affine2 a) {
			float det = a.det();
			// Only an exactly zero determinant throws; a tiny nonzero one passes and yields very
			// large entries.
			if (det == (float)0.0) throw new System.Exception("Can't invert a singular affine matrix");
			float invDet = 1f / det;
			float resultM00 = invDet * a.m11;
			float resultM01 = invDet * -a.m01;
			// The new translation is minus the inverted 2x2 part times the old translation.
			// Example: scale 2 with translation (4,6) gives det 4, m00 0.5 and m02 (0*6 - 2*4)/4 =
			// -2, so x' maps back to 0.5x' - 2.
			float resultM02 = invDet * (a.m10 * a.m12 - a.m11 * a.m02);
			float resultM10 = invDet * -a.m10;
			float resultM11 = invDet * a.m00;
			float resultM12 = invDet * (a.m01 * a.m02 - a.m00 * a.m12);
			a.m00 = resultM00;
			a.m01 = resultM01;
			a.m02 = resultM02;
			a.m10 = resultM10;
			a.m11 = resultM11;
			a.m12 = resultM12;
		}

		/** Rotates affine by the given angle.
		 * @param a affine to manipulate
		 * @param angle angle in radians */
		public static void affineRotate (Affine2 a, float angle) {
			float cos = (float)System.Math.Cos(angle);
			float sin = (float)System.Math.Sin(angle);
			// Rotates about the origin after the existing transform, translation included, and
			// positive angles turn +x toward +y. Example: translation (1,0) rotated by pi/2
			// becomes (0,1).
			float resultM00 = a.m00 * cos - a.m01 * sin;
			float resultM01 = a.m01 * cos + a.m00 * sin;
			float resultM10 = -a.m11 * sin + a.m10 * cos;
			float resultM11 = a.m10 * sin + a.m11 * cos;
			float resultM02 = cos * a.m02 - sin * a.m12;
			float resultM12 = sin * a.m02 + cos * a.m12;
			a.m00 = resultM00;
			a.m01 = resultM01;
			a.m10 = resultM10;
			a.m11 = resultM11;
			a.m02 = resultM02;
			a.m12 = resultM12;
		}

		/** Skews Affine by given angles in x and y axis
		 * @param matrix affine to manipulate
		 * @param skewX skew angle in x axis
		 * @param skewY skew angle in y axis */
		public static void affineSkew (Affine2 matrix, float skewX, float skewY) {
			// Builds a skew that turns the x axis by skewY to (cos skewY, sin skewY) and the y
			// axis by skewX to (-sin skewX, cos skewX). It is applied after the existing
			// transform, so the translation is skewed too. Equal angles give a plain rotation, and
			// zero angles leave the matrix unchanged.
			float sx = (float)System.Math.Sin(skewX);
			float cx = (float)System.Math.Cos(skewX);
			float sy = (float)System.Math.Sin(skewY);
			float cy = (float)System.Math.Cos(skewY);

			float tm11 = matrix.m00 * cy - matrix.m01 * sx;
			float tm12 = matrix.m00 * sy + matrix.m01 * cx;
			float tm21 = matrix.m10 * cy - matrix.m11 * sx;
			float tm22 = matrix.m10 * sy + matrix.m11 * cx;
			float tm31 = matrix.m02 * cy - matrix.m12 * sx;
			float tm32 = matrix.m02 * sy + matrix.m12 * cx;

			matrix.m00 = tm11; matrix.m01 = tm12; matrix.m02 = tm31;
			matrix.m10 = tm21; matrix.m11 = tm22; matrix.m12 = tm32;
		}

		/** Prepends Affine with another by multiplying and writes the result into the Affine.
		 * @param base_ base affine
		 * @param prep prepend affine */
		public static void affinePrependMatrix (Affine2 base_, Affine2 prep) {
			// This is the opposite order from affineConcat: a point goes through prep first and
			// then base_. The new translation is base_ applied to prep's translation, plus base_'s
			// own translation.
			float resultM00 = base_.m00 * prep.m00 + base_.m10 * prep.m01;
			float resultM01 = base_.m01 * prep.m00 + base_.m11 * prep.m01;
			float resultM10 = base_.m00 * prep.m10 + base_.m10 * prep.m11;
			float resultM11 = base_.m01 * prep.m10 + base_.m11 * prep.m11;
			float resultM02 = base_.m02 + base_.m00 * prep.m02 + base_.m10 * prep.m12;
			float resultM12 = base_.m12 + base_.m01 * prep.m02 + base_.m11 * prep.m12;
			base_.m00 = resultM00;
			base_.m01 = resultM01;
			base_.m02 = resultM02;
			base_.m10 = resultM10;
			base_.m11 = resultM11;
			base_.m12 = resultM12;
		}

		/** Prepends translation to the Affine matrix
		 * @param matrix affine to manipulate
		 * @param tx translation in x axis
		 * @param ty translation in y axis*/
		public static void affinePrependTranslation (Affine2 matrix, float tx, float ty) {
			// The translation happens in local space, so it goes through the existing 2x2 part.
			// With scale 2, prepending tx = 3 adds 6 to m02.
			matrix.m02 += matrix.m00 * tx + matrix.m10 * ty;
			matrix.m12 += matrix.m01 * tx + matrix.m11 * ty;
		}

		/** Prepends scale to the Affine matrix
		 * @param matrix affine to manipulate
		 * @param sx scale in x axis
		 * @param sy scale in y axis */
		public static void affinePrependScale (Affine2 matrix, float sx, float sy) {
			// Scaling before the existing transform scales its x and y basis columns and leaves
			// the translation alone.
			float resultM00 = matrix.m00 * sx;
			float resultM01 = matrix.m01 * sx;
			float resultM10 = matrix.m10 * sy;
			float resultM11 = matrix.m11 * sy;
			matrix.m00 = resultM00;
			matrix.m01 = resultM01;
			matrix.m10 = resultM10;
			matrix.m11 = resultM11;
		}

		/** Prepends rotation to the Affine matrix
		 * @param matrix affine to manipulate
		 * @param angle angle in radians */
		public static void affinePrependRotation (Affine2 matrix, float angle) {
			float sin = (float)System.Math.Sin(angle);
			float cos = (float)System.Math.Cos(angle);
			// Rotating before the existing transform mixes only the basis columns; the translation
			// stays.
			float resultM00 = matrix.m00 * cos + matrix.m10 * sin;
			float resultM01 = matrix.m01 * cos + matrix.m11 * sin;
			float resultM10 = matrix.m10 * cos - matrix.m00 * sin;
			float resultM11 = matrix.m11 * cos - matrix.m01 * sin;
			matrix.m00 = resultM00;
			matrix.m01 = resultM01;
			matrix.m10 = resultM10;
			matrix.m11 = resultM11;
		}

		/** Prepends shear to the Affine matrix
		 * @param matrix affine to manipulate
		 * @param skewX skew angle in x axis
		 * @param skewY skew angle in y axis */
		public static void affinePrependSkew (Affine2 matrix, float skewX, float skewY) {
			// Same skew as affineSkew, but applied before the existing transform, so the
			// translation is left as it is.
			float sx = (float)System.Math.Sin(skewX);
			float cx = (float)System.Math.Cos(skewX);
			float sy = (float)System.Math.Sin(skewY);
			float cy = (float)System.Math.Cos(skewY);
			float resultM00 = matrix.m00 * cy + matrix.m10 * sy;
			float resultM01 = matrix.m01 * cy + matrix.m11 * sy;
			float resultM10 = matrix.m10 * cx - matrix.m00 * sx;
			float resultM11 = matrix.m11 * cx - matrix.m01 * sx;
			matrix.m00 = resultM00;
			matrix.m01 = resultM01;
			matrix.m10 = resultM10;
			matrix.m11 = resultM11;
		}

		/** Sets up Matrix4 for rendering with TasharenSpriteBatch. 
		 * The ortho matrix is provided with origin at left top corner so that (0,0) is at left top corner, positive y down and positive x right.
		 * Possible manipulation on matrix is in this order: translate, scale, rotate.
		 * @param matrix matrix to setup
		 * @param x translation on x axis
		 * @param y translation on y axis
		 * @param z translation on z axis
		 * @param scaleX scaling in x
		 * @param scaleY scaling in y
		 * @param scaleZ scaling in Z
		 * @param rotationX rotation around x axis
		 * @param rotationY rotation around y axis
		 * @param rotationZ rotation around z axis */
		public static Matrix4 setupMatrix4(Matrix4 matrix, float x, float y, float z, float scaleX, float scaleY, float scaleZ,
			float rotationX, float rotationY, float rotationZ) {
			// The zero pivot goes between the translation and scale arguments, matching the
			// parameter order of the thirteen-argument overload.
			return getMatrix4 (x, y, z, 0, 0, 0, scaleX, scaleY, scaleZ, rotationX, rotationY, rotationZ, matrix);
		}


		/** Gets a new Matrix4 with required settings for rendering with SpriteBatch:
		 * The ortho matrix is provided with origin at left top corner so that (0,0) is at left top corner, positive y down and positive x right.
		 * Possible manipulation on matrix is in this order: translate, scale, rotate.
		 * @param x translation on x axis
		 * @param y translation on y axis
		 * @param z translation on z axis
		 * @param scaleX scaling in x
		 * @param scaleY scaling in y
		 * @param scaleZ scaling in Z
		 * @param rotationX rotation around x axis
		 * @param rotationY rotation around y axis
		 * @param rotationZ rotation around z axis */
		public static Matrix4 getMatrix4(float x, float y, float z, float scaleX, float scaleY, float scaleZ, float rotationX, float rotationY, float rotationZ) {
			return getMatrix4 (x, y, z, 0, 0, 0, scaleX, scaleY, scaleZ, rotationX, rotationY, rotationZ, null);
		}

		/** Gets required settings for rendering with SpriteBatch: The ortho matrix is provided with origin at left top corner so that (0,0) is at left top corner, positive y down and positive x right.
		 * Possible manipulation on matrix is in this order: translate, scale, rotate.
		 * @param x translation on x axis
		 * @param y translation on y axis
		 * @param z translation on z axis
		 * @param scaleX scaling in x
		 * @param scaleY scaling in y
		 * @param scaleZ scaling in Z
		 * @param rotationX rotation around x axis
		 * @param rotationY rotation around y axis
		 * @param rotationZ rotation around z axis */
		public static Matrix4 getMatrix4(float x, float y, float z, float scaleX, float scaleY, float scaleZ, float rotationX, float rotationY, float rotationZ, Matrix4 result) {
			return getMatrix4 (x, y, z, 0, 0, 0, scaleX, scaleY, scaleZ, rotationX, rotationY, rotationZ, result);
		}

		/** Gets a new Matrix4 with required settings for rendering with TasharenSpriteBatch:
		 * The ortho matrix is provided with origin at left top corner so that (0,0) is at left top corner, positive y down and positive x right.
		 * Possible manipulation on matrix is in this order: translate, scale, rotate.
		 * @param x translation on x axis
		 * @param y translation on y axis
		 * @param z translation on z axis
		 * @param pivotX pivot point x coordinate
		 * @param pivotY pivot point y coordinate
		 * @param pivotZ pivot point z coordinate
		 * @param scaleX scaling in x
		 * @param scaleY scaling in y
		 * @param scaleZ scaling in Z
		 * @param rotationX rotation around x axis
		 * @param rotationY rotation around y axis
		 * @param rotationZ rotation around z axis */
		public static Matrix4 getMatrix4(float x, float y, float z, float pivotX, float pivotY, float pivotZ, float scaleX, float scaleY, float scaleZ,
			float rotationX, float rotationY, float rotationZ) {
			return getMatrix4 (x, y, z, pivotX, pivotY, pivotZ, scaleX, scaleY, scaleZ, rotationX, rotationY, rotationZ, null);
		}

		/** Gets required settings for rendering with SpriteBatch: The ortho matrix is provided with origin at left top corner so that (0,0) is at left top corner, positive y down and positive x right.
		 * Possible manipulation on matrix is in this order: translate, scale, rotate.
		 * @param x translation on x axis
		 * @param y translation on y axis
		 * @param z translation on z axis
		 * @param pivotX PivotPoint x coordinate
		 * @param pivotY PivotPoint y coordinate
		 * @param pivotZ PivotPoint z coordinate
		 * @param scaleX scaling in x
		 * @param scaleY scaling in y
		 * @param scaleZ scaling in Z
		 * @param rotationX rotation around x axis
		 * @param rotationY rotation around y axis
		 * @param rotationZ rotation around z axis */
		public static Matrix4 getMatrix4(float x, float y, float z, float pivotX, float pivotY, float pivotZ, float scaleX, float scaleY, float scaleZ,
			float rotationX, float rotationY, float rotationZ, Matrix4 result) {
			// A passed matrix is reset to identity first, so its previous contents never leak into
			// the result.
			if (result == null)
				result = new Matrix4 ();
			else
				result.idt();
			// Steps with no effect are skipped. The product order is scale, then X, Y and Z
			// rotation, then translation, each added with mulLeft, and swapping steps changes the
			// result.
			if (scaleX != 1 || scaleY != 1 || scaleZ != 1) {
				// A zero factor becomes E so the matrix stays invertible, flattening that axis
				// almost but not fully.
				tmp4.setToScaling(
					scaleX != 0 ? scaleX : E,
					scaleY != 0 ? scaleY : E,
					scaleZ != 0 ? scaleZ : E);
				result.mulLeft(tmp4);
			}
			if (rotationX != 0) {
				// Rotations arrive in radians and are handed to setToRotation after conversion by
				// MathUtil.RadsToDegrees.
				tmp4.setToRotation(Vector3.X, rotationX * MathUtil.RadsToDegrees);
				result.mulLeft(tmp4);
			}
			if (rotationY != 0) {
				tmp4.setToRotation(Vector3.Y, rotationY * MathUtil.RadsToDegrees);
				result.mulLeft(tmp4);
			}
			if (rotationZ != 0) {
				tmp4.setToRotation(Vector3.Z, rotationZ * MathUtil.RadsToDegrees);
				result.mulLeft(tmp4);
			}
			if (x != 0 || y != 0 || z != 0) {
				tmp4.setToTranslation(x, y, z);
				result.mulLeft(tmp4);
			}
			if (pivotX != 0 || pivotY != 0 || pivotZ != 0) {
				result.translate(-pivotX, -pivotY, -pivotZ);
			}
			return result;
		}

		/** Returns the new {@link Affine2} object for use with TasharenSpriteBatch. 
		 * @param x X translation.
		 * @param y Y translation. * @param scaleX X scaling.
		 * @param scaleY Y scaling.
		 * @param rotation rotation in radians. */
		public static Affine2 getAffine(float x, float y, float scaleX, float scaleY, float rotation) {
			return getAffine(x, y, 0f, 0f, scaleX, scaleY, rotation, 0f, 0f, null);
		}

		/** Returns the {@link Affine2} object for use with TasharenSpriteBatch. 
		 * @param x X translation.
		 * @param y Y translation. * @param scaleX X scaling.
		 * @param scaleY Y scaling.
		 * @param rotation rotation in radians.
		 * @param result resultant {@link Affine2] object.
		 * @return modified {@result} */
		public static Affine2 getAffine(float x, float y, float scaleX, float scaleY, float rotation, Affine2 result) {
			return getAffine(x, y, 0, 0, scaleX, scaleY, rotation, 0, 0, result);
		}

		/** Returns the new {@link Affine2} object with the given parameters set in the order: translation, rotation, scale, pivotpoint and skewing for use with TasharenSpriteBatch.
		 * @param x X translation.
		 * @param y Y translation.
		 * @param pivotX X coordinate of the pivot point.
		 * @param pivotY Y coordinate of the pivot point.
		 * @param scaleX X scaling.
		 * @param scaleY Y scaling.
		 * @param rotation rotation in radians.
		 * @param skewX skew angle in x axis in radians
		 * @param skewY skew angle in y axis in radians */
		public static Affine2 getAffine(float x, float y, float pivotX, float pivotY, float scaleX, float scaleY, float rotation, float skewX, float skewY) {
			return getAffine(x, y, pivotX, pivotY, scaleX, scaleY, rotation, skewX, skewY, null);
		}

		/** Returns the given resultant {@link Affine2} object with the given parameters set in the order: translation, rotation, scale, pivotpoint and skewing.
		 * @param x X translation.
		 * @param y Y translation.
		 * @param pivotX X coordinate of the pivot point.
		 * @param pivotY Y coordinate of the pivot point.
		 * @param scaleX X scaling.
		 * @param scaleY Y scaling.
		 * @param rotation rotation in radians.
		 * @param skewX skew angle in x axis in radians
		 * @param skewY skew angle in y axis in radians
		 * @param result resultant {@link Affine2] object.
		 * @return modified {@result} */
		public static Affine2 getAffine(float x, float y, float pivotX, float pivotY, float scaleX, float scaleY, float rotation, float skewX, float skewY, Affine2 result) {
			if (result == null) {
				result = new Affine2 ();
			}
			// The fast paths write all six fields, so result needs no reset there; only the skewed
			// path calls idt.
			if (skewX == 0 && skewY == 0) {
				if (rotation == 0) {
					result.m00 = scaleX;
					result.m01 = (float)0.0;
					result.m10 = (float)0.0;
					result.m11 = scaleY;
					// Offsetting by the scaled pivot makes the pivot point land exactly on (x, y).
					// Example: pivot x 10, scale 2 and x 100 give m02 80, and 2 * 10 + 80 = 100.
					result.m02 = x - pivotX * scaleX;
					result.m12 = y - pivotY * scaleY;
				} else {
					float cos = (float)System.Math.Cos(rotation);
					float sin = (float)System.Math.Sin(rotation);
					// Scale is applied first and rotation second, in the same field layout as
					// affineRotate.
					result.m00 = scaleX * cos;
					result.m01 = scaleX * sin;
					result.m10 = scaleY * -sin;
					result.m11 = scaleY * cos;
					// The pivot goes through the rotated and scaled basis, so it still maps to (x,
					// y).
					result.m02 = x - pivotX * result.m00 - pivotY * result.m10;
					result.m12 = y - pivotX * result.m01 - pivotY * result.m11;
				}
			} else {
				result.idt();
				result.scale(scaleX, scaleY);
				affineSkew(result, skewX, skewY);
				result.rotate(rotation);
				result.translate(x, y);
				if (pivotX != 0 || pivotY != 0) {
					// This overwrites the translation set above so that, as in the fast paths, the
					// pivot maps to (x, y).
					result.m02 = x - result.m00 * pivotX - result.m10 * pivotY;
					result.m12 = y - result.m01 * pivotX - result.m11 * pivotY;
				}
			}
			return result;
		}
	}
}
