/*
 * Hands out grid nodes to a path search and reuses them across searches. Each node carries the id
 * of the search that last touched it, so old search data is cleared lazily when getNode first
 * meets it. Call onSearchStart before a search's getNode calls and onSearchEnd after; the grid is
 * emptied only once it holds more nodes than the limit.
 */
namespace Glib.pathFinder
{
    public class DefaultPathNodeProvider : IPathNodeProvider
    {
        private int _pathId;
        private int _gridElementsCount;
        private int _maxGridElements;
        private nk.utils.DGrid<utils.PathNode> _grid = new nk.utils.DGrid<utils.PathNode>();

        public DefaultPathNodeProvider(int maxGridElements)
        {
            _maxGridElements = maxGridElements;
        }
        public DefaultPathNodeProvider() : this(10000) // ~ (100 x 100)
        {

        }

        public virtual void onSearchStart()
        {
            // Wraps to 1 rather than overflowing, so the id keeps changing between searches.
            if (_pathId == int.MaxValue)
                _pathId = 1;
            else
                _pathId++;
        }


        public virtual utils.PathNode getNode(int x, int y)
        {
            utils.PathNode current = _grid.get(x, y);
            if (current == null)
            {
                current = new utils.PathNode();
                current.pathId = _pathId;
                current.x = x;
                current.y = y;

                _grid.set(x, y, current);
                _gridElementsCount++;
            }
            else if (current.pathId != _pathId)
            {
                // Node left over from an earlier search: clear its costs and parent before
                // stamping it with the current id.
                current.resetPathData();
                current.pathId = _pathId;
            }

            return current;
        }

        public virtual void onSearchEnd()
        {
            // flush grid data
            if (_gridElementsCount > _maxGridElements)
            {
                foreach(var node in _grid.elements.Values)
                {
                    node.resetPathData();
                }
                _grid.clear();

                _gridElementsCount = 0;
            }
        }

    }

}
