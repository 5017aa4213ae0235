/*
 * Map area made of one or more integer rectangles, with a bounding box worked out once in the
 * constructor, plus region, group and tween settings. rects must not be null. The list is kept by
 * reference and exposed as Rects.
 */
using System.Collections.Generic;
using Glib.utils;
using UnityEngine;

namespace Brirerix.confs.map {
    public class MapAreaInfo {
		public int OpenAnimationAlphaTweenTime = 100;
        private IntRectangle _bounds = IntRectangle.empty;
        private List<string> _modKeys;
        public string RegionKey;
        public bool IsGroup;

        private readonly int _id;
        private readonly List<IntRectangle> _rects;

        public MapAreaInfo(int id, List<IntRectangle> rects) {
			_id = id;
            _rects = rects;
			// With no rectangles, Bounds stays IntRectangle.empty.
			if(rects.Count == 0) {
				return;
			}

			//constructor for one rect
			if(rects.Count == 1) {
				_bounds = rects[0];
				return;
			}

			//constructor for many rects
			var xMin = int.MaxValue;
			var yMin = int.MaxValue;
			var xMax = int.MinValue;
			var yMax = int.MinValue;
			foreach(IntRectangle r in rects) {
				if(r.x < xMin) { xMin = r.x; }
				if(r.y < yMin) { yMin = r.y; }
				if(r.Right > xMax) { xMax = r.Right; }
				if(r.Bottom > yMax) { yMax = r.Bottom; }
			}
			// Bounds is the box spanning the smallest x and y and the largest Right and Bottom.
			// Example: rects at (0,0) and (20,5) with Right 10 and 25 and Bottom 10 and 15 give
			// bounds at (0,0), width 25, height 15.
			_bounds = new IntRectangle(xMin, yMin, xMax - xMin, yMax - yMin);
		}

		public int Id {
			get {
				return _id;
			}
		}

		public IntRectangle Bounds {
			get {
				return _bounds;
			}
		}

		public List<IntRectangle> Rects {
			get {
				return _rects;
			}
		}

		static private Dictionary<int,string> _tileNames;

		public override string ToString()
        {
            return "MapAreaInfo{_id=" + System.Convert.ToString(Id) + "}";
        }
	}
}
