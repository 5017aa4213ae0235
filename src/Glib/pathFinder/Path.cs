/*
 * Stores a path as a flat int list of interleaved x,y pairs, so point i sits at positions 2i and
 * 2i+1. The index-based accessors check bounds against the pair count and throw when out of range.
 */
using Glib.utils;
using System;

namespace Glib.pathFinder
{
    public class Path : IPath
    {
        private IntArray _array = new IntArray(128);

        public Path()
        {
        }


        /// <summary>
        /// Pair count is half the stored int count; for example, 6 ints give a length of 3.
        /// </summary>
        public int Length { get { return _array.Count >> 1; } }
        public bool IsEmpty { get { return _array.Count == 0; } }



        public int GetX(int index)
        {
            _checkIndex(index);
            return _array[index << 1];
        }
        public int GetY(int index)
        {
            _checkIndex(index);
            return _array[(index << 1) + 1];
        }
        public IntPoint GetPoint(int index)
        {
            _checkIndex(index);
            int elementPos = index << 1;
            return new IntPoint()
            {
                X = _array[elementPos],
                Y = _array[elementPos + 1]
            };
        }

        public void AddPoint(IntPoint p)
        {
            AddPoint(p.X, p.Y);
        }
        /// <summary>
        /// Appends x then y, keeping the pair layout that the index shifts assume.
        /// </summary>
        public void AddPoint(int x, int y)
        {
            _array.Add(x);
            _array.Add(y);
        }
        public void SetPoint(int index, int x, int y)
        {
            _checkIndex(index);
            int elementPos = index << 1;
            _array[elementPos] = x;
            _array[elementPos + 1] = y;
        }

        public void Clear()
        {
            _array.Clear();

        }


        private void _checkIndex(int index)
        {
            // Valid indexes run from 0 to Length-1; with Length 3, index 3 throws.
            if (index < 0 || index >= this.Length)
                throw new Exception("index out of bounds in path (ln:" + this.Length + ") index:" + index);


        }

    }
}
