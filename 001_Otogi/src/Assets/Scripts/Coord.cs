/*
 * Integer 2D grid coordinate that also serves as a grid size: InBounds treats the receiving
 * instance as a width and height and tests whether a point lies in [0, x) by [0, y). Instances can
 * be built from floats, a PathPoint or another Coord, and converted to Unity vectors with z set to
 * 0.
 */
using System;

namespace Assets.Scripts
{
    [Serializable]
    public class Coord
    {
        public int x;
        public int y;

        public Coord()
        {
            this.x = 0;
            this.y = 0;
        }

        public Coord(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Casting truncates toward zero, so (2.9f, -0.5f) becomes (2, 0).
        /// </summary>
        public Coord(float x, float y)
        {
            this.x = (int)x;
            this.y = (int)y;
        }

        public Coord(GameLogic.PathPoint point)
        {
            this.x = point.X;
            this.y = point.Y;
        }

        public Coord(Coord point)
        {
            this.x = point.x;
            this.y = point.y;
        }

        /// <summary>
        /// With this as size (3, 2), point (2, 1) is inside, while (3, 0) and (-1, 0) are outside.
        /// </summary>
        public bool InBounds(Coord coord)
        {
            if (coord.x >= this.x || coord.y >= this.y)
                return false;
            if (coord.x < 0 || coord.y < 0)
                return false;
            return true;
        }

        public bool InBounds(GameLogic.PathPoint point)
        {
            if (point.X >= this.x || point.Y >= this.y)
                return false;
            if (point.X < 0 || point.Y < 0)
                return false;
            return true;
        }

        /// <summary>
        /// Compares field values; the == operator is not defined here, so == still compares
        /// references.
        /// </summary>
        public bool IsEqual(Coord coord)
        {
            return this.x == coord.x && this.y == coord.y;
        }

        public void AssignFromPoint(GameLogic.PathPoint point)
        {
            this.x = point.X;
            this.y = point.Y;
        }

        public UnityEngine.Vector3 ToVector3()
        {
            return new UnityEngine.Vector3(this.x, this.y, 0);
        }

        public UnityEngine.Vector2 ToVector2()
        {
            return new UnityEngine.Vector2(this.x, this.y);
        }

        /// <summary>
        /// Builds a new instance and leaves both operands unchanged, for example (1, 2) + (3, -1)
        /// gives (4, 1).
        /// </summary>
        public static Coord operator +(Coord a, Coord b)
        {
            return new Coord(a.x + b.x, a.y + b.y);
        }

        public static Coord operator -(Coord a, Coord b)
        {
            return new Coord(a.x - b.x, a.y - b.y);
        }
    }
}
