/*
 * Turns base rectangles into a DarkAreaModel: fills becomes globalArea with every base rectangle
 * cut out, as separate rectangles, and edges becomes the steps of a walk around each group of
 * touching base rectangles. Build first carves the fills and gathers base rectangles into groups
 * by shared edge lines. For each group it links rectangle corners into a GraphPoint graph with one
 * neighbour per direction, reusing or splicing in points that meet earlier links. It then walks
 * the graph from the first corner back to itself, tagging each Edge with control values for the
 * turns at its ends.
 */
using System;
using System.Collections.Generic;
using Glib.utils;
using Brirerix.utils;

namespace Brirerix.utils.shapeGfx
{
    public class DarkAreaModel
    {
        /// <summary>
        /// One step of the walk from (x0,y0) to (x1,y1); the ctrl pairs default to 1 and Build
        /// overwrites them with the _ctrlMap value for the turn at each end.
        /// </summary>
        public class Edge
        {
            public int x0;
            public int y0;
            public int x1;
            public int y1;

            public int ctrlX0 = 1;
            public int ctrlY0 = 1;
            public int ctrlX1 = 1;
            public int ctrlY1 = 1;

            public Edge(int x0 = 0, int y0 = 0, int x1 = 0, int y1 = 0)
            {
                setTo(x0, y0, x1, y1);
            }

            public void setTo(int x0, int y0, int x1, int y1)
            {
                this.x0 = x0;
                this.y0 = y0;
                this.x1 = x1;
                this.y1 = y1;
            }

            public bool isVertical
            {
                get { return x0 == x1; }
            }

            public bool isHorizontal
            {
                get { return y0 == y1; }
            }
        }

        /// <summary>
        /// fills starts as globalArea and is split around each base rectangle; edges collects the
        /// walks of all groups in group order.
        /// </summary>
        public List<IntRectangle> fills = new List<IntRectangle>();
        public List<Edge> edges = new List<Edge>();
    }

    public class DarkAreaModelBuilder
    {
        /// <summary>
        /// Orders rectangles by y, then x, so the first rectangle of a sorted group has the
        /// smallest y and, among those, the smallest x; its top-left corner starts the walk.
        /// </summary>
        private class BaseRectanglesComparer : IComparer<IntRectangle>
        {
            public int Compare(IntRectangle a, IntRectangle b)
            {
                if (a.y != b.y)
                {
                    return a.y < b.y ? -1 : 1;
                }

                if (a.x != b.x)
                {
                    return a.x < b.x ? -1 : 1;
                }

                return 0;
            }
        }

        /// <summary>
        /// A corner node; NextPoints is indexed by the Left, Bottom, Right and Top constants and
        /// holds the next linked point along that axis, or null.
        /// </summary>
        private class GraphPoint
        {
            public readonly int X;
            public readonly int Y;
            public readonly GraphPoint[] NextPoints = new GraphPoint[4];


            public GraphPoint(int x, int y)
            {
                X = x;
                Y = y;
            }


            public void RemoveNextPoints()
            {
                for (int i = 3; i >= 0; i--)
                    NextPoints[i] = null;
            }


            /// <summary>
            /// Returns true and fills result when p lies strictly between this point and one of its
            /// linked neighbours on a shared horizontal or vertical line. Endpoints are excluded
            /// because coinciding points are matched by IsEqual first. Point (5,0) lies on a link
            /// from (0,0) to (10,0).
            /// </summary>
            public bool GetSegmentIntersectionForPoint(GraphPoint p, Segment result)
            {
                for (int i = 0; i < 4; i++)
                {
                    GraphPoint np = NextPoints[i];
                    if (np == null)
                        continue;

                    if (p.Y == Y && np.Y == Y && p.X > Math.Min(X, np.X) &&
                        p.X < Math.Max(X, np.X) ||
                        p.X == X && np.X == X && p.Y > Math.Min(Y, np.Y) &&
                        p.Y < Math.Max(Y, np.Y))
                    {
                        result.Set(this, np);
                        return true;
                    }
                }

                return false;
            }


            public bool IsEqual(GraphPoint p)
            {
                return p.X == X && p.Y == Y;
            }


