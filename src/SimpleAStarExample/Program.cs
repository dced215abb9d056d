namespace SimpleAStarExample
{
    /// <summary>
    /// The routing grid and the search the joiner sets up; true marks a free cell.
    /// </summary>
    public class Program
    {
        public static bool[,] map;
        public static SearchParameters searchParameters;
    }
}
