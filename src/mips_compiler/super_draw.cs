/*
 * Keeps the drawing settings in static fields so the canvas and other windows can read them
 * without a reference to the palette. Each tool button calls choose_tool, which writes an action
 * string and a cursor into svg_data, and then next_step, which advances the tutorial only from the
 * one step tied to that button. A change of step clicks this window's b, which refreshes the first
 * hint and ends the tutorial at step 14, and then the canvas's b so that it redraws. Opening a
 * file clears and reloads the diagram and resets its undo state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using mips_compiler.Properties;

namespace mips_compiler
{
    /// <summary>
    /// The tool palette: each tool sets the canvas action and cursor; it also holds the colour,
    /// the names and the wire size of new items, and moves the palette's steps of the tutorial.
    /// </summary>
    public class super_draw : Form
    {
        /// <summary>
        /// Starts as Aqua to match color_button's initial back colour; only color_button_Click
        /// keeps the two in step afterwards.
        /// </summary>
        public static Color super_color = Color.Aqua;
        public static string shape_name;
        public static string line_name;
        /// <summary>
        /// Holds the raw text of line_size_box and is never parsed here; "31" matches the box's
        /// initial text.
        /// </summary>
        public static string line_size = "31";
        /// <summary>
        /// Clicked by the canvas whenever the tutorial's step changes.
        /// </summary>
        public static Button b = new Button();

        /// <summary>
        /// These counters are never reset here, even when a file is opened, so names keep rising:
        /// after two increment_alu calls, shape_name is "alu2". Each call overwrites the one shared
        /// shape_name.
        /// </summary>
        private static int alu_count = 0;
        private static int mux_count = 0;
        private static int mem_count = 0;
        private static int line_count = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button alu_button;
        private System.Windows.Forms.Button mux_button;
        private System.Windows.Forms.Button mem_button;
        private System.Windows.Forms.Button line_button;
        private System.Windows.Forms.Button joiner_button;
        private System.Windows.Forms.Button text_button;
        private System.Windows.Forms.Button move_button;
        private System.Windows.Forms.Button color_button;
        private System.Windows.Forms.TextBox line_size_box;
        private System.Windows.Forms.Button open_button;
        private System.Windows.Forms.Button save_button;
        private System.Windows.Forms.PictureBox help_1;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        public super_draw()
        {
            InitializeComponent();
            // Each palette that is built adds a handler to the static b. The direct call makes
            // help_1 match the tutorial state at startup: with help on and step "1", the hint
            // shows.
            b.Click += new EventHandler(b_Click);
            b_Click(this, EventArgs.Empty);
        }

        public static void increment_alu()
        {
            alu_count++;
            shape_name = "alu" + alu_count;
        }

        public static void increment_mux()
        {
            mux_count++;
            shape_name = "mux" + mux_count;
        }

        public static void increment_mem()
        {
            mem_count++;
            shape_name = "mem" + mem_count;
        }

        public static void increment_line()
        {
            line_count++;
            line_name = "line" + line_count;
        }

        private void choose_tool(string action, Icon icon)
        {
            svg_data.action = action;
            // Only svg_data's shared state changes; the palette keeps no record of which tool is
            // active.
            svg_data.svg_cursor = new Cursor(icon.Handle);
        }

        /// <summary>
        /// Moves the tutorial on when it stands at the given step, and lets the canvas draw the
        /// new hint.
        /// </summary>
        private void next_step(string from, string to)
        {
            // Steps are compared as exact strings. With step "3", alu_button's next_step("1", "2")
            // does nothing, while mux_button's next_step("3", "4") moves to "4". With help off,
            // nothing moves.
            if (helping_scenario.help && helping_scenario.step.Equals(from))
            {
                helping_scenario.step = to;
                // This window's b runs first, so the hint and the step-14 check are updated before
                // the canvas redraws.
                b.PerformClick();
                svg_data.b.PerformClick();
            }
        }

        /// <summary>
        /// Step 14 ends the tutorial for good: help goes off and the setting is saved.
        /// </summary>
        private void b_Click(object sender, EventArgs e)
        {
            if (helping_scenario.help && helping_scenario.step.Equals("14"))
            {
                helping_scenario.help = false;
                Settings.Default.help = false;
                Settings.Default.Save();
            }
            // Once help is off, this also hides help_1, since the hint needs both help on and step
            // "1".
            help_1.Visible = helping_scenario.help && helping_scenario.step.Equals("1");
        }

        private void alu_button_Click(object sender, EventArgs e)
        {
            choose_tool("draw alu", Resources.__create_alu);
            next_step("1", "2");
        }

        private void mux_button_Click(object sender, EventArgs e)
        {
            choose_tool("draw mux", Resources.__create_mux);
            next_step("3", "4");
        }

        private void mem_button_Click(object sender, EventArgs e)
        {
            choose_tool("draw mem", Resources.__create_mem);
            // This step's name is "11_2", not a number, so only that exact text matches.
            next_step("11_2", "12");
        }

        private void line_button_Click(object sender, EventArgs e)
        {
            choose_tool("line", Resources.__create_line);
            // Every pick of the line tool names a new wire even if none is drawn: two clicks in a
            // row give "line2".
            increment_line();
            next_step("5", "6");
        }

        private void joiner_button_Click(object sender, EventArgs e)
        {
            // The joiner tool belongs to no tutorial step, so it only changes the tool.
            choose_tool("joiner", Resources.joiner_cursor_38);
        }

        private void text_button_Click(object sender, EventArgs e)
        {
            choose_tool("draw text", Resources.__create_text);
            next_step("9", "10");
        }

        private void move_button_Click(object sender, EventArgs e)
        {
            choose_tool("move", Resources.moove_icon_07);
            next_step("12", "13");
        }

        private void color_button_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current colour; cancelling leaves both super_color and the
            // button unchanged.
            colorDialog1.Color = super_color;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                super_color = colorDialog1.Color;
                color_button.BackColor = super_color;
            }
        }

        private void line_size_box_TextChanged(object sender, EventArgs e)
        {
            // Any text is stored as it stands, including empty or non-numeric text.
            line_size = line_size_box.Text;
        }

        /// <summary>
        /// The reader clears the shapes itself and numbers the wires it adds from 0, so the wires
        /// and texts are cleared first. The opened diagram then starts with a fresh undo log and an
        /// empty history, as a new one does.
        /// </summary>
        private void open_button_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                svg_data.lines_list.Clear();
                svg_data.text_list.Clear();
                svg_data.text_path_list.Clear();
                new mipserREADER().read(openFileDialog1.FileName);
                new undo();
                undo_history.clear_list.PerformClick();
                // The next new wire is numbered after the ones read in: five wires loaded give a
                // counter of 5.
                svg_data.line_counter = svg_data.lines_list.Count;
                // Redraws the canvas on the freshly loaded diagram.
                svg_data.b.PerformClick();
            }
        }

        private void save_button_Click(object sender, EventArgs e)
        {
            // Show is not modal, so each click opens another save window while the palette stays
            // usable.
            new save_form().Show();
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
        /// The tool buttons are stacked 35 apart at x 10, and help_1 sits just right of alu_button,
        /// the tool that step 1 moves on from.
        /// </summary>
        private void InitializeComponent()
        {
            this.alu_button = new System.Windows.Forms.Button();
            this.mux_button = new System.Windows.Forms.Button();
            this.mem_button = new System.Windows.Forms.Button();
            this.line_button = new System.Windows.Forms.Button();
            this.joiner_button = new System.Windows.Forms.Button();
            this.text_button = new System.Windows.Forms.Button();
            this.move_button = new System.Windows.Forms.Button();
            this.color_button = new System.Windows.Forms.Button();
            this.line_size_box = new System.Windows.Forms.TextBox();
            this.open_button = new System.Windows.Forms.Button();
            this.save_button = new System.Windows.Forms.Button();
            this.help_1 = new System.Windows.Forms.PictureBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.help_1)).BeginInit();
            this.SuspendLayout();
            // 
            // alu_button
            // 
            this.alu_button.Location = new System.Drawing.Point(10, 10);
            this.alu_button.Name = "alu_button";
            this.alu_button.Size = new System.Drawing.Size(70, 30);
            this.alu_button.TabIndex = 0;
            this.alu_button.Text = "alu";
            this.alu_button.Click += new System.EventHandler(this.alu_button_Click);
            // 
            // mux_button
            // 
            this.mux_button.Location = new System.Drawing.Point(10, 45);
            this.mux_button.Name = "mux_button";
            this.mux_button.Size = new System.Drawing.Size(70, 30);
            this.mux_button.TabIndex = 1;
            this.mux_button.Text = "mux";
            this.mux_button.Click += new System.EventHandler(this.mux_button_Click);
            // 
            // mem_button
            // 
            this.mem_button.Location = new System.Drawing.Point(10, 80);
            this.mem_button.Name = "mem_button";
            this.mem_button.Size = new System.Drawing.Size(70, 30);
            this.mem_button.TabIndex = 2;
            this.mem_button.Text = "mem";
            this.mem_button.Click += new System.EventHandler(this.mem_button_Click);
            // 
            // line_button
            // 
            this.line_button.Location = new System.Drawing.Point(10, 115);
            this.line_button.Name = "line_button";
            this.line_button.Size = new System.Drawing.Size(70, 30);
            this.line_button.TabIndex = 3;
            this.line_button.Text = "line";
            this.line_button.Click += new System.EventHandler(this.line_button_Click);
            // 
            // joiner_button
            // 
            this.joiner_button.Location = new System.Drawing.Point(10, 150);
            this.joiner_button.Name = "joiner_button";
            this.joiner_button.Size = new System.Drawing.Size(70, 30);
            this.joiner_button.TabIndex = 4;
            this.joiner_button.Text = "joiner";
            this.joiner_button.Click += new System.EventHandler(this.joiner_button_Click);
            // 
            // text_button
            // 
            this.text_button.Location = new System.Drawing.Point(10, 185);
            this.text_button.Name = "text_button";
            this.text_button.Size = new System.Drawing.Size(70, 30);
            this.text_button.TabIndex = 5;
            this.text_button.Text = "text";
            this.text_button.Click += new System.EventHandler(this.text_button_Click);
            // 
            // move_button
            // 
            this.move_button.Location = new System.Drawing.Point(10, 220);
            this.move_button.Name = "move_button";
            this.move_button.Size = new System.Drawing.Size(70, 30);
            this.move_button.TabIndex = 6;
            this.move_button.Text = "move";
            this.move_button.Click += new System.EventHandler(this.move_button_Click);
            // 
            // color_button
            // 
            this.color_button.BackColor = System.Drawing.Color.Aqua;
            this.color_button.Location = new System.Drawing.Point(10, 265);
            this.color_button.Name = "color_button";
            this.color_button.Size = new System.Drawing.Size(70, 30);
            this.color_button.TabIndex = 7;
            this.color_button.Text = "colour";
            this.color_button.UseVisualStyleBackColor = false;
            this.color_button.Click += new System.EventHandler(this.color_button_Click);
            // 
            // line_size_box
            // 
            this.line_size_box.Location = new System.Drawing.Point(10, 300);
            this.line_size_box.Name = "line_size_box";
            this.line_size_box.Size = new System.Drawing.Size(70, 20);
            this.line_size_box.TabIndex = 8;
            this.line_size_box.Text = "31";
            this.line_size_box.TextChanged += new System.EventHandler(this.line_size_box_TextChanged);
            // 
            // open_button
            // 
            this.open_button.Image = global::mips_compiler.Properties.Resources.__open.ToBitmap();
            this.open_button.Location = new System.Drawing.Point(10, 335);
            this.open_button.Name = "open_button";
            this.open_button.Size = new System.Drawing.Size(70, 30);
            this.open_button.TabIndex = 9;
            this.open_button.Text = "open";
            this.open_button.Click += new System.EventHandler(this.open_button_Click);
            // 
            // save_button
            // 
            this.save_button.Image = global::mips_compiler.Properties.Resources.__save.ToBitmap();
            this.save_button.Location = new System.Drawing.Point(10, 370);
            this.save_button.Name = "save_button";
            this.save_button.Size = new System.Drawing.Size(70, 30);
            this.save_button.TabIndex = 10;
            this.save_button.Text = "save";
            this.save_button.Click += new System.EventHandler(this.save_button_Click);
            // 
            // help_1
            // 
            this.help_1.Image = global::mips_compiler.Properties.Resources.__help_1;
            this.help_1.Location = new System.Drawing.Point(82, 10);
            this.help_1.Name = "help_1";
            this.help_1.Size = new System.Drawing.Size(10, 30);
            this.help_1.TabIndex = 11;
            this.help_1.TabStop = false;
            this.help_1.Visible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "mipserDP files|*.mipserDP";
            // 
            // super_draw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(94, 410);
            this.Controls.Add(this.help_1);
            this.Controls.Add(this.save_button);
            this.Controls.Add(this.open_button);
            this.Controls.Add(this.line_size_box);
            this.Controls.Add(this.color_button);
            this.Controls.Add(this.move_button);
            this.Controls.Add(this.text_button);
            this.Controls.Add(this.joiner_button);
            this.Controls.Add(this.line_button);
            this.Controls.Add(this.mem_button);
            this.Controls.Add(this.mux_button);
            this.Controls.Add(this.alu_button);
            this.Name = "super_draw";
            this.Text = "super_draw";
            ((System.ComponentModel.ISupportInitialize)(this.help_1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