            /// <summary>
            /// Follows links in one direction until a point has no neighbour there and returns it;
            /// that is this point itself when it has no link that way.
            /// </summary>
            public GraphPoint GetLastPointInDirection(int direction)
            {
                GraphPoint cp = this;
                while (true)
                {
                    GraphPoint np = cp.NextPoints[direction];
                    if (np == null)
                        return cp;

                    cp = np;
                }
            }


            /// <summary>
            /// Searches the chain beyond this point in one direction, matching by coordinates
            /// rather than by reference; this point itself is not tested.
            /// </summary>
            public bool ContainsPointInDirection(GraphPoint point, int direction)
            {
                GraphPoint cp = NextPoints[direction];
                while (cp != null)
                {
                    if (cp.IsEqual(point))
                        return true;
                    cp = cp.NextPoints[direction];
                }

                return false;
            }
        }

        /// <summary>
        /// Axis-aligned segment whose Set orders the ends so p0 is the left end of a horizontal
        /// pair or the smaller-Y end otherwise; InsertPointInSegment relies on that order.
        /// </summary>
        private class Segment
        {
            public GraphPoint p0;
            public GraphPoint p1;

            public Segment()
            {
            }

            public void Set(GraphPoint p0, GraphPoint p1)
            {
                if (p0.Y == p1.Y)
                {
                    this.p0 = p0.X < p1.X ? p0 : p1;
                    this.p1 = this.p0 == p0 ? p1 : p0;
                }
                else
                {
                    this.p0 = p0.Y < p1.Y ? p0 : p1;
                    this.p1 = this.p0 == p0 ? p1 : p0;
                }
            }


            public bool IsHorizontal
            {
                get { return p0.Y == p1.Y; }
            }

            public bool IsVertical
            {
                get { return p0.X == p1.X; }
            }
        }

        /// <summary>
        /// A direction index with its DirectionsCoors vector in X and Y, kept in step by
        /// SetDirection.
        /// </summary>
        private class DirectionPoint
        {
            public int Direction;
            public int X;
            public int Y;


            public void RotateLeft()
            {
                Rotate(-1);
            }


            public void RotateRight()
            {
                Rotate(1);
            }


            /// <summary>
            /// Wraps one step at a time, past 3 to 0 and below 0 to 3, so only steps of -1 and +1
            /// are meant. RotateLeft therefore takes Right to Bottom, Left, Top and back to Right.
            /// </summary>
            public void Rotate(int value)
            {
                int newDir = Direction + value;
                if (newDir > 3) newDir = 0;
                else if (newDir < 0) newDir = 3;

                SetDirection(newDir);
            }


            public void SetDirection(int newDirection)
            {
                Direction = newDirection;
                X = DirectionsCoors[Direction][0];
                Y = DirectionsCoors[Direction][1];
            }
        }

        private const int CornerTopLeft = 0;
        private const int CornerTopRight = 1;
        private const int CornerBottomLeft = 2;
        private const int CornerBottomRight = 3;

        private const int Left = 0;
        private const int Bottom = 1;
        private const int Right = 2;
        private const int Top = 3;

        private static readonly List<List<IntRectangle>> TmpGroups =
            new List<List<IntRectangle>>(4);

        private static readonly Segment TmpSegment = new Segment();
        private static readonly GraphPoint[] TmpCorners = new GraphPoint[4];
        private static readonly bool[] TmpCornerFlags = new bool[4];


        private static readonly List<GraphPoint> TmpPointsToAddList = new List<GraphPoint>(8);
        private static readonly DirectionPoint TmpDirectionPoint = new DirectionPoint();
        /// <summary>
        /// Maps an encoded pair of directions, incoming then outgoing, to the control values for
        /// that turn; filled on the first Build.
        /// </summary>
        private static Dictionary<int, IntPoint> _ctrlMap;
        private static readonly BaseRectanglesComparer _baseRectanglesComparer = new BaseRectanglesComparer();
        private static int[] DirectionsFromLeftToRight = new int[] {0, 1, 2, 3};
        private static int[][] DirectionsCoors = new int[][] {new[] {1, 0}, new[] {0, 1}, new[] {-1, 0}, new[] {0, -1}};

        public DarkAreaModelBuilder()
        {
        }


