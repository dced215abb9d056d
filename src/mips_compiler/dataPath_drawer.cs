/*
 * Shows movable shapes on a scrolling Windows Forms canvas. Load puts three GraphicsPath objects
 * into alu_path: the path from alu.draw(), an ellipse and a pie slice. OnPaint draws them shifted
 * by the scroll position. A mouse press picks a path by its bounding box, and mouse moves then
 * translate that path until a double click clears the selection. Holding Space pans by dragging
 * the scroll position, and holding Ctrl makes the wheel scale every path about the cursor and grow
 * or shrink the scroll area. The hidden save button writes an alu shape to an SVG file through
 * svgSAVER.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using mips_compiler.shaper;
using Svg;
using Svg.Pathing;


namespace mips_compiler
{
    /// <summary>
    /// Shapes are stored as GraphicsPath objects in drawing coordinates. Zoom and drag change the
    /// path points themselves, while scrolling is applied only when painting.
    /// </summary>
    public class dataPath_drawer : Form
    {
        /// <summary>
        /// Running growth of the scroll area in pixels: +30 for each zoom-in step and −30 for each
        /// zoom-out step, added to the 2000×1000 base.
        /// </summary>
        int scaleX = 0;
        int scaleY = 0;
        private Region region;
        private Region region2;
        /// <summary>
        /// Last pointer position in client coordinates; OnMouseMove moves the selected path by the
        /// difference from it.
        /// </summary>
        private int oldX;
        private int oldY;
        /// <summary>
        /// Scroll target computed by the hand-tool drag, as positive offsets; panel1_MouseUp
        /// applies the same values.
        /// </summary>
        private int pointX;
        private int pointY;
        /// <summary>
        /// Client position of the previous hand-tool step; each move pans by the distance from it.
        /// </summary>
        private Point prevScrollPoint;
        private int offsetX;
        private int offsetY;

        private alu[] alu = new alu[2];


        /// <summary>
        /// Indices matter: OnPaint draws index 0 in aqua and indices 1 and 2 in chocolate, and
        /// selected_path indexes into this list.
        /// </summary>
        private List<GraphicsPath> alu_path = new List<GraphicsPath>();

        private float translateX = 0;
        private float translateY = 0;

        /// <summary>
        /// Index into alu_path; it is read only while selected is true, and the mouse press sets it
        /// to a real index at the same time.
        /// </summary>
        private int selected_path = 99;

        /// <summary>
        /// Tool mode set by the keys: "hand", "zoom" or "nothing"; KeyUp resets it on any key
        /// release.
        /// </summary>
        private string action = "nothing";

        /// <summary>
        /// Stays true after the button is released; only a double click clears it, so the picked
        /// path keeps following the pointer.
        /// </summary>
        private bool selected = false;

        private int handx = 1000;
        private int handy = 500;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button button1;
        public dataPath_drawer()
        {
            InitializeComponent();
            GraphicsPath g = new GraphicsPath();
            g.AddPie(20, 10, 50, 70, 20F, 30F);

            PointF[] pti = g.PathPoints;
            byte[] pp = g.PathTypes;

            PathData myPathData = g.PathData;


            SvgPathSegmentList res = new SvgPathSegmentList();
            SvgQuadraticCurveSegment svgPathSegment = new SvgQuadraticCurveSegment(pti[0], pti[0], pti[g.PointCount - 1]);
            svgPathSegment.AddToPath(g);
            SvgPath svgPath = new SvgPath();
            res.Add(svgPathSegment);
            var svgPathConverter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(SvgPathSegmentList));


            svgPath.PathData = res;


            // Base scroll area of 2000×1000; the Ctrl-wheel zoom changes it through scaleX and
            // scaleY.
            this.AutoScroll = true;
            this.AutoScrollMinSize = new Size(2000, 1000);

            this.ResizeRedraw = true;
            this.DoubleBuffered = true;
            this.KeyDown += dataPath_drawer_KeyDown;
            this.KeyUp += dataPath_drawer_KeyUp;

            this.MouseWheel += dataPath_drawer_MouseWheel;

        }


        /// <summary>
        /// Paths hold drawing coordinates, so the scroll offset (AutoScrollPosition is zero or
        /// negative) is applied as a translation before drawing. Any exception, such as indexing
        /// alu_path before Load has added its three paths, is swallowed and that frame stays blank.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                var g = e.Graphics;
                MouseButtons mouse = MouseButtons.Left;

                e.Graphics.TranslateTransform(this.AutoScrollPosition.X, this.AutoScrollPosition.Y);
                using (Pen black = new Pen(Brushes.Black, 2), wood = new Pen(Brushes.BurlyWood, 2))
                {
                    // Each path is outlined and then filled, so the fill covers the inner half of
                    // the 2-pixel outline.
                    e.Graphics.DrawPath(black, alu_path[0]);
                    e.Graphics.FillPath(System.Drawing.Brushes.Aqua, alu_path[0]);

                    e.Graphics.DrawPath(wood, alu_path[1]);
                    e.Graphics.FillPath(System.Drawing.Brushes.Chocolate, alu_path[1]);

                    e.Graphics.DrawPath(wood, alu_path[2]);
                    e.Graphics.FillPath(System.Drawing.Brushes.Chocolate, alu_path[2]);
                }

                // Invalidate inside OnPaint queues another paint, so the form repaints
                // continuously.
                this.Invalidate();
                this.DoubleBuffered = true;
                base.OnPaint(e);

            }
            catch
            {

            }

        }

        /// <summary>
        /// Sets the window size, then fills alu_path in the order that OnPaint and the hit test
        /// rely on.
        /// </summary>
        private void dataPath_drawer_Load(object sender, EventArgs e)
        {
            this.Size = new Size(700, 700);
            this.BackColor = System.Drawing.Color.White;









            GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
            Point p1 = new Point(50, 10);
            Point p2 = new Point(10, 50);
            Point p3 = new Point(150, 100);
            Point[] curvePoints3 = { p1, p2, p3 };
            p.AddPolygon(curvePoints3);

            GraphicsPath p2l = new GraphicsPath();
            p2l.AddEllipse(20, 10, 50, 70);



            GraphicsPath p3l = new GraphicsPath();
            p3l.AddPie(20, 10, 50, 70, 20F, 30F);
            alu[0] = new alu();
            alu[1] = new alu();

            // The order gives indices 0, 1 and 2: the path from alu.draw(), an ellipse in the
            // 50×70 box at (20,10), and a 30-degree pie slice of that same ellipse starting at 20
            // degrees.
            alu_path.Add(alu[0].draw());
            alu_path.Add(p2l);
            alu_path.Add(p3l);


        }

        /// <summary>
        /// Space turns on the hand tool; the Ctrl key turns on zoom
        /// mode. AutoScroll is switched off during zoom so the wheel scales the shapes and does not
        /// scroll the form.
        /// </summary>
        private void dataPath_drawer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Space)
            {

                action = "hand";
                this.Cursor = System.Windows.Forms.Cursors.Hand;
            }

            else if (e.KeyCode == Keys.ControlKey)
            {

                action = "zoom";

                this.AutoScroll = false;


            }

        }

        private void dataPath_drawer_KeyUp(object sender, KeyEventArgs e)
        {



            // Releasing any key, not only Space or Ctrl, ends the current mode and turns scrolling
            // back on.
            this.Cursor = System.Windows.Forms.Cursors.Default;

            action = "nothing";
            this.AutoScroll = true;




        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Outside hand mode the press picks a shape. Each path whose bounding box holds the
            // point overwrites selected_path, so where boxes overlap the later path in alu_path
            // wins; a press on empty space leaves the earlier selection in place.
            if (!action.Equals("hand") || action.Equals(null))
            {
                int index = 0;

                oldX = e.X;
                oldY = e.Y;
                // A tiny rectangle at the cursor, so that RectangleF.Contains(RectangleF) works as
                // a point test; it is moved by the scroll offset, as the shapes are drawn.
                SizeF s = new SizeF(0.00001F, 0.00001F);
                RectangleF r1 = new RectangleF(new PointF(e.X - this.AutoScrollPosition.X, e.Y - this.AutoScrollPosition.Y), s);

                foreach (GraphicsPath g in alu_path)
                {
                    // Bounds are the path's box, not its outline, so a press in a corner of the
                    // pie's box still picks the pie.
                    if (g.GetBounds().Contains(r1))
                    {
                        selected_path = index;
                        selected = true;

                    }

                    index++;
                }
            }


            if (e.Button == MouseButtons.Left && action.Equals("hand"))
            {
                // Starting point of the pan drag; OnMouseMove measures each step from here.
                prevScrollPoint = e.Location;
            }
        }


        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Left && action.Equals("hand"))
            {
                // Applies the last scroll target computed by OnMouseMove.
                this.AutoScrollPosition = new Point(pointX, pointY);
            }


        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            selected = false;

        }

        /// <summary>
        /// Only wheel deltas of exactly +120 or −120 act, and only in zoom mode; other delta values
        /// do nothing here.
        /// </summary>
        private void dataPath_drawer_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta == 120 && action == "zoom")
            {

                this.Cursor = new Cursor(mips_compiler.Properties.Resources.zoom75_01_3.Handle);
                SizeF s = new SizeF(1, 1);
                System.Drawing.RectangleF r1 = new RectangleF(e.Location, s);
                // Converts the cursor position to drawing coordinates by undoing the scroll offset
                // (AutoScrollPosition is negative when scrolled).
                Point mouse = new Point(e.X - this.AutoScrollPosition.X, e.Y - this.AutoScrollPosition.Y);

                Matrix matrix_shaper = new Matrix();
                float factor_shaper = 1.1F;


                float dx_shaper = 0;
                float dy_shaper = 0;

                // Offset that keeps the point under the cursor, in scrolled drawing coordinates, in
                // place. For example, with mouse.X = 100: (110 − 100) / 1.1 ≈ 9.09, so dx ≈ −9.09,
                // and the scale then takes 90.91 back to 100.
                dx_shaper -= (mouse.X * factor_shaper - mouse.X) / factor_shaper;
                dy_shaper -= (mouse.Y * factor_shaper - mouse.Y) / factor_shaper;


                // Scale is appended and Translate is prepended, so points are shifted first and
                // then scaled: p → (p + dx) × 1.1.
                matrix_shaper.Scale(factor_shaper, factor_shaper, MatrixOrder.Append);
                matrix_shaper.Translate(dx_shaper, dy_shaper);



                foreach (GraphicsPath g in alu_path)
                {
                    // The matrix changes the stored path points, so the zoom stays in the data.
                    // One step in and one step out give a net scale of 1.1 × 0.9 = 0.99.
                    g.Transform(matrix_shaper);
                }

                oldX = e.X;
                oldY = e.Y;

                scaleX += 30;
                scaleY += 30;

                // The scroll area grows by 30 pixels per step in each direction, for example to
                // 2030×1030 after the first zoom-in.
                this.AutoScrollMinSize = new Size(2000 + scaleX, 1000 + scaleY);
                this.Invalidate();
                base.OnMouseUp(e);

            }
            else if (e.Delta == -120 && action == "zoom")
            {

                SizeF s = new SizeF(1, 1);
                System.Drawing.RectangleF r1 = new RectangleF(e.Location, s);
                Point mouse = new Point(e.X - this.AutoScrollPosition.X, e.Y - this.AutoScrollPosition.Y);

                Matrix matrix_shaper = new Matrix();
                float factor_shaper = 0.9F;


                float dx_shaper = 0;
                float dy_shaper = 0;

                // Zoom-out counterpart. For mouse.X = 100: (90 − 100) / 0.9 ≈ −11.11, so dx ≈ +11.11.
                dx_shaper -= (mouse.X * factor_shaper - mouse.X) / factor_shaper;
                dy_shaper -= (mouse.Y * factor_shaper - mouse.Y) / factor_shaper;


                matrix_shaper.Scale(factor_shaper, factor_shaper, MatrixOrder.Append);
                matrix_shaper.Translate(dx_shaper, dy_shaper);
                // After as many zoom-out steps as zoom-in steps the scroll area is back at
                // 2000×1000; further zoom-outs shrink it below that.
                scaleX -= 30;
                scaleY -= 30;
                this.AutoScrollMinSize = new Size(2000 + scaleX, 1000 + scaleY);

                foreach (GraphicsPath g in alu_path)
                {
                    g.Transform(matrix_shaper);
                }

                oldX = e.X;
                oldY = e.Y;

                this.Invalidate();
                base.OnMouseUp(e);
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {



            // Drag step: the selected path moves by the pointer's travel since the last event, and
            // the current position becomes the new reference.
            if (selected == true)
            {
                SizeF s = new SizeF(0.00001F, 0.00001F);
                RectangleF r1 = new RectangleF(e.Location, s);
                Point point = e.Location;
                Matrix m1 = new Matrix();
                m1.Translate(e.X - oldX, e.Y - oldY);
                this.alu_path[selected_path].Transform(m1);
                this.DoubleBuffered = true;
                oldX = e.X;
                oldY = e.Y;
                this.Invalidate();
            }

            MouseButtons mouse = MouseButtons.Left;

            // Control.MouseButtons reads the live button state, so panning happens only while the
            // left button is held.
            if (action == "hand" && mouse == Control.MouseButtons)
            {
                // AutoScrollPosition reads back negative, so it is negated before the drag is
                // subtracted. Example: scrolled 300 right (reads −300) and pointer moved 20 right
                // gives a target of 300 − 20 = 280, so the content follows the pointer.
                offsetX = e.X - prevScrollPoint.X;
                offsetY = e.Y - prevScrollPoint.Y;
                pointX = -this.AutoScrollPosition.X;
                pointY = -this.AutoScrollPosition.Y;
                pointX += -offsetX;
                pointY += -offsetY;
                this.AutoScrollPosition = new Point(pointX, pointY);
                prevScrollPoint = e.Location;
                this.Invalidate();


            }
        }

        /// <summary>
        /// The dialog result decides whether anything is written. The SVG content comes from
        /// draw_shaper of a freshly created alu, not from the paths as moved or zoomed on screen.
        /// </summary>
        private void save(System.Object sender, System.EventArgs e)
        {
            var result = saveFileDialog1.ShowDialog();
            saveFileDialog1.AddExtension = true;
            if (result == DialogResult.OK)
            {
                List<shapes> shape_ = new List<shapes>();

                alu[0] = new alu();
                alu[1] = new alu();
                shape_.Add(alu[0].draw_shaper());
                svgSAVER.save_svg(saveFileDialog1, shape_);

            }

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
        /// button1 is created hidden and runs save on click; Load is wired to dataPath_drawer_Load,
        /// which fills alu_path.
        /// </summary>
        private void InitializeComponent()
        {
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(201, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "save";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.save);
            // 
            // dataPath_drawer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(20, 30);
            this.ClientSize = new System.Drawing.Size(310, 261);
            this.Controls.Add(this.button1);
            this.Location = new System.Drawing.Point(20, 20);
            this.Name = "dataPath_drawer";
            this.Text = "dataPath_drawer";
            this.Load += new System.EventHandler(this.dataPath_drawer_Load);
            this.ResumeLayout(false);
        }
    }
}
