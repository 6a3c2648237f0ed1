/*
 * Holds the logic grid as a two-dimensional array of LogicMapPoint indexed [x, y]. Initialize must
 * run first: it allocates every point and marks it available for spawn. Reads outside the grid
 * throw, while SetPoint ignores them, and GetStateMap returns a separate snapshot of the states.
 */
using System;

namespace Assets.Scripts.GameLogic
{
    public class LogicMap
    {
        public LogicMapPoint[,] Map { get; private set; }
        public Coord MapSize { get; private set; }

        /// <summary>
        /// Calling again replaces every point, so all visitor slots and states from before are
        /// lost.
        /// </summary>
        public void Initialize(Coord mapSizeInPoints)
        {
            Map = new LogicMapPoint[mapSizeInPoints.x, mapSizeInPoints.y];
            MapSize = mapSizeInPoints;

            for (int x = 0; x < MapSize.x; x++)
            {
                for (int y = 0; y < MapSize.y; y++)
                {
                    Map[x, y] = new LogicMapPoint();
                    Map[x, y].AvailableForSpawn = true;
                }
            }
        }

        /// <summary>
        /// Editing the returned array does not change the map.
        /// </summary>
        public PathPointState[,] GetStateMap()
        {
            var statemap = new PathPointState[MapSize.x, MapSize.y];

            for (int x = 0; x < MapSize.x; x++)
            {
                for (int y = 0; y < MapSize.y; y++)
                {
                    statemap[x, y] = Map[x, y].State;
                }
            }

            return statemap;
        }

        public LogicMapPoint GetPoint(Coord position)
        {
            if (!MapSize.InBounds(position))
            {
                throw new IndexOutOfRangeException(string.Format("Position: {0}.{1} is out of bounds", position.x, position.y));
            }

            return Map[position.x, position.y];
        }

        /// <summary>
        /// Same bounds check and lookup as the Coord overload, using a path node's X and Y.
        /// </summary>
        public LogicMapPoint GetPoint(PathPoint point)
        {
            if (!MapSize.InBounds(point))
            {
                throw new IndexOutOfRangeException(string.Format("Position: {0}.{1} is out of bounds", point.X, point.Y));
            }

            return Map[point.X, point.Y];
        }

        /// <summary>
        /// Out-of-range positions are ignored silently, unlike GetPoint, which throws.
        /// </summary>
        public void SetPoint(Coord position, PathPointState state)
        {
            if (!MapSize.InBounds(position))
            {
                return;
            }

            Map[position.x, position.y].State = state;
        }
    }
}
