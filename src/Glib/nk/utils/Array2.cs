/*
 * Stores a fixed-size two-dimensional grid in one flat list in row-major order, with cell (x, y)
 * at index y * width + x. Reset rebuilds the list at a new size filled with one value; get returns
 * the default for coordinates outside the grid, while set throws when x or y reaches the width or
 * height.
 */
using System;
using System.Collections.Generic;

namespace Glib.nk.utils{

    public class Array2<T>
    {
        private List<T> _a;

        public Array2():this(1, 1, default(T))
        {
            
        }

        public Array2(int w, int h):this(w, h, default(T))
        {
			
        }

        private int _w = 1;
        private int _h = 1;

        public Array2(int w, int h, T fillObj)
        {
            reset(w, h, fillObj);
        }

        public void reset()
        {
            reset(1, 1, default(T));
        }

        public void reset(int w, int h)
        {
            reset(w, h, default(T));
        }

        /// <summary>
        /// Sizes below 1 throw; a 3 by 2 grid holds 6 copies of fillObj, the same reference for
        /// reference types.
        /// </summary>
        public void reset(int w, int h, T fillObj)
        {
            if (w < 1 || h < 1)
            {
                throw new Exception("illegal size");
            }
            int count = w * h;
            _w = w;
            _h = h;
            _a = new List<T>(count);
            for (int i = 0; i < count; i++)
            {
                _a.Add(fillObj);
            }
        }

        public int width
        {
            get
            {
                return _w;
            }
        }

        public int height
        {
            get
            {
                return _h;
            }
        }

        public int size
        {
            get
            {
                return _w * _h;
            }
        }

        public void fill(T fillObj)
        {
            int count = _w * _h;
            for (int i = 0; i < count; i++)
            {
                _a[i] = fillObj;
            }
        }

        /// <summary>
        /// With width 3, cell (1, 2) is index 7.
        /// </summary>
        public T get(int x, int y)
        {
            T result = default(T);
            if (x >= 0 && y >= 0 && x < _w && y < _h)
            {
                result = _a[y * _w + x];
            }
            return result;
        }

        public void set(int x, int y, T obj)
        {
            if (x >= _w || y >= _h)
            {
                throw new Exception("out of range error");
            }
            _a[y * _w + x] = obj;
        }

        /// <summary>
        /// Returns the live backing list, so changes through it show in the grid.
        /// </summary>
        public List<T> getArray()
        {
            return _a;
        }

        /// <summary>
        /// Keeps the size but refills every cell with the default.
        /// </summary>
        public void clear()
        {
            reset(_w, _h);
        }

        /// <summary>
        /// Null is never found, and null cells are skipped before Equals is called.
        /// </summary>
        public bool contains(T obj)
        {
            if (obj == null)
            {
                return false;
            }
            int count = size;
            for (int i = 0; i < count; i++)
            {
                if (_a[i] != null)
                {
                    if (_a[i].Equals(obj))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
	
    }
}