        /// <summary>
        /// Throws ArgumentException for a null or empty baseRects list; base rectangles are
        /// processed in list order.
        /// </summary>
        public DarkAreaModel Build(IntRectangle globalArea, List<IntRectangle> baseRects)
        {
            // The twelve keys cover every turn the walk can make, since it only keeps its
            // direction or rotates one step either way. A reverse such as Right to Left has no
            // entry, and the dictionary lookup would throw.
            if (_ctrlMap == null)
            {
                _ctrlMap = new Dictionary<int, IntPoint>();
                _ctrlMap[EncodeDir(Right, Bottom)] = new IntPoint(-1, 1);
                _ctrlMap[EncodeDir(Right, Top)] = new IntPoint(1, 1);
                _ctrlMap[EncodeDir(Top, Right)] = new IntPoint(1, 1);
                _ctrlMap[EncodeDir(Top, Left)] = new IntPoint(1, -1);
                _ctrlMap[EncodeDir(Bottom, Left)] = new IntPoint(-1, -1);
                _ctrlMap[EncodeDir(Bottom, Right)] = new IntPoint(-1, 1);
                _ctrlMap[EncodeDir(Left, Top)] = new IntPoint(1, -1);
                _ctrlMap[EncodeDir(Left, Bottom)] = new IntPoint(-1, -1);
                _ctrlMap[EncodeDir(Top, Top)] = new IntPoint(1, 0);
                _ctrlMap[EncodeDir(Bottom, Bottom)] = new IntPoint(-1, 0);
                _ctrlMap[EncodeDir(Right, Right)] = new IntPoint(0, 1);
                _ctrlMap[EncodeDir(Left, Left)] = new IntPoint(0, -1);
            }

            if (baseRects == null)
            {
                throw (new ArgumentException("baseRects null"));
            }

            if (baseRects.Count == 0)
            {
                throw (new ArgumentException("baseRects count == 0"));
            }

            DarkAreaModel model = new DarkAreaModel();

            // Base rectangles outside globalArea split nothing here but are still grouped and
            // walked.
            model.fills.Add(globalArea);

            List<List<IntRectangle>> groups = new List<List<IntRectangle>>();

            for (int i = 0, n = baseRects.Count; i < n; i++)
            {
                IntRectangle baseRect = baseRects[i];

                int j = 0;
                // j is not advanced after a removal, so the element now at index j is tested. The
                // bound re-reads fills.Count, so pieces appended by SplitRect are tested too.
                while (j < model.fills.Count)
                {
                    IntRectangle fillRect = model.fills[j];
                    if (fillRect.Intersects(baseRect))
                    {
                        IntRectangle interRect = fillRect.GetIntersection(baseRect);
                        model.fills.FastRemove(j);
                        SplitRect(fillRect, interRect, model.fills);
                        continue;
                    }

                    j++;
                }

                // Collects every existing group holding at least one rectangle adjacent to
                // baseRect; the inner break adds each group at most once.
                List<List<IntRectangle>> findedGroups = TmpGroups;
                findedGroups.Clear();

                for (int k = 0, m = groups.Count; k < m; k++)
                {
                    List<IntRectangle> group = groups[k];
                    for (int l = 0, q = group.Count; l < q; l++)
                    {
                        IntRectangle groupRect = group[l];
                        if (CheckRectsAreAdjacent(groupRect, baseRect))
                        {
                            findedGroups.Add(group);
                            break;
                        }
                    }
                }

                // No match starts a new group and one match extends it. Several matches merge into
                // the first, which takes baseRect and the other matched groups' rectangles before
                // those groups are removed; IndexOf finds the exact list because List compares by
                // reference.
                switch (findedGroups.Count)
                {
                    case 0:
                        groups.Add(new List<IntRectangle> {baseRect});
                        break;
                    case 1:
                        findedGroups[0].Add(baseRect);
                        break;
                    default:

                        List<IntRectangle> finded = findedGroups[0];
                        finded.Add(baseRect);
                        for (int k = 1; k < findedGroups.Count; k++)
                        {
                            List<IntRectangle> group = findedGroups[k];
                            finded.AddRange(group);

                            int index = groups.IndexOf(group);
                            groups.FastRemove(index);
                        }

                        break;
                }

                findedGroups.Clear();
            }

            List<GraphPoint> pointsToAdds = TmpPointsToAddList;
            pointsToAdds.Clear();

            foreach (List<IntRectangle> group in groups)
            {
                if (group.Count == 0)
                {
                    throw (new Exception("this is imposssible!"));
                }

                group.Sort(_baseRectanglesComparer);

                // helpPoints holds the points registered so far in this group; new corners are
                // matched only against these.
                GraphPoint firstPoint = null;
                List<GraphPoint> helpPoints = new List<GraphPoint>();

                // Fresh GraphPoints are created for each rectangle; a corner matching an existing
                // point is replaced by that point.
                GraphPoint[] c = TmpCorners;
                Segment segment = TmpSegment;
                bool[] changes = TmpCornerFlags;

                pointsToAdds.Clear();

                foreach (IntRectangle groupRect in group)
                {
                    c[CornerTopLeft] = new GraphPoint(groupRect.x, groupRect.y);
                    c[CornerTopRight] = new GraphPoint(groupRect.Right, groupRect.y);
                    c[CornerBottomLeft] = new GraphPoint(groupRect.x, groupRect.Bottom);
                    c[CornerBottomRight] = new GraphPoint(groupRect.Right, groupRect.Bottom);

                    if (firstPoint == null)
                        firstPoint = c[CornerTopLeft];

                    // выбираем только актуальные углы
                    for (int i = 0; i < 4; i++)
                    {
                        changes[i] = false;
                    }

                    // A corner lying strictly inside a link of a registered point is spliced into
                    // that link and queued for helpPoints. changes marks each corner resolved, by
                    // reuse or by splice, so later points leave it alone.
                    for (int i = 0, n = helpPoints.Count; i < n; i++)
                    {
                        GraphPoint helpPoint = helpPoints[i];
                        for (int k = 0; k < 4; k++)
                        {
                            if (changes[k]) continue;
                            GraphPoint corner = c[k];

                            if (helpPoint.IsEqual(corner))
                            {
                                c[k] = helpPoint;
                                changes[k] = true;
                                continue;
                            }

                            if (helpPoint.GetSegmentIntersectionForPoint(corner, segment))
                            {
                                InsertPointInSegment(segment, corner);
                                changes[k] = true;
                                pointsToAdds.Add(corner);
                            }
                        }
                    }

                    // устанавливаем связи между новыми точками
                    ConnectPointsX(c[0], c[1]);
                    // With the call above, links the top and bottom sides, then the left and right
                    // sides; each call skips a side whose ends are already joined along that axis.
                    ConnectPointsX(c[2], c[3]);
                    ConnectPointsY(c[0], c[2]);
                    ConnectPointsY(c[1], c[3]);

                    for (int k = 0; k < 4; k++)
                    {
                        // Corners neither reused nor spliced are fresh nodes and join the queue;
                        // spliced ones were queued already.
                        if (!changes[k])
                            pointsToAdds.Add(c[k]);
                    }

                    // запоминаем точки с доступным обходом, по часовой
                    // ищем точки из которых можно продолжать обход,
                    // и добавляем их в список пермененных точек
                    // необходимо для того чтобы клиппинг был быстрее и нам не надо было проверять все точки
                    // на каждой итерации, а только необходимые
                    helpPoints.AddRange(pointsToAdds);
                }

                if (firstPoint == null)
                {
                    throw (new Exception("this is impossible! firstPoint == null"));
                }

                // The walk starts heading Right and prevDirection starts equal to it, so the first
                // edge is tagged with the Right-to-Right value until the loop closes.
                DirectionPoint nextCornerDirPoint = TmpDirectionPoint;
                nextCornerDirPoint.SetDirection(Right);

                GraphPoint currentPoint = firstPoint;
                int prevDirection = nextCornerDirPoint.Direction;
                bool isEnd = false;
                DarkAreaModel.Edge prevEdge = null;
                DarkAreaModel.Edge firstEdge = null;
                while (!isEnd)
                {
                    // Each step emits one Edge to the neighbour in the current direction. Its
                    // start takes the control value of the turn from prevDirection, which also
                    // becomes the end value of the previous edge.
                    var nextPoint = currentPoint.NextPoints[nextCornerDirPoint.Direction];
                    var edge = new DarkAreaModel.Edge(currentPoint.X, currentPoint.Y, nextPoint.X, nextPoint.Y);
                    var enc = _ctrlMap[EncodeDir(prevDirection, nextCornerDirPoint.Direction)];
                    edge.ctrlX0 = enc.X;
                    edge.ctrlY0 = enc.Y;
                    if (prevEdge != null)
                    {
                        prevEdge.ctrlX1 = enc.X;
                        prevEdge.ctrlY1 = enc.Y;
                    }

                    if (firstEdge == null)
                    {
                        firstEdge = edge;
                    }

                    model.edges.Add(edge);

                    // Reaching firstPoint by reference ends the walk, and the turn from the last
                    // direction back to Right sets both the last edge's end and the first edge's
                    // start. A single rectangle closes after four edges, arriving heading Top, so
                    // the key is Top to Right.
                    if (nextPoint == firstPoint)
                    {
                        enc = _ctrlMap[EncodeDir(nextCornerDirPoint.Direction, Right)];
                        edge.ctrlX1 = enc.X;
                        edge.ctrlY1 = enc.Y;
                        firstEdge.ctrlX0 = enc.X;
                        firstEdge.ctrlY0 = enc.Y;

                        isEnd = true;
                    }
                    else
                    {
                        currentPoint = nextPoint;
                        prevDirection = nextCornerDirPoint.Direction;
                        prevEdge = edge;
                    }

                    // The next direction is tried in order: one step left (RotateLeft), then
                    // straight on, then one step right; reverse is never tried, and a point with
                    // none of the three throws. From Right the order is Bottom, Right, Top.
                    nextCornerDirPoint.RotateLeft();
                    if (currentPoint.NextPoints[nextCornerDirPoint.Direction] == null)
                    {
                        nextCornerDirPoint.RotateRight();
                        if (currentPoint.NextPoints[nextCornerDirPoint.Direction] == null)
                        {
                            nextCornerDirPoint.RotateRight();
                            if (currentPoint.NextPoints[nextCornerDirPoint.Direction] == null)
                            {
                                throw (new Exception("no way, impossible!!"));
                            }
                        }
                    }
                }
            }

            return model;
        }

