/*
 * Drives the drawing window end to end through the App test helpers: each test calls App.Start,
 * picks palette tools by button name, and feeds clicks, drags and keys to the canvas. It then
 * checks the shared static lists in svg_data, the action log read back with App.Log, and the
 * history rows from App.History. Later asserts often depend on the order of earlier calls, because
 * selections, the current tool and the log all carry from one step to the next. Wires are either
 * clicked point by point with App.Wire or routed by the joiner tool, and undo is driven by Control
 * and Z key events.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using mips_compiler.shaper;
using Xunit;

namespace mips_compiler.Tests
{
    public class CanvasTests
    {
        [Fact]
        public void start_shows_the_four_windows_side_by_side_on_a_fresh_log()
        {
            App.Start();
            Form[] children = App.form.MdiChildren;
            // Child window types are compared by sorted name, so the order the windows are opened
            // in does not matter; only the set of four does.
            Assert.Equal(new[] { "navigator", "super_draw", "svg_data", "undo_history" }, children.Select(c => c.GetType().Name).OrderBy(n => n));
            // Every ordered pair is tested, so a window lying wholly inside another is caught as
            // well as a partial overlap.
            foreach (Form a in children)
            {
                foreach (Form b in children.Where(b => b != a))
                {
                    Assert.False(a.Bounds.IntersectsWith(b.Bounds), a.Name + a.Bounds + " covers " + b.Name + b.Bounds);
                }
            }
            // A fresh start begins with no logged actions and copies the saved help setting.
            Assert.Equal(0, App.actions_at_start);
            Assert.Equal(Properties.Settings.Default.help, App.help_at_start);
        }

        [Fact]
        public void alu_tool_places_a_named_alu_at_the_click_in_the_palette_colour()
        {
            App.Start();
            super_draw.super_color = Color.Orange;
            App.Tool("alu_button");
            App.Down(120, 80);
            App.Down(300, 80);

            Assert.Equal(2, svg_data.shapes_list.Count);
            shapes first = svg_data.shapes_list[0];
            Assert.IsType<alu>(first);
            Assert.Equal(Color.Orange, first.color);
            // The alu's outline starts with its top-left corner at the click point, here (120,
            // 80).
            Assert.Equal(new PointF(120, 80), svg_data.alu_path[0].Path(null).GetBounds().Location);
            // The number after the three-letter "alu" prefix is read back, not assumed, so the
            // test only checks that the second alu's number is one more than the first.
            int number = int.Parse(first.id_layer_name.Substring(3));
            Assert.Equal("alu" + number, first.id_layer_name);
            Assert.Equal("alu" + (number + 1), svg_data.shapes_list[1].id_layer_name);
            // Each placement adds its own history row and log entry, and the log records the shape
            // type as "alu".
            Assert.Equal(new[] { "add alu", "add alu" }, App.History());
            Assert.Equal("alu", App.Log().Root.Elements("action").First().Attribute("shape_type").Value);
        }

        [Fact]
        public void line_tool_draws_a_wire_joined_to_the_shapes_at_its_ends()
        {
            App.Start();
            // Return before a wire is started finishes nothing.
            App.Key(Keys.Return);
            App.Tool("alu_button");
            App.Down(100, 100);
            App.Tool("mux_button");
            App.Down(400, 100);
            // The first point lies on the alu and the last on the mux, so the wire is joined to
            // both ends.
            App.Wire(new Point(155, 140), new Point(300, 140), new Point(395, 140));

            lines wire = Assert.Single(svg_data.lines_list);
            Assert.Equal(new[] { new Point(155, 140), new Point(300, 140), new Point(395, 140) }, wire.point_line);
            // The arrow is a 20 by 20 box centred on the last point: (395 - 10, 140 - 10) gives
            // (385, 130).
            Assert.Equal(new RectangleF(385, 130, 20, 20), wire.arrow_path_line.GetBounds());
            Assert.Equal(super_draw.line_name, wire.id_layer_name);
            Assert.Same(wire, Assert.Single(svg_data.shapes_list[0].output));
            Assert.Same(wire, Assert.Single(svg_data.shapes_list[1].input));
            Assert.Equal("add line", App.History().Last());
            // A second Return adds nothing to the finished wire.
            App.Key(Keys.Return);
            // Three rows remain: the two shape placements and the one wire.
            Assert.Equal(3, App.History().Length);
            Assert.Equal(new RectangleF(385, 130, 20, 20), wire.arrow_path_line.GetBounds());

            // On a scrolled canvas the wire joins the shapes under its points too.
            App.canvas.AutoScrollPosition = new Point(50, 0);
            App.Wire(new Point(350, 140), new Point(105, 140));
            lines back = svg_data.lines_list[1];
            // Stored points include the scroll offset: 350 + 50 = 400.
            Assert.Equal(new Point(400, 140), back.point_line[0]);
            // The direction is reversed here, so the mux gets an output and the alu an input.
            Assert.Same(back, svg_data.shapes_list[1].output.Single());
            Assert.Same(back, svg_data.shapes_list[0].input.Single());
        }

        [Fact]
        public void joiner_routes_a_wire_around_the_shape_in_between()
        {
            App.Start();
            App.Tool("alu_button");
            App.Down(100, 100);
            App.Tool("mux_button");
            App.Down(250, 100);
            App.Tool("mem_button");
            App.Down(400, 100);
            // The alu, mux and mem stand in a row at y = 100, so a straight wire from the alu to
            // the mem would pass through the mux.
            App.Tool("joiner_button");
            App.Down(155, 140);
            App.Down(395, 140);

            lines wire = Assert.Single(svg_data.lines_list);
            // The mux's barrier is its bounds grown by 10.
            Assert.DoesNotContain(wire.point_line, p => p.X >= 240 && p.X <= 280 && p.Y >= 90 && p.Y <= 190);
            // At least one point leaves the band from 90 to 190, which shows the route went over
            // or under the mux.
            Assert.Contains(wire.point_line, p => p.Y < 90 || p.Y > 190);
            // The joiner counts its wire once, just as the line tool does.
            Assert.Equal(1, svg_data.line_counter);
            Assert.Equal(super_draw.line_name, wire.id_layer_name);
            Assert.Same(wire, Assert.Single(svg_data.shapes_list[0].output));
            Assert.Same(wire, Assert.Single(svg_data.shapes_list[2].input));
            Assert.Equal("add line", App.History().Last());

            // A shape whose grown bounds pass the canvas edge is still routed around.
            App.Tool("alu_button");
            App.Down(5, 5);
            App.Tool("joiner_button");
            // The new alu's grown bounds start at -5, past the canvas's top-left edge;
            // App.Accepting wraps the two clicks of the second route.
            App.Accepting(() => { App.Down(155, 140); App.Down(395, 140); });
            Assert.Equal(2, svg_data.lines_list.Count);
        }

        [Fact]
        public void text_tool_writes_the_typed_text_at_the_click()
        {
            App.Start();
            App.Tool("alu_button");
            App.Down(100, 100);
            App.Tool("move_button");
            // The click on empty canvas comes first, so the next click at (120, 130) selects the
            // alu; the double click then ends the move and logs "move shape".
            App.Down(600, 600);
            App.Down(120, 130);
            App.DoubleClick(120, 130);
            TextBox box = App.Get<TextBox>(App.canvas, "textBox1");
            App.Tool("text_button");
            // The text tool shows the text box at the click and gives it focus.
            App.Down(300, 200);
            Assert.True(box.Visible);
            Assert.True(box.Focused);
            // Space and Delete typed into the box leave the selected alu and the tool alone.
            foreach (Keys k in new[] { Keys.Space, Keys.Delete })
            {
                // The key handler is called with the text box as sender, the same path a key typed
                // into the box takes.
                App.Call(App.canvas, "svg_data_KeyDown", box, new KeyEventArgs(k));
            }
            Assert.Single(svg_data.shapes_list);
            // The tool stays "draw text", so neither key was taken as the hand tool or as a delete
            // of the selected alu.
            Assert.Equal("draw text", svg_data.action);
            App.Type("pc");

            label text = Assert.Single(svg_data.text_list);
            Assert.Equal("pc", text.text_);
            // The text is anchored at the click, (300, 200), and the box hides once typing ends.
            Assert.Equal(new PointF(300, 200), text.point_);
            Assert.Single(svg_data.text_path_list);
            Assert.False(box.Visible);
            Assert.Equal(new[] { "add alu", "move shape", "add text" }, App.History());
        }

        [Fact]
        public void move_tool_drags_a_shape_and_logs_both_places()
        {
            App.Start();
            App.Tool("alu_button");
            App.Down(100, 100);
            App.Tool("move_button");
            // The empty click clears any selection before the alu is picked at (120, 130).
            App.Down(600, 600);
            App.Down(120, 130);
            // The drag offset is (50, 50), so the alu's corner moves from (100, 100) to (150,
            // 150).
            App.Move(170, 180);
            App.DoubleClick(170, 180);

            shapes shape = svg_data.shapes_list[0];
            Assert.Equal(new PointF(150, 150), new PointF(shape.translateX, shape.translateY));
            Assert.Equal(new PointF(150, 150), svg_data.alu_path[0].Path(null).GetBounds().Location);
            XElement move = App.Log().Root.Elements("action").Last();
            // Logged positions are "x,y" followed by a space.
            Assert.Equal("100,100 ", move.Attribute("old_position").Value);
            Assert.Equal("150,150 ", move.Attribute("new_position").Value);
            Assert.Equal("move shape", App.History().Last());
        }

        [Fact]
        public void move_tool_drags_only_the_wire_clicked_and_ctrl_z_puts_it_back()
        {
            App.Start();
            App.Wire(new Point(300, 100), new Point(500, 150));
            App.Wire(new Point(300, 300), new Point(500, 350));
            lines first = svg_data.lines_list[0];
            string name = first.id_layer_name;

            App.Tool("move_button");
            // Clicking empty canvas twice and then moving must select nothing, so the second
            // wire's bounds stay (300, 300, 200, 50).
            App.Down(900, 600);
            App.Down(900, 600);
            App.Move(950, 650);
            Assert.Equal(new RectangleF(300, 300, 200, 50), svg_data.lines_list[1].path_line.GetBounds());

            // (410, 135) lies near the first wire, whose segment from (300, 100) to (500, 150)
            // passes (410, 127.5) at that x.
            App.Down(410, 135);
            App.Move(430, 165);
            App.DoubleClick(430, 165);
            // The drag offset (20, 30) is added to every point: (300, 100) becomes (320, 130) and
            // (500, 150) becomes (520, 180).
            Assert.Equal(new[] { new Point(320, 130), new Point(520, 180) }, first.point_line);
            XElement move = App.Log().Root.Elements("action").Last();
            Assert.Equal("300,100 500,150 ", move.Attribute("old_points").Value);
            Assert.Equal("320,130 520,180 ", move.Attribute("new_points").Value);
            Assert.Equal("move line", App.History().Last());

            // Undoing the move keeps the wire at its place in the list, so undoing the second
            // wire's add then removes that wire.
            App.Key(Keys.ControlKey | Keys.Control, Keys.Z | Keys.Control, Keys.Z | Keys.Control);
            App.KeyUp(Keys.ControlKey);
            lines back = Assert.Single(svg_data.lines_list);
            Assert.Equal(new[] { new Point(300, 100), new Point(500, 150) }, back.point_line);
            // The restored wire keeps the name it had before the move.
            Assert.Equal(name, back.id_layer_name);
        }

        [Fact]
        public void delete_of_a_text_and_a_wire_leaves_the_rest_whole()
        {
            App.Start();
            App.Tool("text_button");
            App.Down(100, 300);
            App.Type("a");
            App.Tool("text_button");
            App.Down(100, 400);
            App.Type("b");
            App.Wire(new Point(300, 100), new Point(500, 150));
            App.Wire(new Point(300, 200), new Point(500, 250));

            App.Tool("move_button");
            App.Down(900, 900);
            // Text a is picked by a click computed from its outline bounds, not by a fixed point.
            RectangleF a = svg_data.text_path_list[0].GetBounds();
            App.Down((int)(a.X + a.Width / 2) + 10, (int)(a.Y + a.Height / 2) + 10);
            App.Key(Keys.Delete);
            App.Down(410, 135);
            App.Key(Keys.Delete);
            // A second Delete has no selection left to remove.
            App.Key(Keys.Delete);
            Assert.Equal("b", Assert.Single(svg_data.text_list).text_);
            // Only the deleted wire is taken off the count, leaving one.
            Assert.Equal(1, svg_data.line_counter);

            App.Wire(new Point(300, 300), new Point(500, 350));
            // The surviving wire stays first and the new wire is appended after it.
            Assert.Equal(new[] { new Point(300, 200), new Point(500, 250) }, svg_data.lines_list[0].point_line);
            Assert.Equal(new[] { new Point(300, 300), new Point(500, 350) }, svg_data.lines_list[1].point_line);

            string file = App.Temp("mipserDP");
            // Saving writes only what remains: the text "b" and the two listed wires, each with
            // points as "x,y " pairs.
            mipserdpSAVER.save_mipseDP(new SaveFileDialog { FileName = file }, svg_data.shapes_list);
            XElement saved = App.Xml(file).Root;
            Assert.Equal("b", Assert.Single(saved.Elements("text")).Attribute("string").Value);
            Assert.Equal(new[] { "300,200 500,250 ", "300,300 500,350 " }, saved.Elements("line").Select(l => l.Attribute("points").Value));
            File.Delete(file);
        }

        [Fact]
        public void space_holds_the_hand_tool_until_released()
        {
            App.Start();
            App.Tool("alu_button");
            // While Space is held the tool becomes "hand" with a hand cursor; releasing Space
            // restores the tool that was in use, here "draw alu".
            App.Key(Keys.Space);
            Assert.Equal("hand", svg_data.action);
            Assert.Equal(Cursors.Hand, App.canvas.Cursor);
            App.KeyUp(Keys.Space);
            Assert.Equal("draw alu", svg_data.action);

            // Releasing another key, or Control after Ctrl+Z, keeps the tool in use too.
            App.Tool("mux_button");
            App.Key(Keys.Delete);
            App.KeyUp(Keys.Delete);
            // Ctrl+Z with nothing logged reverts nothing; the releases of Z and then Control must
            // leave "draw mux" in place.
            App.Key(Keys.ControlKey | Keys.Control, Keys.Z | Keys.Control);
            App.KeyUp(Keys.Z | Keys.Control);
            App.KeyUp(Keys.ControlKey);
            Assert.Equal("draw mux", svg_data.action);
            App.Down(200, 200);
            // The mux tool still places a mux, and it is the only shape.
            Assert.IsType<mux>(Assert.Single(svg_data.shapes_list));
        }

        [Fact]
        public void ctrl_z_reverts_the_newest_action_each_time()
        {
            App.Start();
            App.Tool("alu_button");
            App.Down(100, 100);
            App.Wire(new Point(300, 300), new Point(400, 350));
            App.Tool("move_button");
            App.Down(600, 600);
            App.Down(120, 130);
            App.Move(170, 180);
            App.DoubleClick(170, 180);

            // Held Ctrl comes with its modifier, as from the keyboard.
            App.Key(Keys.ControlKey | Keys.Control, Keys.Z | Keys.Control);
            // The first press reverts the move, so both the outline and translateX return to 100.
            Assert.Equal(new PointF(100, 100), svg_data.alu_path[0].Path(null).GetBounds().Location);
            Assert.Equal(100, svg_data.shapes_list[0].translateX);
            App.Key(Keys.Z | Keys.Control);
            // The second press removes the wire and winds the line counter back to 0.
            Assert.Empty(svg_data.lines_list);
            Assert.Equal(0, svg_data.line_counter);
            App.Key(Keys.Z | Keys.Control);
            // Nothing is logged now: one more press changes nothing.
            App.Key(Keys.Z | Keys.Control);
            App.KeyUp(Keys.ControlKey);
            // The third press removed the alu and its outline; the log and history are now both
            // empty.
            Assert.Empty(svg_data.shapes_list);
            Assert.Empty(svg_data.alu_path);
            Assert.Empty(App.History());
            Assert.Empty(App.Log().Root.Elements());
        }

        [Fact]
        public void history_draws_each_shown_row_in_its_own_bounds()
        {
            App.Start();
            // Forty placements give forty history rows, more than the list shows, so it scrolls
            // and TopIndex is above 0.
            for (int i = 0; i < 40; i++)
            {
                App.Tool("alu_button");
                App.Down(100 + i * 20, 600);
            }
            ListBox list = App.history.listBox1;
            Assert.True(list.TopIndex > 0);
            Rectangle row = list.GetItemRectangle(list.TopIndex);
            // A new bitmap starts with every pixel at alpha 0, so any pixel with alpha above 0 in
            // the row was painted by the handler.
            using (Bitmap shot = new Bitmap(list.Width, list.Height))
            using (Graphics g = Graphics.FromImage(shot))
            {
                // An index of -1 is drawn first and must return normally before the real top row
                // is drawn.
                App.Call(App.history, "listBox1_DrawItem", list, new DrawItemEventArgs(g, list.Font, row, -1, DrawItemState.None));
                App.Call(App.history, "listBox1_DrawItem", list, new DrawItemEventArgs(g, list.Font, row, list.TopIndex, DrawItemState.None));
                // The row's own rectangle is searched, which shows the top row is drawn in its own
                // bounds and not at some other place.
                Assert.Contains(Enumerable.Range(row.Y, row.Height), y => Enumerable.Range(0, row.Width).Any(x => shot.GetPixel(x, y).A > 0));
            }
        }

        [Fact]
        public void tutorial_runs_from_step_1_to_its_end_and_stays_off()
        {
            App.Start();
            // The help flag is a saved user setting, so its value is kept here and written back at
            // the end.
            bool saved = Properties.Settings.Default.help;
            helping_scenario.help = true;
            // Clicking b with help on starts the tutorial at its first picture.
            super_draw.b.PerformClick();
            Assert.True(App.Get<PictureBox>(App.palette, "help_1").Visible);

            string[] steps = new string[12];
            // Each entry records the step reached after one action; the expected list shows which
            // actions move the tutorial forward.
            App.Tool("alu_button"); steps[0] = helping_scenario.step;
            App.Down(100, 100); steps[1] = helping_scenario.step;
            App.Tool("mux_button"); steps[2] = helping_scenario.step;
            App.Down(300, 100); steps[3] = helping_scenario.step;
            App.Tool("line_button"); steps[4] = helping_scenario.step;
            App.Down(500, 100); steps[5] = helping_scenario.step;
            App.Key(Keys.A); steps[6] = helping_scenario.step;
            App.Tool("text_button"); steps[7] = helping_scenario.step;
            App.Down(500, 300);
            App.Type("x"); steps[8] = helping_scenario.step;
            App.Tool("mem_button"); steps[9] = helping_scenario.step;
            App.Tool("move_button"); steps[10] = helping_scenario.step;
            App.Key(Keys.Space); steps[11] = helping_scenario.step;
            App.KeyUp(Keys.Space);

            // The list skips "8" and "11", and the typed text gives "11_2".
            Assert.Equal(new[] { "2", "3", "4", "5", "6", "7", "9", "10", "11_2", "12", "13", "14" }, steps);
            // Reaching the end turns help off both in the running tutorial and in the saved
            // setting, and hides the first picture.
            Assert.False(helping_scenario.help);
            Assert.False(Properties.Settings.Default.help);
            Assert.False(App.Get<PictureBox>(App.palette, "help_1").Visible);
            Properties.Settings.Default.help = saved;
            Properties.Settings.Default.Save();
        }

        [Fact]
        public void navigator_paints_the_shapes_and_the_shown_part_scaled_down()
        {
            App.Start();
            super_draw.super_color = Color.Blue;
            App.Tool("mem_button");
            App.Down(1000, 500);
            svg_data.position_of_auto_scroll = new Point(400, 200);

            Size size = App.nav.ClientSize;
            // The canvas is 2000 by 1000, so these factors map canvas points to navigator pixels.
            float sx = size.Width / 2000f;
            float sy = size.Height / 1000f;
            using (Bitmap shot = new Bitmap(size.Width, size.Height))
            {
                using (Graphics g = Graphics.FromImage(shot))
                {
                    App.Call(App.nav, "OnPaint", new PaintEventArgs(g, new Rectangle(Point.Empty, size)));
                }
                // (1030, 540) lies inside the mem placed at (1000, 500), so its scaled pixel must
                // be the palette blue.
                Assert.Equal(Color.Blue.ToArgb(), shot.GetPixel((int)(1030 * sx), (int)(540 * sy)).ToArgb());
                // The middle row of the shown part is the scroll top, 200, plus half the canvas
                // height.
                int middle = (int)((200 + App.canvas.ClientSize.Height / 2) * sy);
                // The red frame's left edge is at canvas x 400; three pixels around the scaled x
                // are tested for rounding, for example 39 to 41 when sx is 0.1.
                Assert.Contains(Enumerable.Range((int)(400 * sx) - 1, 3), x => shot.GetPixel(x, middle).ToArgb() == Color.Red.ToArgb());
            }
        }
    }
}
