/*
 * Rebuilds an SVG document from the given shape list and svg_data's static wires and labels, then
 * writes it to the dialog's file name. Nothing in the diagram is changed. Each shape is re-created
 * at its own position, and each wire becomes an unfilled polyline.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using mips_compiler.shaper;
using Svg;

namespace mips_compiler
{
    /// <summary>
    /// Writes the diagram as a 2000 by 1000 SVG document: the shapes, then the wires of svg_data,
    /// then its texts.
    /// </summary>
    class svgSAVER
    {
        /// <summary>
        /// Only save.FileName is read, so the caller shows and answers the dialog first.
        /// </summary>
        public static void save_svg(SaveFileDialog save, List<shapes> shapes_list)
        {
            SvgDocument document = new SvgDocument();
            document.Width = 2000;
            document.Height = 1000;
            foreach (shapes shape in shapes_list)
            {
                // draw_svg builds a new path at the shape's translate values, so each saved shape
                // sits where it is drawn, filled with its colour and outlined in black at width 2.
                SvgPath path = shape.draw_svg();
                path.Fill = new SvgColourServer(shape.color);
                path.Stroke = new SvgColourServer(Color.Black);
                path.StrokeWidth = 2;
                document.Children.Add(path);
            }

            foreach (lines l in svg_data.lines_list)
            {
                SvgPolyline polyline = new SvgPolyline();
                polyline.Points = new SvgPointCollection();
                foreach (Point p in l.point_line)
                {
                    // Coordinates are flattened x then y: a wire through (10,20) and (30,20)
                    // becomes 10,20,30,20.
                    polyline.Points.Add(p.X);
                    polyline.Points.Add(p.Y);
                }
                // With no fill, a bent wire does not shade the area between its segments.
                polyline.Fill = SvgPaintServer.None;
                polyline.Stroke = new SvgColourServer(Color.Black);
                polyline.StrokeWidth = 2;
                document.Children.Add(polyline);
            }

            foreach (label la in svg_data.text_list)
            {
                SvgText text = new SvgText(la.text_);
                // point_ becomes the SVG text's x and y, which SVG treats as the start of the
                // baseline.
                text.X = new SvgUnitCollection { la.point_.X };
                text.Y = new SvgUnitCollection { la.point_.Y };
                text.FontFamily = "Arial";
                text.FontSize = 20;
                document.Children.Add(text);
            }
            document.Write(save.FileName);
        }
    }
}
