/*
 * Runs a diagram canvas on which a user places shapes, draws or auto-routes wires between them and
 * writes text labels, then selects, drags, deletes and undoes them. The static lists are the
 * model: alu_path and shapes_list run in parallel by index, as do text_path_list and text_list,
 * while lines_list holds the wires. The mouse handlers dispatch on the string action, which other
 * code sets, and record which tool is in use. Space and Control only switch action for as long as
 * they are held. Points are stored in canvas coordinates by subtracting AutoScrollPosition, and
 * OnPaint adds it back. Each edit is recorded in undo, announced to undo_history's list, and
 * repainted by clicking the static button b.
 */
using SimpleAStarExample;
using Svg;
using Svg.Transforms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static mips_compiler.Form1;
using static mips_compiler.Properties.Resources;
using static mips_compiler.svg_data;
using static mips_compiler.undo_history;

namespace mips_compiler
{
    public partial class svg_data : Form
    {

        /// <summary>
        /// Constructing the form subscribes this button's Click to nonSelectableButton1_Click.
        /// Static code that has no form instance can therefore force a repaint with
        /// b.PerformClick().
        /// </summary>
        public static Button b = new Button();

        /// <summary>
        /// Outline of each placed shape. Index i here belongs to shapes_list[i]: OnPaint fills path
        /// i with shapes_list[i].color, and Delete removes both entries at the same index. Both
        /// lists must be changed together.
        /// </summary>
        public static List<SvgPath> alu_path = new List<SvgPath>();
        public static List<mips_compiler.shaper.shapes> shapes_list = new List<mips_compiler.shaper.shapes>();
        public static List<lines> lines_list = new List<lines>();
        /// <summary>
        /// Parallel to text_path_list. The label at index i is drawn from the glyph outline at the
        /// same index, and Delete removes both.
        /// </summary>
        public static List<label> text_list = new List<label>();
        public static List<GraphicsPath> text_path_list = new List<GraphicsPath>();

        /// <summary>
        /// Mode string that the mouse and key handlers test. This code reads or sets "nothing",
        /// "hand", "zoom", "line", "joiner", "move", "draw alu", "draw mux", "draw mem" and "draw
        /// text". Because it is public and static, other forms can switch it.
        /// </summary>
        public static String action = "nothing";

        /// <summary>
        /// Set from action on mouse down. Only the value "move_tool" turns on hit testing and
        /// selection.
        /// </summary>
        public static String tool = "";
        float zoom_factor = 1;
        int oldX;
        int oldY;
        mips_compiler.shaper.alu[] alu = new mips_compiler.shaper.alu[3];
        /// <summary>
        /// Index of the selected shape in alu_path and shapes_list. It is meaningful only while
        /// selected_type is "shape".
        /// </summary>
        int selected_path = 99;
        /// <summary>
        /// Index of the selected wire in lines_list. It is read only while selected_type is "line".
        /// </summary>
        int selected_line_path = 99;
        /// <summary>
        /// Index of the selected label in text_path_list and text_list. It is read only while
        /// selected_type is "text".
        /// </summary>
        int selected_text_path = 99;
        /// <summary>
        /// While true, OnMouseMove drags the selected item. Double-click, Delete and finishing a
        /// wire with Return clear it.
        /// </summary>
        bool selected = false;
        public static Cursor svg_cursor;
        Point prevScrollPoint;
        /// <summary>
        /// Holds "shape", "line", "text" or "" and chooses which of the three selected indices
        /// Delete, drag and double-click act on.
        /// </summary>
        String selected_type = "";
        ISvgRenderer render = null;
        String zoom_codition = "nothing";
        Matrix m = new Matrix();
        /// <summary>
        /// pointX and pointY are shared by two uses. In move mode they hold the -10 hit-test
        /// offset, and during hand scrolling they hold the new scroll position. Double-click adds
        /// whichever value they have at that moment.
        /// </summary>
        int pointX ;
        int pointY ;
        int offsetX ;
        int offsetY ;
        int scaleX ;
        int scaleY ;
        Point zoom_point;
        public static Graphics g;

        /// <summary>
        /// First and second joiner clicks, in canvas coordinates. join routes a wire from the first
        /// to the second.
        /// </summary>
        Point first_point;
        Point secound_point;

        Cursor temp_cursor;
       
        /// <summary>
        /// Bounds of the current selection, drawn by OnPaint as a red dotted rectangle. Between the
        /// two joiner clicks it instead holds a 10 by 10 marker at the clicked point.
        /// </summary>
        public static RectangleF rf_temp;

        /// <summary>
        /// Near-zero-size probe rectangle at the mouse-down point, used with RectangleF.Contains
        /// for hit testing.
        /// </summary>
        public static RectangleF r;
        RectangleF rf_temp_hover;
        RectangleF big_selection;
        int number_for_join = 1;

        /// <summary>
        /// Position of a shape or label when its drag began, and where it ended. Both are passed to
        /// undo on double-click.
        /// </summary>
        Point old_position;
        Point new_position;
        /// <summary>
        /// Action and cursor saved at the first key-down of Space or Control. Key-up restores them.
        /// </summary>
        String prev_action = "";

        /// <summary>
        /// Points of the selected wire before and after a drag, passed to undo.move_line.
        /// </summary>
        List<Point> old_line_points; 
        List<Point> new_line_points;

        bool was_cntrl = false;
        /// <summary>
        /// Set false after the first key-down so that auto-repeat does not overwrite prev_action
        /// with "hand" or "zoom". Key-up sets it true again.
        /// </summary>
        bool hand_first = true;
        /// <summary>
        /// Joiner state: true while waiting for a wire's first point, false while waiting for its
        /// second.
        /// </summary>
        bool first = true;
        /// <summary>
        /// Makes a drag record old_position only on its first hit. Double-click resets it so the
        /// next drag starts fresh.
        /// </summary>
        bool first_time_click = true;

        SvgPath pp;
        /// <summary>
        /// Count of wires in lines_list. The wire being drawn or just routed is at index
        /// line_counter - 1.
        /// </summary>
        public static int line_counter = 0;
      
