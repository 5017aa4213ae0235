using System;
using Glib.nk.utils;
using Glib.pathFinder.utils;

namespace Glib.pathFinder
{
    /// <summary>
    /// A* search on the cell grid. A straight step costs 1 and a diagonal one sqrt(2); heuristic
    /// gets the absolute x and y distances to the end. The start cell is not checked, every other
    /// cell must pass the context.
    /// </summary>
    public class AStarPathFinder
    {
        public IPathNodeProvider pathNodeProvider = new DefaultPathNodeProvider();
        public Func<float, float, float> heuristic = PathFinderHeuristic.manhattan;
        public int diagonalMovement = DiagonalMovement.Never;

        private static readonly int[] DX = { 0, 1, 0, -1 };
        private static readonly int[] DY = { -1, 0, 1, 0 };

        /// <summary>
        /// Fills path (cleared first) with the cells from start to end, both included. When the end
        /// cannot be reached, or maxIterations (if above 0) nodes were taken without reaching it,
        /// the path is left empty.
        /// </summary>
        public IPath findPath(int startX, int startY, int endX, int endY, IPathFinderContext context, IPath path, int maxIterations = 0)
        {
            path.Clear();
            pathNodeProvider.onSearchStart();
            try
            {
                var open = new BinaryHeap<PathNode>((a, b) => a.f.CompareTo(b.f));
                var start = pathNodeProvider.getNode(startX, startY);
                start.opened = true;
                open.push(start);
                int iterations = 0;
                while (!open.empty())
                {
                    if (maxIterations > 0 && ++iterations > maxIterations) break;
                    var node = open.pop();
                    node.closed = true;
                    if (node.x == endX && node.y == endY)
                    {
                        backtrace(node, path);
                        break;
                    }
                    var free = new bool[4];
                    for (int i = 0; i < 4; i++)
                    {
                        free[i] = context.checkPathPoint(node.x + DX[i], node.y + DY[i]);
                        if (free[i]) visit(open, node, node.x + DX[i], node.y + DY[i], endX, endY, 1f);
                    }
                    if (diagonalMovement == DiagonalMovement.Never) continue;
                    for (int i = 0; i < 4; i++)
                    {
                        int j = (i + 1) % 4;
                        bool allowed = diagonalMovement == DiagonalMovement.Always
                            || diagonalMovement == DiagonalMovement.IfAtMostOneObstacle && (free[i] || free[j])
                            || diagonalMovement == DiagonalMovement.OnlyWhenNoObstacles && free[i] && free[j];
                        int x = node.x + DX[i] + DX[j], y = node.y + DY[i] + DY[j];
                        if (allowed && context.checkPathPoint(x, y)) visit(open, node, x, y, endX, endY, Mat.SQRT2);
                    }
                }
            }
            finally
            {
                pathNodeProvider.onSearchEnd();
            }
            return path;
        }

        private void visit(BinaryHeap<PathNode> open, PathNode node, int x, int y, int endX, int endY, float cost)
        {
            var neighbor = pathNodeProvider.getNode(x, y);
            if (neighbor.closed) return;
            float g = node.g + cost;
            if (neighbor.opened && g >= neighbor.g) return;
            neighbor.g = g;
            if (!neighbor.opened) neighbor.h = heuristic(Math.Abs(x - endX), Math.Abs(y - endY));
            neighbor.f = neighbor.g + neighbor.h;
            neighbor.parent = node;
            if (neighbor.opened)
            {
                open.updateItem(neighbor);
            }
            else
            {
                neighbor.opened = true;
                open.push(neighbor);
            }
        }

        private static void backtrace(PathNode node, IPath path)
        {
            int count = 0;
            for (var n = node; n != null; n = n.parent) count++;
            for (int i = 0; i < count; i++) path.AddPoint(0, 0);
            for (var n = node; n != null; n = n.parent) path.SetPoint(--count, n.x, n.y);
        }
    }
}
