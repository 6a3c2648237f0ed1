using Assets.Scripts;
using Assets.Scripts.GameLogic;
using Xunit;

namespace Otogi.Tests
{
    // The maze's path finding: the walking blockers' fixed paths go around the walls, step by step from the start, and
    // there is none to a walled-off point.
    public class PathFinderTests
    {
        // '#' is a wall.
        static LogicMap Map(params string[] rows)
        {
            var map = new LogicMap();
            // Coord takes width, then height. Every row must be as long as the first.
            map.Initialize(new Coord(rows[0].Length, rows.Length));
            for (var y = 0; y < rows.Length; y++)
                for (var x = 0; x < rows[y].Length; x++)
                    if (rows[y][x] == '#') map.SetPoint(new Coord(x, y), PathPointState.Blocked);
            return map;
        }

        [Fact]
        public void ConstantPathGoesAroundWallsInWalkingOrder()
        {
            var map = Map(
                "....",
                ".##.",
                "##..",
                "....");
            var finder = new PathFinder();

            // The path leaves out the start and ends on the target. Walls force it along the top
            // row, down column 3, then left.
            Assert.True(finder.GenerateConstantPath(new Coord(0, 0), new Coord(2, 2), map));
            Assert.Equal(new[] { (1, 0), (2, 0), (3, 0), (3, 1), (3, 2), (2, 2) },
                finder.ConstantPath.Select(c => (c.x, c.y)).ToArray());

            var walledOff = Map(
                "..#.",
                "###.",
                "....",
                "....");
            // Walls at (2,0) and across row 1 shut the start in with (1,0), so there is no path.
            Assert.False(new PathFinder().GenerateConstantPath(new Coord(0, 0), new Coord(3, 3), walledOff));
        }

        // Each tick the unit steps to the point the finder returns; between path updates it follows the kept path.
        [Fact]
        public void NextPointsWalkUpToTheTarget()
        {
            var map = Map("............");
            // A timer of 1 sets how often the path is updated.
            var finder = new PathFinder { PathUpdateTimer = 1 };
            var at = new Coord(0, 0);
            // The 30-tick bound makes a stalled finder fail instead of looping. The target is 11
            // steps along a single open row.
            for (var tick = 0; tick < 30 && at.x != 11; tick++)
                at = finder.GetFirstNextPoint(at, new Coord(11, 0), map);
            Assert.Equal((11, 0), (at.x, at.y));
        }
    }
}