        public static GraphicsPath path_line = new GraphicsPath();

        /// <summary>
        /// "wait" while textBox1 is open for a new label. It routes Return to the label commit
        /// instead of the wire finish.
        /// </summary>
        String text_ensuring = "";
       
        /// <summary>
        /// Grows by 10 for each routed wire. Shape bounds are inflated by 10 + a_star_lines when
        /// matching endpoints and building barriers. After two joins the margin is 30 on every
        /// side.
        /// </summary>
        int a_star_lines = 0;
        public static Point position_of_auto_scroll;
        /// <summary>
        /// Number of points added to the wire being drawn by hand. It is reset to 0 when the wire
        /// is finished or a double-click ends it.
        /// </summary>
        int point_counter = 0;
        List<Point> point_line = new List<Point>();
        public static Point text_point;
        /// <summary>
        /// True until the first click of a new hand-drawn wire, which creates the lines object.
        /// </summary>
        bool first_point_in_line = true;
        /// <summary>
        /// Indices in shapes_list of the shapes at a hand-drawn wire's first and last points.
        /// Return uses them to link the wire as output and input.
        /// </summary>
        int single_line_first_shape = 0;
        int single_line_last_shape = 0;
        Point first_continous_selection_point;
        Point firstPoint;
        Point endPoint;
    
      
        public svg_data()
        {
            // textBox1 shares svg_data_KeyDown, so a Return typed into the label box reaches the
            // label commit. The sender check there keeps Space and Delete from acting on the
            // canvas while typing.
            InitializeComponent();
            pp = new SvgPath();
            textBox1.KeyDown += new KeyEventHandler(svg_data_KeyDown);
            textBox1.KeyUp += new KeyEventHandler(textBox1_KeyUp);
            this.Size = new Size(1000, 700);
            this.AutoScroll = false;
            // The scrollable canvas is 2000 by 1000, the same size as the routing grid that join
            // builds.
            this.AutoScrollMinSize = new Size(2000, 1000);
            this.ResizeRedraw = true;
            this.DoubleBuffered = true;
            this.KeyDown += new KeyEventHandler(svg_data_KeyDown);
            this.KeyUp += new KeyEventHandler(svg_data_KeyUp);
            this.MouseWheel += new MouseEventHandler(svg_data_MouseWheel);
            this.MouseEnter += new EventHandler(svg_data_MouseEnter);
            // Other code reads this static copy of the scroll offset. The hand tool updates it in
            // OnMouseMove.
            position_of_auto_scroll = this.AutoScrollPosition;
            b.Click += new EventHandler(nonSelectableButton1_Click);
        }

        /// <summary>
        /// Builds a region of 1-by-1 rectangles covering every pixel whose color differs from the
        /// top-left pixel, so that pixel's color counts as background. In a 10 by 10 image with 3
        /// such pixels, the path holds 3 rectangles. It makes Width times Height GetPixel calls on
        /// a copy of the image and disposes the copy before returning.
        /// </summary>
        public static GraphicsPath Transparent(Image im)
        {

            int x, y;
            Bitmap bmp = new Bitmap(im);
            GraphicsPath gp = new GraphicsPath();
            Color g = bmp.GetPixel(0, 0);
            for (x = 0; x <= bmp.Width - 1; x++)
            {
                for (y = 0; y <= bmp.Height - 1; y++)
                {
                    if (!bmp.GetPixel(x,y).Equals(g))
                    {
                        gp.AddRectangle(new Rectangle(x, y, 1, 1));
                    }
                }
            }
            bmp.Dispose();
            return gp;

        }

        private void svg_data_Load(object sender, EventArgs e)
        {
            this.BackColor = Color.White;
        }

