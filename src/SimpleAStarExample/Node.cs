using System.Drawing;

namespace SimpleAStarExample
{
    /// <summary>
    /// One grid cell: G is the cost from the start, H the estimate to the end, F their sum.
    /// </summary>
    public class Node
    {
        public Point location;
        public bool walkable;
        public float G;
        public float H;
        public float F
        {
            get { return G + H; }
        }
        public Node parent;
        public NodeState state;

        public Node(Point location, bool walkable, Point end)
        {
            this.location = location;
            this.walkable = walkable;
            H = PathFinder.distance(location, end);
        }
    }
}
