/*
 * Represents one wire as a list of points, a graphics path for its body and a second path for its
 * end marker. The loader fills the point lists and body path directly and then calls draw_arrow.
 * The save form strokes path_line and fills arrow_path_line.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Svg;
using System.Drawing.Drawing2D;
using System.Linq;
namespace mips_compiler
{
    public class lines
    {


        /// <summary>
        /// Index into point_line used by line_action; it only stays in step if points are added
        /// through line_action alone.
        /// </summary>
        public int line_counter = 0;
        public List<Point> point_line = new List<Point>();
       public List<Point> pointarray = new List<Point>();
        public GraphicsPath path_line = new GraphicsPath();
        public List<Point> arrow_point_line = new List<Point>();
        public List<Point> arrow_pointarray = new List<Point>();
        public GraphicsPath arrow_path_line = new GraphicsPath();
        public Pen pen = new Pen(Brushes.Black, 2);
        public string id_layer_name;
        public string line_size;
        private int arrow_size = 30;
        /// <summary>
        /// Adds the point and then passes every point collected so far to AddLines, which appends
        /// to the existing path rather than replacing it.
        /// </summary>
        void line_action(Point e)
        {
            point_line.Add(e);
            pointarray.Add(point_line.ElementAt(line_counter));
           
            path_line.AddLines(pointarray.ToArray());
           

            line_counter++;
        }
        /// <summary>
        /// Integer division truncates, so (3,4) and (6,9) give (4,6).
        /// </summary>
        private Point GETmidpoint(Point last_point, Point before_last_point)
        {
            int mid_x = (last_point.X + before_last_point.X) / 2;
            int mid_y = (last_point.Y + before_last_point.Y) / 2;
            Point mid_point = new Point(mid_x, mid_y);
            return mid_point;

        }
        /// <summary>
        /// Reads the last two points of point_line and adds a 20-pixel circle centred on the last
        /// one to arrow_path_line. For a last point of (100,50), the circle's box starts at
        /// (90,40).
        /// </summary>
        public void draw_arrow()
        {
            int last_index_point_line = point_line.Count - 1;
            Point first = point_line.ElementAt(last_index_point_line);
            Point second = point_line.ElementAt(last_index_point_line - 1);
            Point third = GETmidpoint(first, second);
            // With arrow_size 30 and a midpoint of (100,50), fourth is (70,80) and fifth is
            // (130,20).
            Point fourth = new Point(third.X - arrow_size, third.Y + arrow_size);
            Point fifth = new Point(third.X + arrow_size, third.Y - arrow_size);
            arrow_path_line.AddEllipse(first.X - 10, first.Y - 10, 20, 20);
            List<Point> total_points = new List<Point>();
            // Gathers every point of every wire in the shared svg_data.lines_list into a local
            // list.
            foreach(var l in svg_data.lines_list)
            {
                foreach (var p in l.point_line)
                {
                    total_points.Add(p);
                }
            }
        }
       

    }
}
