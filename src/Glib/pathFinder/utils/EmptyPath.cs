/*
 * An IPath that holds no points and cannot gain any. Length is 0 and IsEmpty is true. Every
 * getter, both AddPoint overloads and SetPoint throw, while Clear does nothing.
 */
using System;

namespace Glib.pathFinder.utils
{
    public class EmptyPath : IPath
    {
        public EmptyPath()
        {

        }

        public int Length { get { return 0; } }
        public bool IsEmpty { get { return true; } }

        public int GetX(int index)
        {
            throw new Exception("path is empty! getX(" + index + ")");
        }

        public int GetY(int index)
        {
            throw new Exception("path is empty! getY(" + index +")");
        }

        public IntPoint GetPoint(int index)
        {
            throw new Exception("path is empty! getPoint(" + index + ")");
        }

        public void AddPoint(int x, int y)
        {
            throw new Exception("path is empty! addPoint("+x+","+y+")");
        }

        public void AddPoint(IntPoint p)
        {
            throw new Exception("method is not supported");
        }

        public void SetPoint(int index, int x, int y)
        {
            throw new Exception("path is empty! addPoint(" + index + "," + x + "," + y + ")");
        }

        /// <summary>
        /// Clearing a path that is already empty changes nothing, so this member does not throw
        /// like the others.
        /// </summary>
        public void Clear()
        {
        }
    }
}
