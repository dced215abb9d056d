/*
 * Export window for the current datapath, with SVG, PNG, Verilog and editable mipserDP buttons.
 * Hovering a button shows its name and description labels and sets the default extension of the
 * shared saveFileDialog1. Clicking opens that dialog and, on OK, passes svg_data.shapes_list to
 * the matching saver. PNG is the exception: it is rasterised here from the shared alu paths, wire
 * paths and text paths, with the white background made transparent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using mips_compiler.shaper;
using Svg;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Drawing.Imaging;

namespace mips_compiler
{
    public class save_form : Form
    {
        /// <summary>
        /// Result of the last SVG save dialog.
        /// </summary>
        DialogResult rr;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button MipserDP;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label SVG_icon_desc;
        private System.Windows.Forms.Label SVG_icon_name;
        private System.Windows.Forms.Label PNG_format_name;
        private System.Windows.Forms.Label PNG_format_desc;
        public System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label MipserDp_desc;
        private System.Windows.Forms.Label MipserDp_title;
        private System.Windows.Forms.Button verilog_button;
        private System.Windows.Forms.Label VERILOG_title;
        private System.Windows.Forms.Label VERILOG_desc;
        private System.ComponentModel.IContainer components = null;

        public save_form()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {

            rr = saveFileDialog1.ShowDialog();
            // These settings apply only to later openings of the dialog; the current one already
            // used the values set in button1_MouseEnter.
            saveFileDialog1.DefaultExt = "svg";
            saveFileDialog1.AddExtension = true;
            if (rr == DialogResult.OK)
            {
                svgSAVER.save_svg(saveFileDialog1, svg_data.shapes_list);
               

            }
        }

        private void button1_MouseEnter(object sender, EventArgs e)
        {
            SVG_icon_desc.Visible = true;
            SVG_icon_name.Visible = true;
            saveFileDialog1.DefaultExt = "svg";
            saveFileDialog1.AddExtension = true;
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            SVG_icon_desc.Visible = false;
            SVG_icon_name.Visible = false;
        }

        private void button2_Click(object sender, EventArgs e)
        {

            // Content outside the fixed 2000-by-1000 canvas is clipped.
            Bitmap image = new Bitmap(2000, 1000);
            Graphics g = Graphics.FromImage(image);
            g.Clear(Color.White);
            ISvgRenderer renderer = null;
            this.DoubleBuffered = true;
            int counter = 0;
            Pen pen = new Pen(Brushes.Black, 2);
            foreach (var p2 in svg_data.alu_path)
            {
                // The i-th alu path is coloured with the i-th shape's colour, so shapes_list must
                // have at least as many entries as alu_path, or ElementAt throws.
                using (Brush br = new SolidBrush(svg_data.shapes_list.ElementAt(counter).color))
                {
                    g.DrawPath(pen, p2.Path(renderer));
                    g.FillPath(br, p2.Path(renderer));
                }
                counter++;
            }
            foreach (var li in svg_data.lines_list)
            {
                // Wires are stroked with the 2-pixel black pen, and their end circles are filled
                // black.
                g.DrawPath(pen, li.path_line);
                g.FillPath(Brushes.Black, li.arrow_path_line);
            }
            pen.Dispose();

            foreach (var p in svg_data.text_path_list)
            {
                g.FillPath(Brushes.Black, p);
            }
            ImageAttributes ImgAttrb = new ImageAttributes();
            // The white background is keyed out through the colour at (0,0): anything drawn in
            // that colour vanishes too, including a shape covering that corner.
            ImgAttrb.SetColorKey(image.GetPixel(0, 0), image.GetPixel(0, 0), ColorAdjustType.Default);
            // The keyed copy onto a fresh bitmap is what makes the white pixels transparent in the
            // saved PNG.
            Bitmap newimage = new Bitmap(2000, 1000);
            g.Dispose();
            g = Graphics.FromImage(newimage);
            Rectangle r = new Rectangle(0, 0, image.Width, image.Height);
            g.DrawImage(image, r, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ImgAttrb);
            g.Dispose();
            image.Dispose();
            // Shown as the form's background as a preview; the bitmap stays referenced there,
            // and the one of an earlier export is released.
            this.BackgroundImage?.Dispose();
            this.BackgroundImage = newimage;
            // Here the dialog opens before the PNG extension is set below; the value from
            // button2_MouseEnter is the one in effect.
            DialogResult savetype = saveFileDialog1.ShowDialog();
            saveFileDialog1.DefaultExt = "png";
            saveFileDialog1.AddExtension = true;
            if (savetype == DialogResult.OK)
            {
                newimage.Save(saveFileDialog1.FileName, ImageFormat.Png);
                
            }
            Bitmap dd = new Bitmap(2000, 1000);
            // The form is hidden whether or not the user saved.
            this.Hide();


        }
        private void button2_MouseEnter(object sender, EventArgs e)
        {
            PNG_format_desc.Visible = true;
            PNG_format_name.Visible = true;
            saveFileDialog1.DefaultExt = "png";
            saveFileDialog1.AddExtension = true;
        }

        private void button2_MouseLeave(object sender, EventArgs e)
        {
            PNG_format_desc.Visible = false;
            PNG_format_name.Visible = false;
        }

        private void MipserDP_Click(object sender, EventArgs e)
        {
            
            DialogResult savetype = saveFileDialog1.ShowDialog();
            if (savetype == DialogResult.OK)
            {
                mipserdpSAVER.save_mipseDP(saveFileDialog1, svg_data.shapes_list);
                
            }
        }

        private void MipserDP_MouseEnter(object sender, EventArgs e)
        {
            // Setting the extension on hover means it is already in place when the click opens the
            // dialog.
            saveFileDialog1.DefaultExt = "mipserDP";
            saveFileDialog1.AddExtension = true;
            MipserDp_desc.Visible = true;
            MipserDp_title.Visible = true;
        }

        private void MipserDP_MouseLeave(object sender, EventArgs e)
        {
            MipserDp_desc.Visible = false;
            MipserDp_title.Visible = false;
        }

        private void verilog_button_Click(object sender, EventArgs e)
        {
            DialogResult savetype = saveFileDialog1.ShowDialog();
            if (savetype == DialogResult.OK)
            {
                verilogSAVER.save_verilog(saveFileDialog1, svg_data.shapes_list);
            }
        }

        private void verilog_button_MouseEnter(object sender, EventArgs e)
        {
            saveFileDialog1.DefaultExt = "v";
            saveFileDialog1.AddExtension = true;
            VERILOG_desc.Visible = true;
            VERILOG_title.Visible = true;
        }

        private void verilog_button_MouseLeave(object sender, EventArgs e)
        {
            VERILOG_desc.Visible = false;
            VERILOG_title.Visible = false;
        }

        /// <summary>
        /// Releases the designer's components container when there is one, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. All the name and description labels sit on row y=180 and start hidden,
        /// so at any time only the pair for the hovered button shows there.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(save_form));
            this.button2 = new System.Windows.Forms.Button();
            this.MipserDP = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SVG_icon_desc = new System.Windows.Forms.Label();
            this.SVG_icon_name = new System.Windows.Forms.Label();
            this.PNG_format_name = new System.Windows.Forms.Label();
            this.PNG_format_desc = new System.Windows.Forms.Label();
            this.MipserDp_desc = new System.Windows.Forms.Label();
            this.MipserDp_title = new System.Windows.Forms.Label();
            this.verilog_button = new System.Windows.Forms.Button();
            this.VERILOG_title = new System.Windows.Forms.Label();
            this.VERILOG_desc = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2.BackgroundImage")));
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.ForeColor = System.Drawing.SystemColors.Control;
            this.button2.Location = new System.Drawing.Point(176, 39);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(104, 138);
            this.button2.TabIndex = 1;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.button2.MouseEnter += new System.EventHandler(this.button2_MouseEnter);
            this.button2.MouseLeave += new System.EventHandler(this.button2_MouseLeave);
            // 
            // MipserDP
            // 
            this.MipserDP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MipserDP.BackgroundImage")));
            this.MipserDP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MipserDP.ForeColor = System.Drawing.SystemColors.Control;
            this.MipserDP.Location = new System.Drawing.Point(393, 39);
            this.MipserDP.Name = "MipserDP";
            this.MipserDP.Size = new System.Drawing.Size(104, 133);
            this.MipserDP.TabIndex = 2;
            this.MipserDP.UseVisualStyleBackColor = true;
            this.MipserDP.Click += new System.EventHandler(this.MipserDP_Click);
            this.MipserDP.MouseEnter += new System.EventHandler(this.MipserDP_MouseEnter);
            this.MipserDP.MouseLeave += new System.EventHandler(this.MipserDP_MouseLeave);
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.SystemColors.Control;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(63, 39);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(107, 138);
            this.button1.TabIndex = 3;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.MouseEnter += new System.EventHandler(this.button1_MouseEnter);
            this.button1.MouseLeave += new System.EventHandler(this.button1_MouseLeave);
            // 
            // SVG_icon_desc
            // 
            this.SVG_icon_desc.AutoSize = true;
            this.SVG_icon_desc.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.SVG_icon_desc.Location = new System.Drawing.Point(69, 180);
            this.SVG_icon_desc.Name = "SVG_icon_desc";
            this.SVG_icon_desc.Size = new System.Drawing.Size(360, 13);
            this.SVG_icon_desc.TabIndex = 4;
            this.SVG_icon_desc.Text = "enables you to save your data path in a vector format .. so it won’t pixalate ";
            this.SVG_icon_desc.Visible = false;
            // 
            // SVG_icon_name
            // 
            this.SVG_icon_name.AutoSize = true;
            this.SVG_icon_name.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.SVG_icon_name.Location = new System.Drawing.Point(41, 180);
            this.SVG_icon_name.Name = "SVG_icon_name";
            this.SVG_icon_name.Size = new System.Drawing.Size(29, 13);
            this.SVG_icon_name.TabIndex = 5;
            this.SVG_icon_name.Text = "SVG";
            this.SVG_icon_name.Visible = false;
            // 
            // PNG_format_name
            // 
            this.PNG_format_name.AutoSize = true;
            this.PNG_format_name.ForeColor = System.Drawing.Color.Green;
            this.PNG_format_name.Location = new System.Drawing.Point(38, 180);
            this.PNG_format_name.Name = "PNG_format_name";
            this.PNG_format_name.Size = new System.Drawing.Size(30, 13);
            this.PNG_format_name.TabIndex = 7;
            this.PNG_format_name.Text = "PNG";
            this.PNG_format_name.Visible = false;
            // 
            // PNG_format_desc
            // 
            this.PNG_format_desc.AutoSize = true;
            this.PNG_format_desc.ForeColor = System.Drawing.Color.LimeGreen;
            this.PNG_format_desc.Location = new System.Drawing.Point(69, 180);
            this.PNG_format_desc.Name = "PNG_format_desc";
            this.PNG_format_desc.Size = new System.Drawing.Size(312, 13);
            this.PNG_format_desc.TabIndex = 6;
            this.PNG_format_desc.Text = "enables you to save your data path in a transparent image format";
            this.PNG_format_desc.Visible = false;
            // 
            // MipserDp_desc
            // 
            this.MipserDp_desc.AutoSize = true;
            this.MipserDp_desc.ForeColor = System.Drawing.Color.RoyalBlue;
            this.MipserDp_desc.Location = new System.Drawing.Point(69, 180);
            this.MipserDp_desc.Name = "MipserDp_desc";
            this.MipserDp_desc.Size = new System.Drawing.Size(347, 13);
            this.MipserDp_desc.TabIndex = 8;
            this.MipserDp_desc.Text = "enables to save your data path in a special format so you can edit it later";
            this.MipserDp_desc.Visible = false;
            // 
            // MipserDp_title
            // 
            this.MipserDp_title.AutoSize = true;
            this.MipserDp_title.ForeColor = System.Drawing.Color.MidnightBlue;
            this.MipserDp_title.Location = new System.Drawing.Point(17, 180);
            this.MipserDp_title.Name = "MipserDp_title";
            this.MipserDp_title.Size = new System.Drawing.Size(53, 13);
            this.MipserDp_title.TabIndex = 9;
            this.MipserDp_title.Text = "MipserDP";
            this.MipserDp_title.Visible = false;
            // 
            // verilog_button
            // 
            this.verilog_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("verilog_button.BackgroundImage")));
            this.verilog_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.verilog_button.ForeColor = System.Drawing.SystemColors.Control;
            this.verilog_button.Location = new System.Drawing.Point(286, 39);
            this.verilog_button.Name = "verilog_button";
            this.verilog_button.Size = new System.Drawing.Size(104, 133);
            this.verilog_button.TabIndex = 10;
            this.verilog_button.UseVisualStyleBackColor = true;
            this.verilog_button.Click += new System.EventHandler(this.verilog_button_Click);
            this.verilog_button.MouseEnter += new System.EventHandler(this.verilog_button_MouseEnter);
            this.verilog_button.MouseLeave += new System.EventHandler(this.verilog_button_MouseLeave);
            // 
            // VERILOG_title
            // 
            this.VERILOG_title.AutoSize = true;
            this.VERILOG_title.ForeColor = System.Drawing.Color.DarkMagenta;
            this.VERILOG_title.Location = new System.Drawing.Point(17, 180);
            this.VERILOG_title.Name = "VERILOG_title";
            this.VERILOG_title.Size = new System.Drawing.Size(54, 13);
            this.VERILOG_title.TabIndex = 12;
            this.VERILOG_title.Text = "VERILOG";
            this.VERILOG_title.Visible = false;
            // 
            // VERILOG_desc
            // 
            this.VERILOG_desc.AutoSize = true;
            this.VERILOG_desc.ForeColor = System.Drawing.Color.Fuchsia;
            this.VERILOG_desc.Location = new System.Drawing.Point(69, 180);
            this.VERILOG_desc.Name = "VERILOG_desc";
            this.VERILOG_desc.Size = new System.Drawing.Size(300, 13);
            this.VERILOG_desc.TabIndex = 11;
            this.VERILOG_desc.Text = "enables you to convert your datapath into a verilog description";
            this.VERILOG_desc.Visible = false;
            // 
            // save_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 233);
            this.Controls.Add(this.VERILOG_title);
            this.Controls.Add(this.VERILOG_desc);
            this.Controls.Add(this.verilog_button);
            this.Controls.Add(this.MipserDp_title);
            this.Controls.Add(this.MipserDp_desc);
            this.Controls.Add(this.PNG_format_name);
            this.Controls.Add(this.PNG_format_desc);
            this.Controls.Add(this.SVG_icon_name);
            this.Controls.Add(this.SVG_icon_desc);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.MipserDP);
            this.Controls.Add(this.button2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "save_form";
            this.Text = "save_form";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
