/*
 * Holds a bit mask placed at an integer offset and tests whether a point lands on a set bit,
 * returning false when no mask is assigned.
 */
using UnityEngine;
using System;

using UnityEngine.UI;
using Asset;
using Glib.math;

namespace Tools.mv
{
    public class HitFrame
    {
        public String name;
        public IBitTable mask;
        public int offsetX;
        public int offsetY;
        public int maskId = -1;

        public bool HitTest(int x, int y)
        {
            // The point is moved into mask space by subtracting the offset. With offset (10,5),
            // the point (12,7) reads mask bit (2,2).
            return mask != null && mask.GetSafe(x - offsetX, y - offsetY);
        }
    }
}