        /// <summary>
        /// Adjacent means the left rectangle's Right equals the right one's x with overlapping y
        /// spans, or the upper one's Bottom equals the lower one's y with overlapping x spans;
        /// overlap alone does not count. The spans are compared as one-unit-wide rectangles at 0
        /// through IntRectangle.Intersects.
        /// </summary>
        private static bool CheckRectsAreAdjacent(IntRectangle a, IntRectangle b)
        {
            IntRectangle left = a.x < b.x ? a : b;
            IntRectangle right = a.x < b.x ? b : a;
            IntRectangle top = (a.y < b.y) ? a : b;
            IntRectangle bottom = a.y < b.y ? b : a;

            return (left.Right == right.x || right.x == left.Right) && IntRectangle.Intersects(0, left.y, 1,
                       left.height, 0, right.y, 1, right.height)
                   || (top.Bottom == bottom.y || bottom.y == top.Bottom) && IntRectangle.Intersects(
                       top.x, 0, top.width, 1, bottom.x, 0, bottom.width, 1);
        }

        /// <summary>
        /// Adds the parts of outerRect outside innerRect, which lies within it: up to four corner
        /// pieces and four side bands, each only where outerRect extends past innerRect on that
        /// side. Outer (0,0)-(10,10) around inner (3,3)-(6,6) gives all eight. An inner rectangle
        /// touching the left edge gives no left band and no left corners.
        /// </summary>
        private static void SplitRect(IntRectangle outerRect, IntRectangle innerRect,
            ICollection<IntRectangle> result)
        {
            bool leftExists = outerRect.x < innerRect.x;
            bool rightExists = outerRect.Right > innerRect.Right;
            bool topExists = outerRect.y < innerRect.y;
            bool bottomExists = outerRect.Bottom > innerRect.Bottom;
            bool topLeftExists = leftExists && topExists;
            bool topRightExists = rightExists && topExists;
            bool bottomLeftExists = leftExists && bottomExists;
            bool bottomRightExists = rightExists && bottomExists;

            if (topLeftExists)
                result.Add(IntRectangle.FromPoints(outerRect.x, outerRect.y, innerRect.x, innerRect.y));
            if (topRightExists)
                result.Add(IntRectangle.FromPoints(innerRect.Right, outerRect.y, outerRect.Right, innerRect.y));
            if (bottomLeftExists)
                result.Add(IntRectangle.FromPoints(outerRect.x, innerRect.Bottom, innerRect.x, outerRect.Bottom));
            if (bottomRightExists)
                result.Add(IntRectangle.FromPoints(innerRect.Right, innerRect.Bottom, outerRect.Right,
                    outerRect.Bottom));
            if (leftExists)
                result.Add(
                    IntRectangle.FromPoints(outerRect.x, innerRect.y, innerRect.x, innerRect.Bottom));
            if (rightExists)
                result.Add(
                    IntRectangle.FromPoints(innerRect.Right, innerRect.y, outerRect.Right, innerRect.Bottom));
            if (topExists)
                result.Add(
                    IntRectangle.FromPoints(innerRect.x, outerRect.y, innerRect.Right, innerRect.y));
            if (bottomExists)
                result.Add(
                    IntRectangle.FromPoints(innerRect.x, innerRect.Bottom, innerRect.Right, outerRect.Bottom));
        }

