/*
 * Converts between screen and isometric coordinates using a slope set by ratio, optionally
 * rescaling by axialProjection. IsoToScreen undoes the scaling first and then applies the inverse
 * linear map, the reverse of the order ScreenToIso uses.
 */
using System;
using UnityEngine;

namespace Brirerix.iso
{
    public class DefaultIsometricTransformation : IAxonometricTransformation
    {
        private bool bAxonometricAxesProjection;
        private bool bMaintainZAxisRatio;

        public float ratio = 2f;
        /// <summary>
        /// cos(atan(0.5)), about 0.894: the ratio of horizontal run to length along a line that
        /// rises 1 for every 2 across.
        /// </summary>
        private float axialProjection = (float) Math.Cos(Math.Atan(0.5));

        public DefaultIsometricTransformation()
        {
        }

        public DefaultIsometricTransformation(bool projectValuesToAxonometricAxes, bool maintainZAxisRatio)
        {
            bAxonometricAxesProjection = projectValuesToAxonometricAxes;
            bMaintainZAxisRatio = maintainZAxisRatio;
        }

        /// <summary>
        /// With ratio 2, screen (4,2,0) gives xp = 2 + 2 = 4 and yp = 2 - 2 = 0. IsoToScreen maps
        /// (4,0,0) back to x = 4 - 0 = 4 and y = (4 + 0) / 2 = 2. The two methods round-trip
        /// exactly only while ratio is 2.
        /// </summary>
        public Vector3 ScreenToIso(Vector3 p)
        {
            float zp = p.z;
            float yp = p.y - p.x / ratio + p.z;
            float xp = p.x / ratio + p.y + p.z;
            if (!bAxonometricAxesProjection && bMaintainZAxisRatio)
            {
                zp *= axialProjection;
            }
            if (bAxonometricAxesProjection)
            {
                xp /= axialProjection;
                yp /= axialProjection;
            }

            p.Set(xp, yp, zp);
            return p;
        }

        public Vector3 IsoToScreen(Vector3 p)
        {
            if (!bAxonometricAxesProjection && bMaintainZAxisRatio)
            {
                p.z = p.z / axialProjection;
            }
            if (bAxonometricAxesProjection)
            {
                p.x = p.x * axialProjection;
                p.y = p.y * axialProjection;
            }
            float zp = p.z;
            float yp = (p.x + p.y) / ratio - p.z;
            float xp = p.x - p.y;
            p.Set(xp, yp, zp);
            return p;
        }
    }
}
