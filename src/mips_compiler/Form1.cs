/*
 * Builds the application's MDI parent window, creates its four child windows and, once loaded,
 * places them side by side starting from the palette.
 */
using System;
using System.Windows.Forms;

namespace mips_compiler
{
    /// <summary>
    /// The main window: it holds the canvas, the palette, the navigator and the history, and
    /// starts each run with a fresh undo log and the saved tutorial setting.
    /// </summary>
    public class Form1 : Form
    {
        private svg_data svg_data1;
        private super_draw super_draw1;
        private navigator navigator1;
        private undo_history undo_history1;
        private System.ComponentModel.IContainer components = null;

        public Form1()
        {
            new undo();
            // Set before InitializeComponent because the palette's constructor reads help at once
            // to decide whether its first hint shows.
            helping_scenario.help = Properties.Settings.Default.help;
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // MdiParent is set before Show so each child opens inside this window, and Manual
            // keeps the system from choosing a start position.
            foreach (Form child in new Form[] { svg_data1, super_draw1, navigator1, undo_history1 })
            {
                child.MdiParent = this;
                child.StartPosition = FormStartPosition.Manual;
                child.Show();
            }
            // The canvas goes to the right of the palette, the navigator to the right of the
            // canvas, and the history under the navigator.
            svg_data1.Location = new System.Drawing.Point(super_draw1.Right, 0);
            navigator1.Location = new System.Drawing.Point(svg_data1.Right, 0);
            undo_history1.Location = new System.Drawing.Point(svg_data1.Right, navigator1.Bottom);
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
        /// The navigator is handed the canvas so it can size its view box from the canvas's client
        /// area.
        /// </summary>
        private void InitializeComponent()
        {
            this.svg_data1 = new mips_compiler.svg_data();
            this.super_draw1 = new mips_compiler.super_draw();
            this.navigator1 = new mips_compiler.navigator(this.svg_data1);
            this.undo_history1 = new mips_compiler.undo_history();
            this.SuspendLayout();
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1370, 720);
            this.IsMdiContainer = true;
            this.Name = "Form1";
            this.Text = "mips_compiler";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
        }
    }
}