        /// <summary>
        /// Packs four values into one int, one byte each after adding 127, so values from -127 to
        /// 128 stay distinct; direction components -1, 0 and 1 become bytes 126, 127 and 128.
        /// </summary>
        private static int EncodeDir(int x1, int y1, int x2, int y2)
        {
            return ((x1 + 127) & 0xff) | (((y1 + 127) & 0xff) << 8) | (((x2 + 127) & 0xff) << 16) |
                   (((y2 + 127) & 0xff) << 24);
        }


        /// <summary>
        /// Builds the _ctrlMap key for a turn from the DirectionsCoors vectors of both directions:
        /// Right to Bottom packs (-1,0) and (0,1).
        /// </summary>
        private static int EncodeDir(int prevDirection, int newDirection)
        {
            var c1 = DirectionsCoors[prevDirection];
            var c2 = DirectionsCoors[newDirection];
            return EncodeDir(c1[0], c1[1], c2[0], c2[1]);
        }

        /// <summary>
        /// Splices p between the ends of segment, relinking both ends to p and p to both ends; p0
        /// must be the left or smaller-Y end, as Segment.Set arranges. Links of p on the other axis
        /// are left to the ConnectPoints calls.
        /// </summary>
        private static void InsertPointInSegment(Segment segment, GraphPoint p)
        {
            if (segment.IsHorizontal)
            {
                segment.p0.NextPoints[Right] = p;
                segment.p1.NextPoints[Left] = p;
                p.NextPoints[Left] = segment.p0;
                p.NextPoints[Right] = segment.p1;
            }
            else
            {
                segment.p0.NextPoints[Bottom] = p;
                segment.p1.NextPoints[Top] = p;
                p.NextPoints[Top] = segment.p0;
                p.NextPoints[Bottom] = segment.p1;
            }
        }

        /// <summary>
        /// Does nothing when rightPoint is already reachable going Right from leftPoint. Otherwise
        /// it joins the far end of leftPoint's chain going Right to the far end of rightPoint's
        /// chain going Left.
        /// </summary>
        private static void ConnectPointsX(GraphPoint leftPoint, GraphPoint rightPoint)
        {
            if (leftPoint.ContainsPointInDirection(rightPoint, Right)) return;

            GraphPoint l = leftPoint.GetLastPointInDirection(Right);
            GraphPoint r = rightPoint.GetLastPointInDirection(Left);
            l.NextPoints[Right] = r;
            r.NextPoints[Left] = l;
        }


        private static void ConnectPointsY(GraphPoint topPoint, GraphPoint bottomPoint)
        {
            if (topPoint.ContainsPointInDirection(bottomPoint, Bottom)) return;

            GraphPoint t = topPoint.GetLastPointInDirection(Bottom);
            GraphPoint b = bottomPoint.GetLastPointInDirection(Top);
            t.NextPoints[Bottom] = b;
            b.NextPoints[Top] = t;
        }
    }
}
