/*
 * Static entry point that forwards screen and iso conversions to one shared IsoTransform; the
 * two-float overloads treat the point as lying at z = 0.
 */
using UnityEngine;

namespace Brirerix.iso
{
    public static class Iso
    {
        public const float Ratio = 46;

        private static readonly IsoTransform Transform = new IsoTransform();

        public static Vector3 ScreenToIso( float x, float y )
        {
            return Transform.ScreenToIso( new Vector3( x, y, 0 ) );
        }

        public static Vector3 IsoToScreen( float x, float y )
        {
            return Transform.IsoToScreen( new Vector3( x, y, 0 ) );
        }

        public static Vector3 ScreenToIso( Vector3 p )
        {
            return Transform.ScreenToIso( p );
        }

        public static Vector3 IsoToScreen( Vector3 p )
        {
            return Transform.IsoToScreen( p );
        }
    }
}
