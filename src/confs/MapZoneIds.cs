/*
 * Defines named zone ids and the zone shape: a list of rectangles with tests for intersection,
 * containment of a rectangle and containment of a point. The list is kept as passed to the
 * constructor and handed out as is through Rects.
 */
using System.Collections.Generic;
using Glib.utils;

namespace Brirerix.confs
{
    namespace map
    {
        public class MapZoneIds
        {
            public const string Base = "base";
            public const string BasePlus = "base_plus";            
            public const string NoWalk = "no_walk";
        }

        public class MapZoneInfo
        {
            private string _id;
            private List<IntRectangle> _rects;

            public MapZoneInfo(string id, List<IntRectangle> rects)
            {
                _id = id;
                _rects = rects;
            }

            public string Id
            {
                get { return _id; }
            }

            public List<IntRectangle> Rects
            {
                get { return _rects; }
            }

            public bool IntersectsWithRect(int x, int y, int w, int h)
            {
                foreach (IntRectangle r in _rects)
                {
                    if (IntRectangle.Intersects(x, y, w, h, r.x, r.y, r.width, r.height))
                        return true;
                }
                return false;
            }

            public bool ContainsRectangle(int x, int y, int w, int h) {
                // Containment is tested by area: each zone rect's intersection is subtracted from
                // the rectangle's area, and the rectangle counts as contained once the remainder
                // reaches zero. A 2 by 2 rectangle (area 4) covered half each by two rects gives 4
                // - 2 - 2 = 0, so the result is true. With no rects, only an area of zero or less
                // counts as contained.
                int area = w * h;
                foreach (IntRectangle r in _rects) {
                    area -= IntRectangle.GetIntersectionArea(x, y, w, h, r.x, r.y, r.width, r.height);
                    if (area <= 0)
                        return true;
                }
                return area <= 0;
            }

            public bool ContainsRectangle(IntRectangle r) {
                return ContainsRectangle(r.x, r.y, r.width, r.height);
            }

            public bool ContainsPoint(int x, int y) {
                foreach (IntRectangle r in _rects) {
                    // Right and Bottom are exclusive, so a point on either of those edges falls
                    // outside.
                    if (x >= r.x && y >= r.y && x < r.Right && y < r.Bottom)
                        return true;
                }
                return false;
            }
        }
    }
}
