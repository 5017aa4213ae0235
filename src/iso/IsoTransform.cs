/*
 * Converts between screen and iso coordinates with a matrix that flips y, rotates -45 degrees
 * about Z and 45 about X, and with its inverse.
 */
using Glib.math;
using UnityEngine;

namespace Brirerix.iso {
	public class IsoTransform : IAxonometricTransformation {
		/// <summary>
		/// Shared scratch vector for every call; results are read from it right after projection.
		/// </summary>
		private static readonly global::Glib.math.Vector3 V = new global::Glib.math.Vector3();
		
		private readonly Matrix4 _matrix;
		private readonly Matrix4 _matrixInvert;
		
		public IsoTransform() {
			_matrix       = createMatrix(false);
			_matrixInvert = createMatrix(true);
		}

		static private Matrix4 createMatrix(bool invert) {
			var matrix = new Matrix4();
			matrix.scl(1f, -1f, 1f);
			MatrixUtil.appendRotation3D(matrix, global::Glib.math.Vector3.Z, -45);
			MatrixUtil.appendRotation3D(matrix, global::Glib.math.Vector3.X, 45);
			if (invert) matrix.inv();
			return matrix;
		}

		public UnityEngine.Vector3 ScreenToIso(UnityEngine.Vector3 p) {
			// The screen y is also used as z before projecting back; the result has z set to 0.
			MatrixUtil.projectVector(_matrixInvert, V.@set(p.x, p.y, p.y));
			p.Set(V.x , V.y, 0);
			return p;
		}

		public UnityEngine.Vector3 IsoToScreen(UnityEngine.Vector3 p) {
			MatrixUtil.projectVector(_matrix, V.@set(p.x, p.y, 0));
			p.Set(V.x , V.y, 0);
			return p;
		}
	}
}
