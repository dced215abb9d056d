/*
 * Enumerates three states, Untested, Open and Closed, that a node can hold.
 */
namespace SimpleAStarExample
{
    public enum NodeState
    {
        Untested,
        Open,
        Closed
    }
}
