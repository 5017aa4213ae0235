/*
 * Indexed cells; AStarPathFinder fills one by adding placeholder points, then setting each by
 * index from the end back to the start.
 */
namespace Glib.pathFinder
{
    /// <summary>
    /// Ordered cells of a path.
    /// </summary>
    public interface IPath
    {
        int Length { get; }
        bool IsEmpty { get; }
        int GetX(int index);
        int GetY(int index);
        IntPoint GetPoint(int index);
        void AddPoint(int x, int y);
        void AddPoint(IntPoint p);
        void SetPoint(int index, int x, int y);
        void Clear();
    }
}
