/*
 * Holds a search's start cell, end cell and grid, indexed [x, y], where true marks a walkable
 * cell.
 */
using System.Drawing;

namespace SimpleAStarExample
{
    public class SearchParameters
    {
        public Point start;
        public Point end;
        public bool[,] map;

        public SearchParameters(Point start, Point end, bool[,] map)
        {
            this.start = start;
            this.end = end;
            this.map = map;
        }
    }
}