        /// <summary>
        /// Static, so the static draw methods can use it too. The outline and the shape are
        /// appended together, which keeps alu_path and shapes_list aligned, and undo gets the
        /// shape's index as Count - 1. This does not post an undo_history entry; callers that want
        /// one post it themselves.
        /// </summary>
        private static void addShape(mips_compiler.shaper.shapes sh , int translateX, int translateY)
        {
            alu_path.Add(sh.draw_svg());
            sh.translateX = translateX;
            sh.translateY = translateY;
            shapes_list.Add(sh);
            undo.add_shape(sh, shapes_list.Count - 1);
            b.PerformClick();

        }
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {

            
            // The paint Graphics is published in g, and the help markers below draw through it.
            g = e.Graphics;
            MouseButtons mb = MouseButtons.Left;
          
            // AutoScrollPosition is zero or negative once scrolled, so this shift maps stored
            // canvas coordinates onto the visible area. Everything drawn after it, including the
            // help markers, scrolls with the content.
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            Point p = new Point((int)rf_temp.Location.X, (int)rf_temp.Location.Y);
            Size s = new Size((int)rf_temp.Size.Width, (int)rf_temp.Size.Height);
            Rectangle r = new Rectangle(p, s);
            Pen pen_rect = new Pen(Brushes.Red,2.0f);
            pen_rect.DashStyle = DashStyle.Dot;
            // An empty rf_temp gives a zero-size rectangle, so nothing visible is drawn when there
            // is no selection.
            e.Graphics.DrawRectangle(pen_rect, r);
            pen_rect.Dispose();
            ISvgRenderer rend = null;
            int counter = 0;
     
            // Drawing order sets the layering: wires first, then filled shapes over them, then
            // text on top.
            foreach (lines line in lines_list)
            {
                
                e.Graphics.DrawPath(line.pen, line.path_line);
                e.Graphics.FillPath(Brushes.Black, line.arrow_path_line);
            }

            Pen pen = new Pen(Brushes.Black, 2);
            // counter pairs each outline with the shape at the same index so the fill uses that
            // shape's color.
            foreach (SvgPath p2 in alu_path)
            {
                
                using (Brush br = new SolidBrush(shapes_list.ElementAt(counter).color))
                {
                    e.Graphics.DrawPath(pen, p2.Path(rend));
                    e.Graphics.FillPath(br, p2.Path(rend) );
                }
                counter++;
            }
            pen.Dispose();

            foreach (System.Drawing.Drawing2D.GraphicsPath path in text_path_list)
            {
                e.Graphics.FillPath(Brushes.Black, path);
            }
                navigator.b.PerformClick();
                // The hidden PictureBoxes only supply an image and a position. The marker for the
                // current help step is painted onto the canvas, and super_draw's button is clicked
                // each time.
                if (helping_scenario.help && helping_scenario.step.Equals("2"))
                {
                    g.DrawImage(help_2.Image, help_2.Location);
                    super_draw.b.PerformClick();
                }
             
                if (helping_scenario.help && helping_scenario.step.Equals("4"))
                {
                    g.DrawImage(help_4.Image, help_4.Location);
                    super_draw.b.PerformClick();
                }
                if (helping_scenario.help && helping_scenario.step.Equals("6"))
                {
                    g.DrawImage(help_6.Image, help_6.Location);
                    super_draw.b.PerformClick();
                }
                if (helping_scenario.help && helping_scenario.step.Equals("7"))
                {
                    g.DrawImage(help_7.Image, help_7.Location);
                    super_draw.b.PerformClick();
                }
                if (helping_scenario.help && helping_scenario.step.Equals("10"))
                {
                    g.DrawImage(help_10.Image, help_10.Location);
                    super_draw.b.PerformClick();
                }
                if (helping_scenario.help && helping_scenario.step.Equals("13"))
                {
                    g.DrawImage(help_13.Image, help_13.Location);
                    super_draw.b.PerformClick();
                }

                // Any exception in the body above lands in the empty catch, which ends this paint
                // without drawing the remaining layers.
                this.DoubleBuffered = true;
                base.OnPaint(e);
            }
            catch
            {

            }
           
        }

      
        private void svg_data_KeyDown(object sender, KeyEventArgs e)
        {
            
                // Any key pressed at help step 7 advances the help to step 9.
                if (helping_scenario.help && helping_scenario.step.Equals("7"))
                {

                    helping_scenario.step = "9";
                    super_draw.b.PerformClick();


            }
            // Space: holding it switches to the hand tool. Only on the first repeat of
            // the key are the previous action and cursor saved, so key-up can restore them. Space
            // and Delete typed into the label's text box stay there.
            if (e.KeyValue == (int)Keys.Space && sender != textBox1)
            {
                if (hand_first)
                {
                    prev_action = action;
                    temp_cursor = this.Cursor;
                   
                    if (helping_scenario.help && helping_scenario.step.Equals("13"))
                    {
                        helping_scenario.step = "14";
                        super_draw.b.PerformClick();
                    }
                }
                action = "hand";
                this.Cursor = Cursors.Hand;
                hand_first = false;
                
            }

            // The Control key both sets the zoom action and, below, marks Control as held
            // for the Ctrl+Z check; KeyCode leaves out the modifier bits Mono adds to KeyValue.
            // Like space, its first press saves the action and cursor for key-up.
            if (e.KeyCode == Keys.ControlKey)
            {
                if (hand_first)
                {
                    prev_action = action;
                    temp_cursor = this.Cursor;
                    hand_first = false;
                }
                action = "zoom";
            }

            // Delete removes only the entry of the current selection type; the index must still be
            // valid, and the red selection box is cleared first so it is not drawn over the
            // removed item. The selection ends with the item.
            if (e.KeyCode == Keys.Delete && sender != textBox1)
            {
                // Clearing rf_temp removes the red selection box from the next paint.
                selected = false;
                rf_temp = new Rectangle();

                if (selected_type.Equals("shape"))
                {
                    // Both parallel lists lose the same index, keeping outlines and colors
                    // aligned.
                    shapes_list.RemoveAt(selected_path);
                    alu_path.RemoveAt(selected_path);
                    
                    
                }
                if (selected_type.Equals("line"))
                {
                    lines_list.RemoveAt(selected_line_path);
                    first_point_in_line = true;
                    // Resyncing line_counter keeps line_counter - 1 pointing at the last wire for
                    // the next wire drawn by hand.
                    line_counter = lines_list.Count;
                    if (!a_star_lines.Equals(1))
                    {
                        a_star_lines = a_star_lines - 1;
                    }
                }

                if (selected_type.Equals("text"))
                {
                    text_path_list.RemoveAt(selected_text_path);
                    text_list.RemoveAt(selected_text_path);
                }
                selected_type = "";

                b.PerformClick();
            }

            if (e.KeyCode == Keys.ControlKey)
            {
                // Set by the Control key-down and cleared by its key-up. A Z key-down that arrives
                // while it is set counts as Ctrl+Z.
                was_cntrl = true;
            }

            // Z with Control held undoes one step.
            if (e.KeyCode == Keys.Z && was_cntrl)
            {
                undo.undo_action();
            }

            // Return finishes a hand-drawn wire unless a text label is waiting for input. It
            // expects line_counter to point one past the wire being drawn, and acts only once that
            // wire has the two points its end circle needs.
            if (e.KeyCode == Keys.Return && !text_ensuring.Equals("wait") && point_counter > 1)
            {
                selected = false;
                first_point_in_line = true;
                point_counter = 0;
                // Uses line_counter - 1, which line_action left pointing at the wire being drawn.
                lines_list.ElementAt(line_counter - 1).draw_arrow();
               
                action = "line";
                tool = "draw line";
                // The index Count - 1 assumes the finished wire is the last entry in lines_list.
                undo.add_line(lines_list.ElementAt(line_counter - 1), lines_list.Count - 1);

            
                    b.PerformClick();
                    undo_history.passed_string = "add line";
                    undo_history.passed_color = Color.Black;
                    undo_history.update_list.PerformClick();
                
                int counter = 0;

                // Any shape whose inflated bounds contain the wire's last point takes the wire as
                // an input, and the shape found at the first click takes it as an output. With
                // a_star_lines at 0, the bounds are grown by 10 on each side.
                foreach (SvgPath p2 in alu_path)
                {
                    RectangleF alu_rectangle_plus = p2.Path(render).GetBounds();
                    alu_rectangle_plus.Inflate((10 + a_star_lines), (10 +a_star_lines));
                    RectangleF alu_rectangle = p2.Path(render).GetBounds();
                    alu_rectangle.Inflate((10 + a_star_lines), (10 + a_star_lines));
                    int last_element = lines_list.ElementAt(line_counter-1).point_line.Count - 1;
                    Point last_point = lines_list.ElementAt(line_counter - 1).point_line.ElementAt(last_element);

                    if (alu_rectangle.Contains(last_point))
                    {
                        single_line_last_shape = counter;
                        
                        try
                        {
                            lines l = lines_list.ElementAt(line_counter - 1);
                            l.id_layer_name = super_draw.line_name;
                            l.line_size = super_draw.line_size;
                            shapes_list.ElementAt(single_line_last_shape).input.Add(lines_list.ElementAt(line_counter - 1));
                            shapes_list.ElementAt(single_line_first_shape).output.Add(lines_list.ElementAt(line_counter - 1));
                        }
                        catch (Exception ee)
                        {
                            MessageBox.Show(ee.ToString());
                        }
                    }

                    counter++;
                }

            }

            // Commits the open label. The two Return branches cannot both run, because the first
            // one requires text_ensuring not to be "wait".
            if (text_ensuring == "wait" && e.KeyCode == Keys.Return)
            {
                if (helping_scenario.help && helping_scenario.step.Equals("10"))
                {
                    helping_scenario.step = "11_2";
                    super_draw.b.PerformClick();


                }
                // text_point is in client coordinates. Subtracting the scroll offset gives canvas
                // coordinates: scrolled 300 to the right, AutoScrollPosition.X is -300, so a click
                // at X 50 becomes 350.
                Point p = new Point(text_point.X - this.AutoScrollPosition.X, text_point.Y - this.AutoScrollPosition.Y);
                label text_label = new label(p, textBox1.Text);
                textBox1.Text = "";
                text_list.Add(text_label);
                text_ensuring = "";
                textBox1.Visible = false;

                
                StringFormat stringFormat = new StringFormat();
                float reg = 8;

                GraphicsPath path = new GraphicsPath();
                // The label is stored as a glyph outline at em size 20. The outline, not the text,
                // is what OnPaint fills and what hit testing checks.
                path.AddString(text_label.text_, text_label.family, (int)text_label.style, 20f, p, stringFormat);
                text_path_list.Add(path);


                b.PerformClick();

                // The index matches the label just appended to both text lists.
                undo.add_text(text_label, text_path_list.Count - 1);
                undo_history.passed_string = "add text";
                undo_history.passed_color = Color.Black;
                undo_history.update_list.PerformClick();

            }

        }

