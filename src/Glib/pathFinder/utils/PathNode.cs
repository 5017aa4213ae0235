/*
 * Per-cell state of a grid path search: position, owning search id, open/closed flags, costs and
 * parent.
 */
namespace Glib.pathFinder.utils
{
    public class PathNode
    {
        public int x;
        public int y;
        public int pathId;
        public bool opened;
        public bool closed;
        public float f;
        public float g;
        public float h;
        public PathNode parent;


        public PathNode() { }

        /// <summary>
        /// Keeps x, y and pathId.
        /// </summary>
        public void resetPathData()
        {
            closed = opened = false;
            f = g = h = 0;
            parent = null;
        }
    }
}
