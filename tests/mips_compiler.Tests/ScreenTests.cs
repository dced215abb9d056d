/*
 * Drives two drawing forms directly, calling their protected mouse and key handlers through
 * App.Call and reading private fields through App.Get. The draw form builds its shapes on button1,
 * and its wheel zooms the ellipse in, or out after button2; dataPath_drawer drags its first alu
 * outline and grows its scroll area when Control is held.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Xunit;

namespace mips_compiler.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void draw_screen_sets_up_its_shapes_and_zooms_them_by_the_wheel()
        {
            using (draw screen = new draw())
            using (Graphics g = screen.CreateGraphics())
            {
                screen.Show();
                // Before button1 builds the shapes, wheel and clicks find nothing to act on.
                App.Call(screen, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
                App.Call(screen, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 30, 30, 0));
                App.Call(screen, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 30, 30, 0));
                ((Button)screen.Controls["button1"]).PerformClick();
                Region ellipse = App.Get<Region>(screen, "region2");
                // button1 creates the ellipse region with bounds (20, 20, 33, 22).
                Assert.Equal(new RectangleF(20, 20, 33, 22), ellipse.GetBounds(g));

                App.Call(screen, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
                // One wheel notch of 120 scales the width by 1.1, from 33 to 36.3.
                Assert.Equal(33 * 1.1f, ellipse.GetBounds(g).Width, 2);
                ((Button)screen.Controls["button2"]).PerformClick();
                App.Call(screen, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
                // After button2 the same notch scales by 0.9, giving 33 × 1.1 × 0.9, about 32.67.
                Assert.Equal(33 * 1.1f * 0.9f, ellipse.GetBounds(g).Width, 2);
            }
        }

        [Fact]
        public void datapath_drawer_shows_the_alu_drags_it_and_zooms_with_ctrl()
        {
            using (dataPath_drawer screen = new dataPath_drawer())
            {
                screen.Show();
                List<GraphicsPath> paths = App.Get<List<GraphicsPath>>(screen, "alu_path");
                // The form builds three outlines at start, the first at the origin.
                Assert.Equal(3, paths.Count);
                Assert.Equal(new PointF(0, 0), paths[0].GetBounds().Location);

                App.Call(screen, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                App.Call(screen, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 35, 45, 0));
                App.Call(screen, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 35, 45, 0));
                // The drag offset (30, 40) moves the outline from (0, 0) to (30, 40).
                Assert.Equal(new PointF(30, 40), paths[0].GetBounds().Location);

                // Scrolled, the click picks the shape drawn under it.
                screen.AutoScrollPosition = new Point(30, 60);
                // The click is read in scrolled coordinates, so it hits the outline even though
                // (5, 30) on screen lies outside its canvas place.
                App.Call(screen, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 30, 0));
                App.Call(screen, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 15, 40, 0));
                App.Call(screen, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 15, 40, 0));
                // The offset (10, 10) moves the outline from (30, 40) to (40, 50).
                Assert.Equal(new PointF(40, 50), paths[0].GetBounds().Location);

                // Control is pressed before the wheel, so the wheel resizes the scroll area to
                // 2030 by 1030.
                App.Call(screen, "dataPath_drawer_KeyDown", screen, new KeyEventArgs(Keys.ControlKey | Keys.Control));
                App.Call(screen, "dataPath_drawer_MouseWheel", screen, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
                Assert.Equal(new Size(2030, 1030), screen.AutoScrollMinSize);
            }
        }
    }
}
