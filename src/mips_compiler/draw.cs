/*
 * Lets the user drag, zoom and draw shapes with GDI+ regions and paths. button1 builds a triangle
 * region, an ellipse region and an outline path parsed from SVG path data through the Svg library;
 * until it is clicked only the user's polyline can appear. A right click or a wheel turn zooms
 * both regions and the polyline about the cursor, in or out as the invert button has set. A left
 * press inside a region's bounding box picks that region (rr) for dragging by mouse moves until a
 * double click. The line button turns on line mode, where each click adds a vertex to path_line
 * until a double click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;




using System.Windows;
using Svg;
using Svg.Pathing;
using System.Xml.Linq;
using System.ComponentModel;



namespace mips_compiler
{
    /// <summary>
    /// Zoom and drag here transform GDI+ Region objects rather than the stored paths, and no scroll
    /// offset is involved.
    /// </summary>
    public class draw : Form
    {
        private Region region;
        private Region region2;
        private Region regionLine;
        private Graphics g;
        /// <summary>
        /// Refers to whichever of region or region2 the last press picked; transforming it moves
        /// that region.
        /// </summary>
        private Region rr;
        /// <summary>
        /// Drag target: 0 for none, 1 for region, 2 for region2. Any nonzero value makes
        /// OnMouseMove move rr.
        /// </summary>
        private int clicked;
        private SvgUnit unit_x;
        private SvgUnit unit_y;
        private SvgElement SvgElement;
        private Dictionary<int, Region> dictionary;
        private Button button1;

        /// <summary>
        /// Outline drawn by OnPaint; button1 replaces it with the path built from SVG data. The
        /// zoom code does not transform it.
        /// </summary>
        private GraphicsPath alu = new GraphicsPath();



        private int oldX = 0;
        private int oldY = 0;

        /// <summary>
        /// Count of vertices already handed to path_line; it equals point_line.Count after each
        /// line_action.
        /// </summary>
        int line_counter = 0;


        private List<Point> point_line = new List<Point>();
        private GraphicsPath path_line = new GraphicsPath();
        private SvgPointCollection node = new SvgPointCollection();
        private SvgPolyline svgPolyline = new SvgPolyline();

        /// <summary>
        /// When true, right click and wheel zoom in by 1.1; when false, they zoom out by 0.9.
        /// button2 flips it.
        /// </summary>
        bool invert = true;

        /// <summary>
        /// Set to "line" while placing vertices; a double click sets it to "nothing".
        /// </summary>
        private string action = "";
        private Button button2;
        private Button button3;


        private ColorDialog colorDialog1;

        private System.ComponentModel.IContainer components = null;


        public draw()
        {
            InitializeComponent();




        }

        /// <summary>
        /// Builds a triangle region and an ellipse region, and also keeps both in dictionary under
        /// keys 1 and 2. The region field is then rebuilt from the SVG outline, so region fills
        /// that outline while dictionary still holds the triangle.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            this.Size = new System.Drawing.Size(700, 700);
            this.BackColor = System.Drawing.Color.White;

            GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();

            Point p1 = new Point(50, 10);
            Point p2 = new Point(10, 50);
            Point p3 = new Point(150, 100);




            Point[] curvePoints3 = { p1, p2, p3 };

            p.AddPolygon(curvePoints3);



            GraphicsPath p2l = new System.Drawing.Drawing2D.GraphicsPath();
            p2l.AddEllipse(20, 20, 33, 22);


            region = new Region(p);
            region2 = new Region(p2l);
            dictionary = new Dictionary<int, Region>();
            dictionary.Add(1, region);
            dictionary.Add(2, region2);


            PathData m = new PathData();
            string s = "F1M160.209,181.975L160.209,83.016 0.338,0.555 0.338,99.518 48.289,132.496 0.338,165.476 0.338,264.436z";
            SvgPath svgpath = new SvgPath();
            svgpath.Content = "M 250,40 L200,20 L200,60 Z";
            SvgPathSegmentList res = new SvgPathSegmentList();
            var svgPathConverter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(SvgPathSegmentList));
            // The TypeDescriptor converter for SvgPathSegmentList parses the path-data string into
            // segments.
            svgpath.PathData = (SvgPathSegmentList)svgPathConverter.ConvertFrom(s);

            Pen p3l = new System.Drawing.Pen(System.Drawing.Color.Azure);

            Svg.ISvgRenderer g = null;
            // Path is called with a null renderer; the same path data gives both the outline alu
            // and the filled region built below.
            alu = svgpath.Path(g);


            region = new Region(svgpath.Path(g));



        }

        /// <summary>
        /// Exceptions are swallowed; the regions are filled once button1 has built them, and the
        /// polyline is drawn before that too.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // Kept in a field so that button1_Paint can act on it later.
                g = e.Graphics;


                if (region != null)
                {
                    g.FillRegion(System.Drawing.Brushes.Red, region);

                    g.FillRegion(System.Drawing.Brushes.Aqua, region2);
                }
                using (Pen pen = new Pen(Brushes.Black, 2))
                {
                    e.Graphics.DrawPath(pen, path_line);
                    e.Graphics.DrawPath(pen, alu);
                }

                this.DoubleBuffered = true;
                base.OnPaint(e);

            }
            catch
            {

            }

        }

        /// <summary>
        /// The wheel's direction is ignored and invert alone chooses in or out. Setting clicked to
        /// 0 first ends any drag.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            clicked = 0;

            if (invert)
            {



                this.Cursor = new Cursor(mips_compiler.Properties.Resources.zoom75_01_3.Handle);
                SizeF s = new SizeF(1, 1);
                System.Drawing.RectangleF r1 = new RectangleF(e.Location, s);



                Point mouse = e.Location;

                Matrix m = new Matrix();
                float factor = 1.1F;


                float dx = 0;
                float dy = 0;

                // Same cursor-anchor offset as the right-click zoom: the shift comes before the
                // scale, so the point under the cursor stays. For e.X = 100, dx ≈ −9.09.
                dx -= (e.X * factor - e.X) / factor;
                dy -= (e.Y * factor - e.Y) / factor;


                // Scale is appended and Translate is prepended, so points are shifted by dx, dy
                // and then scaled: p → (p + dx) × 1.1.
                m.Scale(factor, factor, MatrixOrder.Append);
                m.Translate(dx, dy);
                // The null-conditional calls let zoom run before button1 has built the regions;
                // path_line exists from construction.
                region2?.Transform(m);
                region?.Transform(m);
                // alu is left out, so after a zoom the outline no longer sits on the region built
                // from the same data.
                path_line.Transform(m);

                oldX = e.X;
                oldY = e.Y;


                this.Invalidate();
                base.OnMouseWheel(e);

            }
            else
            {

                SizeF s = new SizeF(1, 1);
                System.Drawing.RectangleF r1 = new RectangleF(e.Location, s);



                Point mouse = e.Location;

                Matrix m = new Matrix();
                float factor = 0.9F;


                float dx = 0;
                float dy = 0;

                // For e.X = 100: (90 − 100) / 0.9 ≈ −11.11, so dx ≈ +11.11, and 111.11 × 0.9 = 100
                // keeps the cursor point in place.
                dx -= (e.X * factor - e.X) / factor;
                dy -= (e.Y * factor - e.Y) / factor;


                m.Scale(factor, factor, MatrixOrder.Append);
                m.Translate(dx, dy);
                region2?.Transform(m);
                region?.Transform(m);
                path_line.Transform(m);
                oldX = e.X;
                oldY = e.Y;

                this.Invalidate();
                base.OnMouseWheel(e);
            }
        }

        /// <summary>
        /// In line mode each click adds a vertex first. Then a right click zooms and any other
        /// button, once button1 has built the regions, tries to pick one to drag.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Handled before the button check, so a right click in line mode both adds a vertex
            // and zooms.
            if (action.Equals("line"))
            {


                line_action(e);
            }

            if (e.Button == MouseButtons.Right)
            {

                clicked = 0;
                if (invert)
                {



                    this.Cursor = new Cursor(mips_compiler.Properties.Resources.zoom75_01_3.Handle);
                    SizeF s = new SizeF(1, 1);
                    System.Drawing.RectangleF r1 = new RectangleF(e.Location, s);



                    Point mouse = e.Location;

                    Matrix m = new Matrix();
                    float factor = 1.1F;


                    float dx = 0;
                    float dy = 0;

                    dx -= (e.X * factor - e.X) / factor;
                    dy -= (e.Y * factor - e.Y) / factor;


                    m.Scale(factor, factor, MatrixOrder.Append);
                    m.Translate(dx, dy);
                    region2?.Transform(m);
                    region?.Transform(m);
                    path_line.Transform(m);

                    oldX = e.X;
                    oldY = e.Y;


                    this.Invalidate();
                    base.OnMouseUp(e);

                }
                else
                {

                    SizeF s = new SizeF(1, 1);
                    System.Drawing.RectangleF r1 = new RectangleF(e.Location, s);



                    Point mouse = e.Location;

                    Matrix m = new Matrix();
                    float factor = 0.9F;


                    float dx = 0;
                    float dy = 0;

                    dx -= (e.X * factor - e.X) / factor;
                    dy -= (e.Y * factor - e.Y) / factor;


                    m.Scale(factor, factor, MatrixOrder.Append);
                    m.Translate(dx, dy);
                    region2?.Transform(m);
                    region?.Transform(m);
                    path_line.Transform(m);
                    oldX = e.X;
                    oldY = e.Y;

                    this.Invalidate();
                    base.OnMouseUp(e);
                }
            }
            else if (region != null)
            {
                // The hit test uses bounding boxes in client coordinates from a temporary
                // Graphics; the 1×1 rectangle at the pointer must lie fully inside a box.
                SizeF s = new SizeF(1, 1);
                System.Drawing.RectangleF r1 = new RectangleF(e.Location, s);
                Graphics bounds_graphics = this.CreateGraphics();

            try
            {
                // region is picked only when the pointer is outside region2's box. The catch
                // handles region2 being null by testing region alone.
                if (region.GetBounds(bounds_graphics).Contains(r1) && !region2.GetBounds(bounds_graphics).Contains(r1))
                {
                    clicked = 1;
                    oldX = e.X;
                    oldY = e.Y;
                    rr = region;
                }
            }
            catch
            {
                if (region.GetBounds(bounds_graphics).Contains(r1) )
                {
                    clicked = 1;
                    oldX = e.X;
                    oldY = e.Y;
                    rr = region;
                }
            }
                // Tested last, so where the boxes overlap, region2 is chosen.
                if (region2.GetBounds(bounds_graphics).Contains(r1))
                {
                    clicked = 2;
                    oldX = e.X;
                    oldY = e.Y;
                    rr = region2;
                }
                bounds_graphics.Dispose();


            }


        }

        /// <summary>
        /// Each click adds its point to point_line, then hands path_line only that new point.
        /// Before the increment, line_counter equals the old count, so ElementAt(line_counter) is
        /// the point just added. The point is in current client coordinates, whatever zoom
        /// path_line has already received.
        /// </summary>
        private void line_action(MouseEventArgs e)
        {

            point_line.Add(e.Location);

            List<Point> p = new List<Point>();
            p.Add(point_line.ElementAt(line_counter));

            path_line.AddLines(p.ToArray());



            this.Invalidate();

            line_counter++;


        }
        /// <summary>
        /// Works on the Graphics kept from the last OnPaint, not on the button's own e.Graphics.
        /// </summary>
        private void button1_Paint(object sender, PaintEventArgs e)
        {
            g.ScaleTransform(0.9F, 0.9F, System.Drawing.Drawing2D.MatrixOrder.Append);

        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {

                // clicked is cleared by a double click, a wheel turn or a right click, not by
                // releasing the button, so the region follows the pointer with no button held.
                if (clicked != 0)
                {
                    using (Graphics bounds_graphics = this.CreateGraphics())
                    if (rr.GetBounds(bounds_graphics).Contains(e.X, e.Y))
                    {
                        oldX = e.X;
                        oldY = e.Y;
                    }
                    SizeF s = new SizeF(1, 1);
                    System.Drawing.RectangleF r1 = new RectangleF(e.Location, s);
                    Point mouse = e.Location;

                    Matrix m = new Matrix();
                    // Moves rr by the pointer's travel since the last event, then makes the
                    // current point the new reference.
                    m.Translate(e.X - oldX, e.Y - oldY);
                    rr.Transform(m);

                    oldX = e.X;
                    oldY = e.Y;

                    this.Invalidate();
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Ends dragging and leaves line mode; the vertices stay in path_line.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            clicked = 0;

            if (action.Equals("line"))
            {
                action = "nothing";
            }

        }

        private void rectangle_event(object sender, EventArgs e)
        {



        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Flips the zoom direction used by both the wheel and right click.
            invert = !invert;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // From now on every click adds a vertex, until a double click.
            action = "line";

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// button1 builds the shapes, button2 toggles invert and button3 starts line mode. No Load
        /// handler is wired, so no region exists until button1 is clicked.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(192, 31);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(377, 31);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "invert";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(40, 31);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 2;
            this.button3.Text = "line";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // draw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 314);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "draw";
            this.Text = "draw";
            this.ResumeLayout(false);
        }
    }
}
