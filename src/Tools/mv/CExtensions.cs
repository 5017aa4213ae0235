/*
 * Extension helpers that split a Unity Matrix4x4 into rotation, position and scale, convert
 * Glib.math vectors to Unity vectors, and shift a Transform's local position in place. The matrix
 * helpers read the matrix column by column. Column 3 holds the translation, columns 1 and 2 give
 * the up and forward axes, and the length of each column gives the scale on that axis.
 */
using UnityEngine;

using UnityEngine.UI;
using Asset;

namespace Tools.mv
{
    public static class CExtensions
    {
        /// <summary>
        /// Builds the rotation with Quaternion.LookRotation, taking the matrix's third column as
        /// the forward direction and its second column as the up direction.
        /// </summary>
        public static Quaternion ExtractRotation(this Matrix4x4 matrix)
        {
            Vector3 forward;
            forward.x = matrix.m02;
            forward.y = matrix.m12;
            forward.z = matrix.m22;

            Vector3 upwards;
            upwards.x = matrix.m01;
            upwards.y = matrix.m11;
            upwards.z = matrix.m21;

            return Quaternion.LookRotation(forward, upwards);
        }

        public static Vector3 ExtractPosition(this Matrix4x4 matrix)
        {
            Vector3 position;
            position.x = matrix.m03;
            position.y = matrix.m13;
            position.z = matrix.m23;
            return position;
        }

        public static Vector3 ExtractScale(this Matrix4x4 matrix)
        {
            Vector3 scale;
            // Each scale component is the length of one whole four-element column, so a column of
            // (2,0,0,0) gives 2. The length is never negative, so a mirrored axis still reads as a
            // positive scale.
            scale.x = new Vector4(matrix.m00, matrix.m10, matrix.m20, matrix.m30).magnitude;
            scale.y = new Vector4(matrix.m01, matrix.m11, matrix.m21, matrix.m31).magnitude;
            scale.z = new Vector4(matrix.m02, matrix.m12, matrix.m22, matrix.m32).magnitude;
            return scale;
        }



        public static Vector3 toUnityVector3(this Glib.math.Vector3 v)
        {
            return new Vector3(v.x, v.y, v.z);
        }

        /// <summary>
        /// The Vector3 built here is converted implicitly to the Vector2 return type, which drops
        /// z.
        /// </summary>
        public static Vector2 toUnityVector3(this Glib.math.Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        /// <summary>
        /// Adds the offsets to the current local position, so repeated calls add up. Calling this
        /// with (1,0,0) twice from the origin leaves localPosition at (2,0,0).
        /// </summary>
        public static void LocalMoveBy(this Transform transform, float x, float y, float z)
        {
            var p = transform.localPosition;
            transform.localPosition = new Vector3(p.x + x, p.y + y, p.z + z);
        }

        public static void LocalMoveBy(this Transform transform, Vector3 v)
        {
            var p = transform.localPosition;
            transform.localPosition = new Vector3(p.x + v.x, p.y + v.y, p.z + v.z);
        }
    }
}
