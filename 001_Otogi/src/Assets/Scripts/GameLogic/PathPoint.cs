/*
 * A path-search node: grid coordinates, a cost from the start (G), an estimate to the goal (H),
 * and their sum (F). Parent links nodes into a chain that can be walked back to rebuild a path.
 * Equality and hashing use only X and Y, so sets and lists treat two nodes on the same cell as
 * equal whatever their costs. Static helpers classify PathPointState values as enemy or blocker
 * types.
 */
namespace Assets.Scripts.GameLogic
{
    public class PathPoint
    {
        public PathPoint Parent { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        /// <summary>
        /// Computed on each read, so changing GCost or HCost updates it at once.
        /// </summary>
        public int FCost { get { return HCost + GCost; } }
        public int HCost { get; set; }
        public int GCost { get; set; }


        public PathPoint()
        {
        }

        /// <summary>
        /// A shallow copy: Parent is shared, not copied; a null argument leaves all fields at their
        /// defaults.
        /// </summary>
        public PathPoint(PathPoint pathPoint)
        {
            if (pathPoint == null)
                return;
            Parent = pathPoint.Parent;
            X = pathPoint.X;
            Y = pathPoint.Y;
            HCost = pathPoint.HCost;
            GCost = pathPoint.GCost;
        }

        public static bool IsEnemyPoint(PathPointState point)
        {
            if (point == PathPointState.DestinationTypeEnemy 
                || point == PathPointState.TerritoryTypeEnemy
                || point == PathPointState.DestinationTypeWithAccelerationEnemy)
            {
                return true;
            }

            return false;
        }

        public static bool IsBlockerPoint(PathPointState point)
        {
            if (point == PathPointState.Blocker || point == PathPointState.MovingBlocker)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Costs and Parent are ignored, so a node found again with a better cost still equals the
        /// stored one.
        /// </summary>
        public override bool Equals(object obj)
        {
            var point = obj as PathPoint;
            if (point == null) return false;
            return X == point.X && Y == point.Y;
        }

        public override int GetHashCode()
        {
            int hashCode = 1861411795;
            // Overflow wraps under C#'s default unchecked arithmetic; the hash uses only X and Y,
            // which matches Equals.
            hashCode = hashCode * -1521134295 + X.GetHashCode();
            hashCode = hashCode * -1521134295 + Y.GetHashCode();
            return hashCode;
        }

        public override string ToString()
        {
            return string.Format("X: {0} Y: {1} Fcost: {2} Gcost: {3} Hcost: {4}", X, Y, FCost, GCost, HCost);
        }
    }
}
