/*
 * Tests the grid path search: grid builds a map where true means free and the listed points are
 * blocked, and route runs PathFinder from start to end on it. The returned list leaves out the
 * start, ends at the goal, and is empty when the goal cannot be reached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SimpleAStarExample;
using Xunit;

namespace mips_compiler.Tests
{
    public class RouterTests
    {
        static bool[,] grid(int width, int height, params Point[] blocked)
        {
            bool[,] map = new bool[width, height];
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    map[i, j] = !blocked.Contains(new Point(i, j));
                }
            }
            return map;
        }

        static List<Point> route(Point start, Point end, bool[,] map)
        {
            return new PathFinder(new SearchParameters(start, end, map)).FindPath();
        }

        [Fact]
        public void route_goes_round_a_wall_one_cell_at_a_time()
        {
            // The wall fills column 10 for rows 0 to 15, leaving rows 16 to 19 open.
            Point[] wall = Enumerable.Range(0, 16).Select(y => new Point(10, y)).ToArray();
            bool[,] map = grid(20, 20, wall);
            Point start = new Point(2, 5);
            List<Point> path = route(start, new Point(17, 5), map);

            Assert.Equal(new Point(17, 5), path.Last());
            Point previous = start;
            foreach (Point p in path)
            {
                Assert.True(map[p.X, p.Y]);
                // Each step moves exactly one cell, straight or diagonal; the first step is
                // measured from the start because the start is not in the list.
                Assert.Equal(1, Math.Max(Math.Abs(p.X - previous.X), Math.Abs(p.Y - previous.Y)));
                previous = p;
            }
            // The shortest way passes the wall's end on row 16: 12 steps there and 12 back up.
            Assert.Contains(new Point(10, 16), path);
            Assert.Equal(24, path.Count);
        }

        [Fact]
        public void diagonal_steps_never_cut_a_blocked_corner()
        {
            // With (1, 0) blocked the diagonal from (0, 0) to (1, 1) would cut that corner, so the
            // route goes through (0, 1) in two steps.
            Assert.Equal(new[] { new Point(0, 1), new Point(1, 1) }, route(new Point(0, 0), new Point(1, 1), grid(3, 3, new Point(1, 0))));
            // With both side cells blocked, no route is allowed at all.
            Assert.Empty(route(new Point(0, 0), new Point(1, 1), grid(3, 3, new Point(1, 0), new Point(0, 1))));
        }

        [Fact]
        public void an_enclosed_end_gives_an_empty_route()
        {
            // The eight cells around (5, 5) are blocked, sealing the goal off.
            Point[] box = { new Point(4, 4), new Point(5, 4), new Point(6, 4), new Point(4, 5), new Point(6, 5), new Point(4, 6), new Point(5, 6), new Point(6, 6) };
            Assert.Empty(route(new Point(0, 0), new Point(5, 5), grid(10, 10, box)));
        }
    }
}
