/*
 * Draws a miniature of the diagram from svg_data's static lists and repaints whenever the shared
 * button b is clicked. The shapes are filled first, then the wires are stroked, then the text
 * outlines are filled, all under one scale transform. A red box marking the canvas's visible area
 * is drawn on top.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Svg;

namespace mips_compiler
{
    /// <summary>
    /// The whole 2000 by 1000 canvas scaled down to this window, with a box for the part the
    /// canvas shows. The canvas clicks b on every paint.
    /// </summary>
    public class navigator : Form
    {
        /// <summary>
        /// Static, so the canvas can reach it without holding this window; each navigator that is
        /// built adds its own handler.
        /// </summary>
        public static Button b = new Button();
        private Control canvas;
        private System.ComponentModel.IContainer components = null;

        public navigator(Control canvas)
        {
            InitializeComponent();
            this.canvas = canvas;
            b.Click += new EventHandler(b_Click);
        }

        private void b_Click(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// Pens are 10 wide on the canvas, so they keep about one pixel here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Maps canvas units to this window; at the 200 by 100 client size a canvas point
            // (1500, 800) lands at (150, 80).
            e.Graphics.ScaleTransform(ClientSize.Width / 2000f, ClientSize.Height / 1000f);
            // counter pairs the i-th path in alu_path with the i-th entry of shapes_list for its
            // colour, so both lists must keep the same order and length or the colours shift or
            // the index throws.
            int counter = 0;
            foreach (SvgPath p in svg_data.alu_path)
            {
                e.Graphics.FillPath(new SolidBrush(svg_data.shapes_list[counter].color), p.Path(null));
                counter++;
            }
            foreach (lines l in svg_data.lines_list)
            {
                e.Graphics.DrawPath(new Pen(Brushes.Black, 10), l.path_line);
            }
            foreach (GraphicsPath p in svg_data.text_path_list)
            {
                e.Graphics.FillPath(Brushes.Black, p);
            }
            // The box starts at the canvas's scroll position and takes the canvas's visible size,
            // both in canvas units, so the transform shrinks it along with everything else.
            e.Graphics.DrawRectangle(new Pen(Brushes.Red, 10), new Rectangle(svg_data.position_of_auto_scroll, canvas.ClientSize));
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // navigator
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(200, 100);
            this.DoubleBuffered = true;
            this.Name = "navigator";
            this.ResizeRedraw = true;
            this.Text = "navigator";
            this.ResumeLayout(false);
        }
    }
}
