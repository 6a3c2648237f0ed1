/*
 * Finds routes on a rectangular grid of LogicMapPoint cells. GetPath runs a best-first search that
 * moves only in four directions and estimates the remaining cost as Manhattan distance. It returns
 * the goal PathPoint, whose Parent chain leads back to the start. GetFirstNextPoint and
 * GenerateConstantPath both read that chain. The first returns only the step after the start,
 * caching the search between recomputes. The second stores the whole route in ConstantPath. A
 * separate helper tests whether a point lies inside a Territory rectangle.
 */
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.GameLogic
{
    public class PathFinder
    {
        /// <summary>
        /// Frontier buckets keyed by FCost; SortedDictionary keeps keys ascending, so open.First()
        /// is always the cheapest bucket.
        /// </summary>
        private SortedDictionary<int, List<PathPoint>> open;
        private HashSet<PathPoint> closed;
        /// <summary>
        /// Mirrors the points queued in open so membership can be checked without scanning every
        /// bucket.
        /// </summary>
        private HashSet<PathPoint> openSet;
        /// <summary>
        /// Result of the last search, which GetFirstNextPoint reuses and trims between recomputes.
        /// </summary>
        public PathPoint lastRecordedPath;
        private float pathUpdateTime;

        public Coord[] ConstantPath { get; set; }
        /// <summary>
        /// Starts at 0, so with the default every GetFirstNextPoint call recomputes, because
        /// pathUpdateTime 0 &gt;= 0.
        /// </summary>
        public float PathUpdateTimer { get; set; }

        public PathFinder()
        {
            open = new SortedDictionary<int, List<PathPoint>>();
            closed = new HashSet<PathPoint>();
            openSet = new HashSet<PathPoint>();
            PathUpdateTimer = 0f;
        }

        /// <summary>
        /// Returns the goal point with its Parent chain back to the start. If the start equals the
        /// goal, or the frontier empties, it returns the start point with no Parent.
        /// </summary>
        public PathPoint GetPath(int startX, int startY, int endX, int endY, LogicMapPoint[,] logicMap)
        {
            // Dimension 0 is X and dimension 1 is Y, matching logicMap[x, y].
            var mapLengthX = logicMap.GetLength(0);
            var mapLengthY = logicMap.GetLength(1);

            // The collections are reused across calls, so state from the previous search is
            // dropped first.
            open.Clear();
            closed.Clear();
            openSet.Clear();

            var startPoint = new PathPoint()
            {
                X = startX,
                Y = startY,
                HCost = GetDistanceToPoint(startX, startY, endX, endY),
                GCost = 0,
            };

            if (startX == endX && startY == endY)
            {
                return startPoint;
            }

            open.Add(startPoint.FCost, new List<PathPoint> { startPoint });

            var iterator = 0;
            while (open.Count > 0)
            {
                iterator++;

                var pair = open.First();
                var points = pair.Value;

                // Within a bucket of equal FCost, the most recently added point is expanded first.
                var point = points.Last();
                points.RemoveAt(points.Count - 1);

                // Empty buckets are removed so open.First() never yields an empty list.
                if (points.Count == 0)
                {
                    open.Remove(pair.Key);
                }

                closed.Add(point);

                var adjacentPoints = GetAdjacentPoints(point, endX, endY, mapLengthX, mapLengthY);
                foreach (var newPoint in adjacentPoints)
                {
                    if (closed.Contains(newPoint))
                    {
                        continue;
                    }

                    if (logicMap[newPoint.X, newPoint.Y].State == PathPointState.Blocked)
                    {
                        closed.Add(point);
                        continue;
                    }

                    // The goal is returned as soon as it is generated as a neighbour, not when it
                    // is expanded.
                    if (newPoint.X == endX && newPoint.Y == endY)
                    {
                        return newPoint;
                    }

                    // A queued point with a higher FCost has its costs and Parent overwritten in
                    // place and is not queued again. Otherwise the new point falls through and is
                    // added as another entry.
                    if (openSet.Contains(newPoint))
                    {
                        var getedPoint = openSet.FirstOrDefault(p => p.X == newPoint.X && p.Y == newPoint.Y);

                        if (getedPoint.FCost > newPoint.FCost)
                        {
                            getedPoint.HCost = newPoint.HCost;
                            getedPoint.GCost = newPoint.GCost;
                            getedPoint.Parent = point;
                            continue;
                        }
                    }

                    List<PathPoint> list;
                    if (open.TryGetValue(newPoint.FCost, out list))
                    {
                        list.Add(newPoint);
                    }
                    else
                    {
                        list = new List<PathPoint> { newPoint };
                        open[newPoint.FCost] = list;
                    }

                    openSet.Add(newPoint);
                }
            }

            return startPoint;
        }

        /// <summary>
        /// Returns the cell after the start. For the chain goal→B→A→start, the loop stops at A,
        /// whose Parent's Parent is null. With no Parent, the point itself is returned.
        /// </summary>
        public Coord GetFirstNextPoint(Coord start, Coord end, LogicMap logicMap)
        {
            if (pathUpdateTime >= PathUpdateTimer || lastRecordedPath == null)
            {
                pathUpdateTime = 0;
                var firstPoint = GetPath(start.x, start.y, end.x, end.y, logicMap.Map);
                var point = firstPoint;
                lastRecordedPath = new PathPoint(firstPoint);

                if (firstPoint == null || firstPoint.Parent == null)
                {
                    return new Coord(point);
                }

                while (firstPoint.Parent.Parent != null)
                {
                    point = firstPoint.Parent;
                    firstPoint = point;
                }

                return new Coord(point);
            }

            // Cached branch: each call adds 0.1, so a fresh search happens after roughly
            // PathUpdateTimer / 0.1 cached calls.
            pathUpdateTime += 0.1f;
            var curPoint = new PathPoint(lastRecordedPath);

            // Walks to the node just after the chain's end and sets its Parent to null, so the
            // next cached call finds the following step. If that node is the goal, the goal itself
            // is cut off and later cached calls keep returning it.
            if (lastRecordedPath.Parent != null)
            {
                var oldPoint = lastRecordedPath;
                while (curPoint.Parent.Parent != null)
                {
                    oldPoint = curPoint.Parent;
                    curPoint = oldPoint;
                }

                curPoint = oldPoint;

                oldPoint.Parent = null;
            }

            return new Coord(curPoint);
        }

        /// <summary>
        /// Fills ConstantPath from the first step after the start to the goal. For goal G→B→A→start
        /// it collects G, B, A and reverses them to A, B, G. It returns false, leaving ConstantPath
        /// unchanged, when there is no Parent.
        /// </summary>
        public bool GenerateConstantPath(Coord start, Coord end, LogicMap logicMap)
        {
            var tmpPath = new List<Coord>();

            var firstPoint = GetPath(start.x, start.y, end.x, end.y, logicMap.Map);

            if (firstPoint == null || firstPoint.Parent == null)
            {
                return false;
            }

            while (firstPoint.Parent != null)
            {
                tmpPath.Add(new Coord(firstPoint));
                firstPoint = firstPoint.Parent;
            }

            ConstantPath = tmpPath.ToArray();
            System.Array.Reverse(ConstantPath);

            return true;
        }

        /// <summary>
        /// Manhattan distance, used as the HCost; with unit steps and four-direction moves it never
        /// exceeds the real step count.
        /// </summary>
        private int GetDistanceToPoint (int startX, int startY, int endX, int endY)
        {
            return System.Math.Abs(startX - endX) + System.Math.Abs(startY - endY);
        }

        public int GetDistanceToPoint(Coord start, Coord end)
        {
            return System.Math.Abs(start.x - end.x) + System.Math.Abs(start.y - end.y);
        }

        /// <summary>
        /// Builds up to four neighbours in the order right, left, up (Y-1), down (Y+1), each
        /// costing GCost+1. Off-map cells are skipped; blocked cells are filtered by GetPath.
        /// </summary>
        private List<PathPoint> GetAdjacentPoints(PathPoint centerPoint, int endX, int endY, int mapLengthX, int mapLengthY)
        {
            var adjacents = new List<PathPoint>();
            var gcost = centerPoint.GCost + 1;

            var rightX = centerPoint.X + 1;
            if (rightX < mapLengthX)
            {
                adjacents.Add(new PathPoint()
                {
                    Parent = centerPoint,
                    X = rightX,
                    Y = centerPoint.Y,
                    HCost = GetDistanceToPoint(rightX, centerPoint.Y, endX, endY),
                    GCost = gcost,
                });
            }

            var leftX = centerPoint.X - 1;
            if (leftX >= 0)
            {
                adjacents.Add(new PathPoint()
                {
                    Parent = centerPoint,
                    X = leftX,
                    Y = centerPoint.Y,
                    HCost = GetDistanceToPoint(leftX, centerPoint.Y, endX, endY),
                    GCost = gcost,
                });
            }

            var upY = centerPoint.Y - 1;
            if (upY >= 0)
            {
                adjacents.Add(new PathPoint()
                {
                    Parent = centerPoint,
                    X = centerPoint.X,
                    Y = upY,
                    HCost = GetDistanceToPoint(centerPoint.X, upY, endX, endY),
                    GCost = gcost,
                });
            }

            var downY = centerPoint.Y + 1;
            if (downY < mapLengthY)
            {
                adjacents.Add(new PathPoint()
                {
                    Parent = centerPoint,
                    X = centerPoint.X,
                    Y = downY,
                    HCost = GetDistanceToPoint(centerPoint.X, downY, endX, endY),
                    GCost = gcost,
                });
            }

            return adjacents;
        }

        public bool PointToTerritoryCollision(Coord point, Territory territory)
        {
            // Bounds are inclusive on all sides, with UpY as the smaller Y; with LeftX 2 and
            // RightX 4, x = 4 counts as inside.
            if (point.x >= territory.LeftX && point.x <= territory.RightX && point.y >= territory.UpY && point.y <= territory.DownY)
            {
                return true;
            }

            return false;
        }
    }
}
