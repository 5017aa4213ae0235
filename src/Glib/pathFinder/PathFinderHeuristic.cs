using Glib.pathFinder.utils;
using System;
using System.Linq;

namespace Glib.pathFinder
{
    public class PathFinderHeuristic
    {

        #region Available algorithms

        /// <summary>
        /// Manhattan distance
        /// </summary>
        public static float manhattan(float dx, float dy)
        {
            // Uses dx and dy as given. Callers must pass absolute differences or the estimate can
            // go negative.
            return dx + dy;
        }

        /// <summary>
        ///  euclidean distance
        /// </summary>
        public static float euclidean(float dx, float dy)
        {
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Octile distance: diagonal steps cost sqrt(2), orthogonal steps cost 1.
        /// (max - min) + sqrt(2) * min => max + (sqrt(2) - 1) * min
        /// </summary>
        public static float octile(float dx, float dy)
        {
            // Example: dx 3, dy 5 gives 0.414 * 3 + 5 ≈ 6.24, which is 3 diagonal steps plus 2
            // straight ones.
            float F = Mat.SQRT2 - 1;
            return dx < dy ? F * dx + dy : F * dy + dx; // equivalent of min and max
        }

        /// <summary>
        /// Chebyshev distance: h(node) = max(dx, dy)
        /// </summary>
        public static float chebyshev(float dx, float dy)
        {
            return System.Math.Max(dx, dy);
        }
        #endregion
        /// <summary>
        /// Always zero, which turns the estimate off.
        /// </summary>
        public static float none(float dx, float dy)
        {
            return 0;
        }
    }
}
