using System;
using System.Collections.Generic;
using System.Drawing;

namespace SimpleAStarExample
{
    /// <summary>
    /// A* over the grid with 8 neighbours; a diagonal step may not cut a blocked corner.
    /// </summary>
    public class PathFinder
    {
        private SearchParameters searchParameters;
        private Node[,] nodes;
        private int width;
        private int height;

        public PathFinder(SearchParameters searchParameters)
        {
            this.searchParameters = searchParameters;
            width = searchParameters.map.GetLength(0);
            height = searchParameters.map.GetLength(1);
            nodes = new Node[width, height];
        }

        /// <summary>
        /// Octile distance: straight steps cost 1, diagonal steps the square root of 2.
        /// </summary>
        public static float distance(Point a, Point b)
        {
            int dx = Math.Abs(a.X - b.X);
            int dy = Math.Abs(a.Y - b.Y);
            return Math.Max(dx, dy) + 0.41421356f * Math.Min(dx, dy);
        }

        /// <summary>
        /// The points from the first step after the start to the end, in order; empty when the
        /// end can't be reached.
        /// </summary>
        public List<Point> FindPath()
        {
            List<Point> path = new List<Point>();
            Point end = searchParameters.end;
            Node start = get_node(searchParameters.start);
            // Ties on F go to the node nearer the end; the location keeps distinct nodes apart.
            SortedSet<Node> open = new SortedSet<Node>(Comparer<Node>.Create((a, b) =>
                a.F != b.F ? a.F.CompareTo(b.F) : a.H != b.H ? a.H.CompareTo(b.H) :
                a.location.X != b.location.X ? a.location.X.CompareTo(b.location.X) : a.location.Y.CompareTo(b.location.Y)));
            start.state = NodeState.Open;
            open.Add(start);

            while (open.Count > 0)
            {
                Node current = open.Min;
                open.Remove(current);
                current.state = NodeState.Closed;
                if (current.location == end)
                {
                    for (Node n = current; n != start; n = n.parent)
                    {
                        path.Add(n.location);
                    }
                    path.Reverse();
                    return path;
                }

                for (int dx = -1; dx <= 1; dx++)
                {
                    for (int dy = -1; dy <= 1; dy++)
                    {
                        Point next = new Point(current.location.X + dx, current.location.Y + dy);
                        if ((dx == 0 && dy == 0) || !free(next))
                        {
                            continue;
                        }
                        if (dx != 0 && dy != 0 && !(free(new Point(current.location.X + dx, current.location.Y)) && free(new Point(current.location.X, current.location.Y + dy))))
                        {
                            continue;
                        }
                        Node neighbour = get_node(next);
                        float g = current.G + (dx != 0 && dy != 0 ? 1.41421356f : 1f);
                        if (neighbour.state == NodeState.Closed || (neighbour.state == NodeState.Open && g >= neighbour.G))
                        {
                            continue;
                        }
                        // The set is ordered by F, so a node reached more cheaply leaves it before
                        // its cost changes.
                        open.Remove(neighbour);
                        neighbour.parent = current;
                        neighbour.G = g;
                        neighbour.state = NodeState.Open;
                        open.Add(neighbour);
                    }
                }
            }
            return path;
        }

        private bool free(Point p)
        {
            return p.X >= 0 && p.Y >= 0 && p.X < width && p.Y < height && get_node(p).walkable;
        }

        private Node get_node(Point p)
        {
            if (nodes[p.X, p.Y] == null)
            {
                nodes[p.X, p.Y] = new Node(p, searchParameters.map[p.X, p.Y], searchParameters.end);
            }
            return nodes[p.X, p.Y];
        }
    }
}
