/*
 * Holds a named zone as a set of grid points keyed by a packed id, along with group numbers and a
 * running count of added points.
 */
using System;
using System.Collections.Generic;

namespace Brirerix.confs
{
    public class ObjectZone
    {
        public string id;
        private int _pointsCount;
        public List<int> groups = new List<int>();
        public Dictionary<int, IntPoint> points = new Dictionary<int, IntPoint>();

        /// <summary>
        /// Counts only the points added through addPoint.
        /// </summary>
        public virtual int pointsCount
        {
            get { return _pointsCount; }
        }

        public virtual List<IntPoint> pointsArray
        {
            get
            {
                var res = new List<IntPoint>();
                res.AddRange(points.Values);
                return res;
            }
        }

        public virtual void addPoint(IntPoint p)
        {
            // Coordinates are limited to 0..255, so y fits in the low 16 bits of the id without
            // touching x.
            if (p.X < 0 || p.X > 255)
                throw new ArgumentException("invalid zone point x : " + p.X);
            if (p.Y < 0 || p.Y > 255)
                throw new ArgumentException("invalid zone point y : " + p.Y);

            int pointId = getPointId(p);
            // A point already present is ignored, so the count only grows for new points.
            if (!points.ContainsKey(pointId))
            {
                points[getPointId(p)] = p;
                _pointsCount++;
            }
        }

        public virtual bool hasPoint(int x, int y)
        {
            return points.ContainsKey(xyToId(x, y));
        }

        public static int getPointId(IntPoint p)
        {
            return xyToId(p.X, p.Y);
        }

        private static int xyToId(int x, int y)
        {
            // Packs x into the upper bits and y into the lower 16: point (3,5) gives 3 << 16 | 5 =
            // 196613.
            return x << 16 | y;
        }
    }
}
