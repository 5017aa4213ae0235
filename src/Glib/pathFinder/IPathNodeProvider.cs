using Glib.pathFinder.utils;

namespace Glib.pathFinder
{
    /// <summary>
    /// Hands out the search nodes of a path finder; within one search a cell has one node.
    /// </summary>
    public interface IPathNodeProvider
    {
        void onSearchStart();
        PathNode getNode(int x, int y);
        void onSearchEnd();
    }
}