        private void svg_data_KeyUp(object sender, KeyEventArgs e)
        {

            // Releasing space or Control restores the cursor and action saved when it was first
            // pressed, and re-arms that save for the next press.
            if (e.KeyValue == (int)Keys.Space || e.KeyCode == Keys.ControlKey)
            {
                this.Cursor = temp_cursor;
                action = prev_action;
                hand_first = true;
            }
            if (e.KeyCode == Keys.ControlKey)
            {
                was_cntrl = false;
            }
        }


        /// <summary>
        /// Releasing any key in the label box turns the tool off, so each text placement needs the
        /// tool to be picked again.
        /// </summary>
        private void textBox1_KeyUp(object sender, KeyEventArgs e)
        {
            this.Cursor = Cursors.Default;
            action = "nothing";
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
           
           
            // Each click while drawing a wire adds one point to it. Return finishes the wire.
            if (action.Equals("line") )
            {
                tool = "draw line";
                line_action(e);
             
                this.Cursor = new Cursor(mips_compiler.Properties.Resources.__create_line.Handle);

            }

            // A click at help step 2, 4 or 6 moves the help on to the next step.
            if (helping_scenario.help && helping_scenario.step.Equals("2"))
            {
                helping_scenario.step = "3";
                super_draw.b.PerformClick();
            
                
            }
         
            else if (helping_scenario.help && helping_scenario.step.Equals("4"))
            {
                helping_scenario.step = "5";
                super_draw.b.PerformClick();
                
            }
            else if (helping_scenario.help && helping_scenario.step.Equals("6"))
            {
                helping_scenario.step = "7";
                super_draw.b.PerformClick();
                
            }

          

            // Reduces to action not being "hand" while the move tool is active. The click that
            // first sets tool to "move_tool" (below) comes after this test, so that click selects
            // nothing.
            if ((!action.Equals("hand") || (action.Equals("")) )  && tool.Equals("move_tool"))
            {
                int counter = 0;
                oldX = e.X;
                oldY = e.Y;
                SizeF rs = new SizeF(0.00001F, 0.00001F);
                pointX = -10 ;
                pointY = -10 ;
                // The probe sits 10 pixels up and left of the pointer, in canvas coordinates.
                // Unscrolled, a click at (110, 60) tests the point (100, 50).
                Point ps = new Point(e.Location.X + pointX - this.AutoScrollPosition.X, e.Location.Y + pointY  - this.AutoScrollPosition.Y);
               
                r = new RectangleF(ps, rs);
                
                // Four cases by whether shapes and texts exist. A wire is picked only when the
                // point is in its bounds but not inside a shape or text box.
                if (alu_path.Count > 0 && text_path_list.Count > 0 )

                {
                    foreach (lines l in lines_list)
                    {
                        foreach (SvgPath p2 in alu_path)
                        {
                            if ((l.path_line.GetBounds().Contains(r) || l.arrow_path_line.GetBounds().Contains(r)) &&
                                !p2.Path(render).GetBounds().Contains(r))
                                
                               
                            {

                                foreach (GraphicsPath s in text_path_list)
                                {
                                    if ((l.path_line.GetBounds().Contains(r) || l.arrow_path_line.GetBounds().Contains(r)) &&
                                        !s.GetBounds().Contains(r))

                                    {
                                        rf_temp = l.path_line.GetBounds();
                                        old_line_points = l.pointarray;
                                        selected_line_path = counter;
                                        
                                        selected = true;
                                        selected_type = "line";
                                    }
                                }
                            }

                        }
                        counter++;
                    }
                    counter = 0;
                }

                else if (alu_path.Count > 0 && text_path_list.Count == 0)
                {
                    foreach (lines l in lines_list)
                    {
                        foreach (SvgPath p2 in alu_path)
                        {
                            if ((l.path_line.GetBounds().Contains(r) || l.arrow_path_line.GetBounds().Contains(r)) &&
                                !p2.Path(render).GetBounds().Contains(r))
                            {

                                rf_temp = l.path_line.GetBounds();
                                old_line_points = l.pointarray;
                                selected_line_path = counter;
                                
                                selected = true;
                                selected_type = "line";

                            }

                        }
                        counter++;
                    }
                    counter = 0;
                }

                else if (alu_path.Count == 0 && text_path_list.Count > 0)
                {
                    foreach (lines l in lines_list)
                    {
                      foreach (GraphicsPath s in text_path_list)
                            {
                                if ((l.path_line.GetBounds().Contains(r) || l.arrow_path_line.GetBounds().Contains(r)) &&
                                    !s.GetBounds().Contains(r))

                                {

                            rf_temp = l.path_line.GetBounds();
                            old_line_points = l.pointarray;
                            selected_line_path = counter;
                            
                            selected = true;
                            selected_type = "line";
                        }
                 }
                        counter++;
                    }
                    counter = 0;
                }

                else if (alu_path.Count == 0 && text_path_list.Count == 0)
                {
                    foreach (lines l in lines_list)
                    {
                        if (l.path_line.GetBounds().Contains(r) || l.arrow_path_line.GetBounds().Contains(r))
                        {
                            rf_temp = l.path_line.GetBounds();
                            old_line_points = l.pointarray;
                            selected_line_path = counter;

                            selected = true;
                            selected_type = "line";
                        }
                        counter++;
                    }
                    counter = 0;
                }

                // Shapes are tested after wires and labels after shapes. A later match overwrites
                // selected_type and rf_temp, so a label beats a shape and a shape beats a wire,
                // and within one list the last match wins.
                foreach (SvgPath p2 in alu_path)
                {
                    if (p2.Path(render).GetBounds().Contains(r))
                    {
                        rf_temp = p2.Path(render).GetBounds();
                        if (first_time_click)
                        {
                            // The shape's translation at the start of the drag becomes undo's old
                            // position.
                            old_position = new Point((int)shapes_list[counter].translateX, (int)shapes_list[counter].translateY);
                            first_time_click = false;
                        }
                        selected_path = counter;
                        selected = true;
                        selected_type = "shape";

                    }
                    counter++;
                }
                counter = 0;
                foreach ( System.Drawing.Drawing2D.GraphicsPath p2 in text_path_list)
                {
                    if (p2.GetBounds().Contains(r))
                    {
                        rf_temp = p2.GetBounds();
                        selected_text_path = counter;
                        selected = true;
                        if (first_time_click)
                        {
                            // The label's anchor is reset to the probe point, and double-click
                            // later sets it from the same offset point.
                            text_list[counter].point_ = ps;
                            old_position = ps;
                            first_time_click = false;
                        }
                        selected_type = "text";
                    }
                    counter++;
                }
                counter = 0;


            }

            if (e.Button == MouseButtons.Left && action.Equals("hand"))
            {
                // Start point for the hand-scroll deltas computed in OnMouseMove.
                prevScrollPoint = e.Location;
            }

            if (action.Equals("draw alu"))
            {
                super_draw.increment_alu();
                tool = "draw alu";
                firstPoint = e.Location;
                this.Cursor = new Cursor(mips_compiler.Properties.Resources.__create_alu.Handle);
                // drawAlu receives the client-space point and converts it to canvas coordinates
                // itself.
                drawAlu(e.Location);
            }

            if (action.Equals("joiner"))
            {
                tool = "joiner";
                // The second click routes the wire and re-arms the first-click state whether or
                // not routing succeeded. join throws when no path is found, and that failure shows
                // up only as a message.
                if (!first)
                {
                    secound_point = new Point(e.X - this.AutoScrollPosition.X, e.Y - this.AutoScrollPosition.Y);
                    rf_temp.Location = secound_point;
                    rf_temp.Width = 10f;
                    rf_temp.Height = 10f;
                    try
                    {
                     
                        join(first_point, secound_point,number_for_join);
                    }
                    catch
                    {
                        MessageBox.Show("joining can't be accomplished");
                    }
                    first = true;

                }
                else if (first)
                {
                    super_draw.increment_line();
                    // The first joiner click is stored in canvas coordinates, and rf_temp places a
                    // 10 by 10 marker there until the second click.
                    first_point = new Point(e.X - this.AutoScrollPosition.X, e.Y - this.AutoScrollPosition.Y);
                    rf_temp.Location = first_point;
                    rf_temp.Width = 10f;
                    rf_temp.Height = 10f;


                    first = false;
                    number_for_join++;
                }

              
                this.Cursor = new Cursor(mips_compiler.Properties.Resources.joiner_cursor_38.Handle);
            }

            if (action.Equals("draw mux"))
            {
                super_draw.increment_mux();
                tool = "draw mux";
                firstPoint = e.Location;
                this.Cursor = new Cursor(mips_compiler.Properties.Resources.__create_mux.Handle);
                drawMux(e.Location);
            }

            if (action.Equals("draw mem"))
            {
                super_draw.increment_mem();
                tool = "draw mem";
                firstPoint = e.Location;
                this.Cursor = new Cursor(mips_compiler.Properties.Resources.__create_mem.Handle);
                drawMem(e.Location);
            }
           
          
            if (action.Equals("draw text"))
            {
                tool = "draw text";
                firstPoint = e.Location;
                // Only opens the text box. The label itself is created when Return is pressed.
                drawText(e.Location);

                this.Cursor = new Cursor(mips_compiler.Properties.Resources.__create_text.Handle);

            }

            if (action.Equals("move"))
            {
                // Switching to the move tool needs one click. Selection starts with the following
                // click.
                tool = "move_tool";
                this.Cursor = new Cursor(mips_compiler.Properties.Resources.moove_icon_07.Handle);
            }

        }

     

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && action.Equals("hand"))
            {
                this.AutoScrollPosition = new Point(pointX, pointY);

            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            Point ps = new Point(e.Location.X + pointX - this.AutoScrollPosition.X, e.Location.Y + pointY - this.AutoScrollPosition.Y);
          
            if ( selected_type == "shape")
            {
                // OnMouseMove kept translateX and translateY in step with the dragged outline, so
                // they give the final position recorded in undo.
                new_position = new Point((int)shapes_list[selected_path].translateX,(int)shapes_list[selected_path].translateY);
                undo.move_shape_text(old_position, new_position, selected_path, selected_type);

                undo_history.passed_string = "move shape";
                undo_history.passed_color = Color.Black;
                undo_history.update_list.PerformClick();

            }
            else if (selected_type == "text")
            {
                // The label's anchor becomes the offset double-click point, matching the offset
                // used when the drag began.
                text_list[selected_text_path].point_ = ps;
                b.PerformClick();
                new_position = ps;
                undo.move_shape_text(old_position, new_position, selected_text_path, selected_type);

                undo_history.passed_string = "move text";
                undo_history.passed_color = Color.Black;
                undo_history.update_list.PerformClick();
            }

            else if (selected_type=="line")
            {
                // A drag moves only the drawn path, so the wire's points are taken from it.
                new_line_points = lines_list[selected_line_path].path_line.PathPoints.Select(Point.Round).ToList();
                lines_list[selected_line_path].point_line = lines_list[selected_line_path].pointarray = new_line_points;
                undo.move_line(old_line_points, new_line_points, selected_line_path);

                undo_history.passed_string = "move line";
                undo_history.passed_color = Color.Black;
                undo_history.update_list.PerformClick();
            }

            // Ends any drag or wire in progress, so the next click starts a new wire.
            selected = false;
            first_point_in_line = true;
            point_counter = 0;

            if (action.Equals("draw alu drag"))
            {
            }
            // Re-arms old_position capture for the next drag.
            first_time_click = true;
        }

        private void svg_data_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta == 120 && action == "zoom")
            {
            }
            else if (e.Delta == -120 && action == "zoom")
            {
            }
            base.OnMouseUp(e);
        }

        private void svg_data_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = svg_cursor;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (selected)
            {
                // Dragging moves the selected item by the pointer's change since the last event,
                // starting from the mouse-down point in oldX and oldY. A move from (100, 100) to
                // (105, 98) translates by (5, -2).
                SizeF sf = new SizeF(0.00001F, 0.00001F);
                RectangleF ret = new RectangleF(e.Location, sf);
                Point ps = e.Location;

                Matrix matTranslate = new Matrix();

                matTranslate.Translate(e.X - oldX, e.Y - oldY);
                b.PerformClick();
                if (selected_type.Equals("shape"))
                {
                    
                    // The outline is transformed in place, and the shape's translation is then
                    // read back from the moved bounds.
                    alu_path[selected_path].Path(render).Transform(matTranslate);
                    rf_temp = alu_path[selected_path].Path(render).GetBounds();
                    shapes_list[selected_path].translateX = alu_path[selected_path].Path(render).GetBounds().Location.X;
                    shapes_list[selected_path].translateY = alu_path[selected_path].Path(render).GetBounds().Location.Y;
                }
                if (selected_type.Equals("line"))
                {
                    // Only the drawn wire and its arrow move here. The point lists are rebuilt
                    // from the path on double-click.
                    lines_list[selected_line_path].path_line.Transform(matTranslate);
                    lines_list[selected_line_path].arrow_path_line.Transform(matTranslate);
                    
                }
                if (selected_type.Equals("text"))
                {
                    // Only the glyph outline moves during the drag. text_list's anchor is updated
                    // on double-click.
                    text_path_list[selected_text_path].Transform(matTranslate);

                }

                this.DoubleBuffered = true;
                // Saving the current pointer makes the next event's translation a delta rather
                // than a running total.
                oldX = e.X;
                oldY = e.Y;

                b.PerformClick();
            }

            MouseButtons mb = MouseButtons.Left;
            // Compares with the static Control.MouseButtons, so scrolling happens only while the
            // left button alone is held.
            if (action == "hand" && mb == Control.MouseButtons)
            {
                offsetX = e.X - prevScrollPoint.X;
                offsetY = e.Y - prevScrollPoint.Y;
                pointX = -this.AutoScrollPosition.X;
                pointY = -this.AutoScrollPosition.Y;
                // The scroll position moves against the drag so the content follows the pointer.
                // At AutoScrollPosition (-300, 0), a 20-pixel drag to the right sets (280, 0),
                // which reads back as (-280, 0).
                pointX += -offsetX;
                pointY += -offsetY;
                this.AutoScrollPosition = new Point(pointX, pointY);
                // Moving the reference point makes each event scroll only by its own delta.
                prevScrollPoint = e.Location;
                position_of_auto_scroll = new Point(pointX, pointY);
                b.PerformClick();

            }

            if (action.Equals("draw alu drag"))
            {
                endPoint = e.Location;
            }
        }
      
        public void drawAlu(Point e)
        {
            mips_compiler.shaper.alu temp_alu = new mips_compiler.shaper.alu();
            mips_compiler.shaper.shapes temp_shape = temp_alu;
            // Each new shape takes its layer name and color from super_draw's current settings.
            // drawMux and drawMem follow the same pattern.
            temp_shape.id_layer_name = super_draw.shape_name;
            temp_shape.color = super_draw.super_color;
            temp_alu.translateX = e.X - this.AutoScrollPosition.X;
            temp_alu.translateY = e.Y - this.AutoScrollPosition.Y;
            // The shape's position is the click point in canvas coordinates.
            addShape(temp_shape, (e.X - this.AutoScrollPosition.X), (e.Y - this.AutoScrollPosition.Y));
            undo_history.passed_string = "add alu";
            // The undo_history entry carries the shape's color.
            undo_history.passed_color = super_draw.super_color;
            undo_history.update_list.PerformClick();

        }

        public void drawMux(Point e)
        {
            mips_compiler.shaper.mux temp_mux = new mips_compiler.shaper.mux();
            temp_mux.translateX = e.X - this.AutoScrollPosition.X;
            temp_mux.translateY = e.Y - this.AutoScrollPosition.Y;
            mips_compiler.shaper.shapes temp_shape = temp_mux;
            temp_shape.color = super_draw.super_color;
            temp_shape.id_layer_name = super_draw.shape_name;
            addShape(temp_shape,e.X - this.AutoScrollPosition.X, e.Y - this.AutoScrollPosition.Y);

            undo_history.passed_string = "add mux";
            undo_history.passed_color = super_draw.super_color;
            undo_history.update_list.PerformClick();
        }

        public void drawMem(Point e)
        {
            mips_compiler.shaper.mem temp_mem = new mips_compiler.shaper.mem();
            temp_mem.translateX = e.X - this.AutoScrollPosition.X;
            temp_mem.translateY = e.Y - this.AutoScrollPosition.Y;
            mips_compiler.shaper.shapes temp_shape = temp_mem;
            temp_shape.color = super_draw.super_color;
            temp_shape.id_layer_name = super_draw.shape_name;
            addShape(temp_shape, e.X - this.AutoScrollPosition.X, e.Y - this.AutoScrollPosition.Y);

            undo_history.passed_string = "add mem";
            undo_history.passed_color = super_draw.super_color;
            undo_history.update_list.PerformClick();
        }
       
        public void drawText(Point e)
        {
            textBox1.Visible = true;
            textBox1.Focus();
            // text_point is kept in client coordinates. It is converted to canvas coordinates when
            // Return commits the label.
            text_point = e;
            textBox1.Location = e;
            text_ensuring = "wait" ;
       
           
        }

        private void join(Point startLocation, Point endLocation, int number_for_join)
        {

            List<Point> additional_points_for_barriers = new List<Point>();
            int shapes = 0;
            int start_rectangle = 0;
            int end_rectangle = 0;
            // For each shape, bounds inflated by 10 + a_star_lines are checked against the end
            // first and the start second. A shape that contains neither becomes a barrier at every
            // integer point of its inflated bounds. Bounds of 100 by 50 at (200, 100) with
            // a_star_lines at 0 block x 190 to 310 and y 90 to 160, which is 121 times 71 points.
            foreach (SvgPath p2 in alu_path)
            {
                RectangleF alu_rectangle_plus = p2.Path(render).GetBounds();
                alu_rectangle_plus.Inflate((10 + a_star_lines), (10 + a_star_lines));
                RectangleF alu_rectangle = p2.Path(render).GetBounds();
                alu_rectangle.Inflate((10 + a_star_lines), (10 + a_star_lines));
                
                // The end test comes first, so a shape containing both endpoints counts only as
                // the end shape.
                if (alu_rectangle.Contains(endLocation))
                {
                    end_rectangle = shapes;
                    
                }
                else if (alu_rectangle.Contains(startLocation))
                {
                    start_rectangle = shapes;
                }

                else
                {
                    PointF bar_start = alu_rectangle.Location;
                    PointF bar_second = new PointF(bar_start.X + alu_rectangle.Width, bar_start.Y);
                    PointF bar_third = new PointF(bar_start.X, bar_start.Y + alu_rectangle.Height);
                    PointF bar_fourth = new PointF(bar_second.X, bar_third.Y);
                    List<int> x = new List<int>();
                    List<int> y = new List<int>();
                    for (int i = (int)bar_start.X; i <= (int)bar_fourth.X; i++)
                    {
                        x.Add(i);
                    }
                    for (int j = (int)bar_start.Y; j <= (int)bar_fourth.Y; j++)
                    {
                        y.Add(j);
                    }

                    foreach (int i in x)
                    {
                        foreach (int j in y)
                        {
                            additional_points_for_barriers.Add(new Point(i, j));
                        }
                    }


                }
                shapes++;
            }

            // The routing grid is 2000 by 1000, matching AutoScrollMinSize; every cell starts
            // walkable and only the inflated bounds of shapes that contain neither endpoint become
            // barriers. The part of a bound reaching past the grid's edges is left out.
            SimpleAStarExample.Program.map = new bool[2000, 1000];

            for (int i = 0; i < 2000; i++)
            {
                for (int j = 0; j < 1000; j++)
                {
                    SimpleAStarExample.Program.map[i, j] = true;
                }
            }

            foreach (Point p in additional_points_for_barriers)
            {
                if (p.X >= 0 && p.Y >= 0 && p.X < 2000 && p.Y < 1000)
                    SimpleAStarExample.Program.map[p.X, p.Y] = false;
            }

            // Routing runs on the grid with both endpoints in canvas coordinates.
            SimpleAStarExample.Program.searchParameters = new SearchParameters(startLocation, endLocation , SimpleAStarExample.Program.map);
            PathFinder pathFinder = new PathFinder(SimpleAStarExample.Program.searchParameters);
            List<Point> path = pathFinder.FindPath();
            int tra = 0;
            try
            {
               
                for (int i = 10; i <= path.Count; i++)
                {
                    if (i % 2 == 0)
                    path.RemoveRange(i,(path.Count/50));
                }
            }
            catch
            {

            }
            Exception nullpath = new Exception();

            // An empty result means no route was found. The throw is reported by the joiner click
            // in OnMouseDown.
            if (path.Count == 0)
            {
                throw nullpath;

            }
            lines temp_line = new lines();
            // Both point fields refer to the same list, so a change made through one shows through
            // the other.
            temp_line.point_line = path;
            temp_line.pointarray = path;
            temp_line.path_line = new GraphicsPath();
            temp_line.path_line.AddLines(temp_line.pointarray.ToArray());
            lines_list.Add(temp_line);
            
            // line_counter still equals the new wire's index here, because it is incremented only
            // afterwards.
            lines_list.ElementAt(line_counter).draw_arrow();
           
                line_counter++;
                // Each routed wire widens the inflation that later joins and endpoint matches use:
                // 10 for the first join, then 20, then 30.
                a_star_lines = a_star_lines + 10;

            undo.add_line(temp_line, lines_list.Count - 1);
            undo_history.passed_string = "add line";
            undo_history.passed_color = Color.Black;
            undo_history.update_list.PerformClick();

            try
            {
                temp_line.id_layer_name = super_draw.line_name;
                temp_line.line_size = super_draw.line_size;
                // The routed wire becomes an input of the end shape and an output of the start
                // shape.
                shapes_list.ElementAt(end_rectangle).input.Add(temp_line);
                shapes_list.ElementAt(start_rectangle).output.Add(temp_line);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.ToString());
            }

            this.Invalidate();


        }


        private void intersection_with_lines(ref lines path)
        {
            List<Point> world_lines = new List<Point>();
            int counter = 0;

            foreach (lines ln in lines_list)
            {
                foreach (Point p in ln.point_line)
                {
                    world_lines.Add(p);
                }
            }            
           foreach (Point pp  in world_lines)
            {
                foreach (Point ppp in path.point_line)
                {
                    if (ppp.X == pp.X)
                    {
                        Matrix transform_matrix_rigth = new Matrix();
                        transform_matrix_rigth.Translate(10, 0);
                        path.path_line.Transform(transform_matrix_rigth);
                        if (ppp.Y == pp.Y)
                        {
                            Matrix transform_matrix_left = new Matrix();
                            transform_matrix_left.Translate(0, 10);
                            path.path_line.Transform(transform_matrix_left);
                            break;
                        }
                    }
                    counter++;
                }
            }
        }

        private void line_action(MouseEventArgs e)
        {
         
            // The first click of a wire creates it, counts it in line_counter and records the
            // shape under the click as the wire's source.
            if (first_point_in_line)
            {
                lines temp_line = new lines();
                temp_line.id_layer_name = super_draw.line_name;
                temp_line.line_size = super_draw.line_size;
                lines_list.Add(temp_line);
                first_point_in_line = false;
                line_counter++;
                int counter = 0;
                foreach (SvgPath p2 in alu_path)
                {
                    RectangleF alu_rectangle_plus = p2.Path(render).GetBounds();
                    alu_rectangle_plus.Inflate((10 + a_star_lines), (10 + a_star_lines));
                    RectangleF alu_rectangle = p2.Path(render).GetBounds();
                    alu_rectangle.Inflate((10 + a_star_lines), (10 + a_star_lines));
                    // The click point is moved into canvas coordinates, where shape bounds are.
                    if (alu_rectangle.Contains(e.X - this.AutoScrollPosition.X, e.Y - this.AutoScrollPosition.Y))
                    {
                        single_line_first_shape = counter;
                    }

                    counter++;
                }

            }
            // Points are appended to the wire at line_counter - 1, the one created by this wire's
            // first click.
            lines temp = lines_list.ElementAt(line_counter - 1);
            Point p = new Point(e.Location.X - this.AutoScrollPosition.X, e.Location.Y - this.AutoScrollPosition.Y);
            temp.point_line.Add(p);
            // point_counter equals the number of points already added, so this index is the point
            // just appended. On the third click point_counter is 2 and point_line holds 3 points.
            temp.pointarray.Add(temp.point_line.ElementAt(point_counter));
            temp.path_line = new GraphicsPath();
            // The drawn path is rebuilt from every point on each click.
            temp.path_line.AddLines(temp.pointarray.ToArray());
            point_counter++;
            this.Invalidate();
        }

     
        /// <summary>
        /// static methods
        /// </summary>
        /// <param name="e"></param>

        public static void drawAlu_static(Point e)
        {
            
            // The static variants take the point as canvas coordinates with no scroll adjustment,
            // set no layer name and post no undo_history entry. addShape still records the shape
            // in undo and requests a repaint.
            shaper.alu temp_alu = new shaper.alu();
            mips_compiler.shaper.shapes temp_shape = temp_alu;
            temp_shape.color = super_draw.super_color;
            temp_alu.translateX = e.X ;
            temp_alu.translateY = e.Y ;
            addShape(temp_shape, e.X, e.Y);
          
        }

        public static void drawMux_static(Point e)
        {
            mips_compiler.shaper.mux temp_mux = new mips_compiler.shaper.mux();
            temp_mux.translateX = e.X;
            temp_mux.translateY = e.Y;
            mips_compiler.shaper.shapes temp_shape = temp_mux;
            temp_shape.color = super_draw.super_color;
            addShape(temp_shape, e.X, e.Y);
            
        }

        public static void drawMem_static(Point e)
        {
            mips_compiler.shaper.mem temp_mem = new mips_compiler.shaper.mem();
            temp_mem.translateX = e.X;
            temp_mem.translateY = e.Y;
            mips_compiler.shaper.shapes temp_shape = temp_mem;
            temp_shape.color = super_draw.super_color;
            addShape(temp_shape, e.X, e.Y);
            
        }

        /// <summary>
        /// Adds the label and its em size 20 glyph outline at the given point. It does not request
        /// a repaint or record the label in undo.
        /// </summary>
        public static void drawText_static(Point e, String t)
        {

            Point p = e;
            label text_label = new label(p, t);
            text_list.Add(text_label);

            StringFormat stringFormat = new StringFormat();
            float reg = 8;

            GraphicsPath certGp = new GraphicsPath();
            certGp.AddString(
                text_label.text_,
                text_label.family,
                (int)text_label.style,
                20f,
               p,
                stringFormat);

            text_path_list.Add(certGp);
            
            
        }
        private static PointF computeCentroid(PointF[] points)
        {
            float cx = 0;
            float cy = 0;
            int point_count = points.Length;

            for (int i = 0; i < point_count - 1; i++)
            {
                cx += points.ElementAt(i).X;
               
                cy += points.ElementAt(++i).Y;


            }
            return new PointF
            {
                X = 2*cx / point_count,
                Y = 2*cy / point_count
            };
        }

    
        /// <summary>
        /// Target of the static button b, so any b.PerformClick() ends here and schedules a
        /// repaint.
        /// </summary>
        private void nonSelectableButton1_Click(object sender, EventArgs e)
        {
            this.Invalidate();
        }
    }


}
