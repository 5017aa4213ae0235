namespace Glib.pathFinder
{
    public interface IPathFinderContext
    {
        /// <summary>True when a path may pass the cell.</summary>
        bool checkPathPoint(int x, int y);
    }
}
