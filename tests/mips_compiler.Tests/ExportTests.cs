/*
 * Checks each export and the open path on one shared diagram: diagram builds an orange alu, a
 * green mux, a wire between them and a text, and export clicks a save_form button by control name
 * after setting its dialog's file name. Each test then reads the written file back as XML, a
 * bitmap or plain lines, compares it with the ids held in svg_data, and deletes the file. The open
 * test also saves the diagram, restarts, and reads it back onto the canvas.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace mips_compiler.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// An orange alu and a green mux joined by a wire, and a text.
        /// </summary>
        static void diagram()
        {
            App.Start();
            super_draw.super_color = Color.Orange;
            App.Tool("alu_button");
            App.Down(100, 100);
            super_draw.super_color = Color.Green;
            App.Tool("mux_button");
            App.Down(300, 100);
            App.Wire(new Point(155, 140), new Point(295, 140));
            App.Tool("text_button");
            App.Down(100, 300);
            App.Type("pc");
        }

        /// <summary>
        /// Returns the temp path that the button wrote to; the form is shown before the click and
        /// disposed when the using block ends.
        /// </summary>
        static string export(string button, string extension)
        {
            string file = App.Temp(extension);
            using (save_form save = new save_form())
            {
                save.Show();
                save.saveFileDialog1.FileName = file;
                App.Accepting(() => ((Button)save.Controls[button]).PerformClick());
            }
            return file;
        }

        [Fact]
        public void svg_export_writes_the_shapes_wires_and_texts()
        {
            diagram();
            string file = export("button1", "svg");
            XElement svg = App.Xml(file).Root;
            XNamespace ns = svg.Name.Namespace;

            // The svg root carries the canvas width, 2000.
            Assert.Equal("2000", svg.Attribute("width").Value);
            XElement[] paths = svg.Elements(ns + "path").ToArray();
            // Paths follow shapes_list order, each starting with a move to the shape's corner, and
            // the alu's path has its fill colour in its style.
            Assert.StartsWith("M100 100", paths[0].Attribute("d").Value);
            Assert.Contains("fill:orange", paths[0].Attribute("style").Value);
            Assert.StartsWith("M300 100", paths[1].Attribute("d").Value);
            // Unlike the mipserDP format, svg polyline points have no trailing space.
            Assert.Equal("155,140 295,140", svg.Element(ns + "polyline").Attribute("points").Value);
            XElement text = svg.Element(ns + "text");
            Assert.Equal("pc", text.Value);
            Assert.Equal("100", text.Attribute("x").Value);
            Assert.Equal("300", text.Attribute("y").Value);
            File.Delete(file);
        }

        [Fact]
        public void png_export_writes_a_transparent_2000_by_1000_picture()
        {
            diagram();
            string file = export("button2", "png");
            using (Bitmap png = new Bitmap(file))
            {
                Assert.Equal(new Size(2000, 1000), png.Size);
                // The corner pixel at (5, 5) lies outside every item and keeps alpha 0.
                Assert.Equal(0, png.GetPixel(5, 5).A);
                Assert.Equal(Color.Orange.ToArgb(), png.GetPixel(125, 140).ToArgb());
                Assert.Equal(Color.Green.ToArgb(), png.GetPixel(310, 140).ToArgb());
                // (200, 140) lies on the wire from (155, 140) to (295, 140), which is drawn black.
                Assert.Equal(Color.Black.ToArgb(), png.GetPixel(200, 140).ToArgb());
            }
            File.Delete(file);
        }

        [Fact]
        public void mipserdp_export_writes_each_item_with_its_names_and_joins()
        {
            diagram();
            string file = export("MipserDP", "mipserDP");
            XElement saved = App.Xml(file).Root;
            string wire = svg_data.lines_list[0].id_layer_name;

            Assert.Equal("mipserDP", saved.Name.LocalName);
            XElement alu = saved.Element("alu");
            Assert.Equal(svg_data.shapes_list[0].id_layer_name, alu.Attribute("ID").Value);
            Assert.Equal("100", alu.Attribute("translateX").Value);
            // Colours are written as #RRGGBB, and FFA500 is Color.Orange.
            Assert.Equal("#FFA500", alu.Attribute("color").Value);
            // The joined wire names each start with a space.
            Assert.Equal(" " + wire, alu.Attribute("output_name").Value);
            Assert.Equal(" " + wire, saved.Element("mux").Attribute("input_name").Value);
            XElement line = saved.Element("line");
            Assert.Equal(wire, line.Attribute("id").Value);
            // The line's size is 31 and its points end with a space.
            Assert.Equal("31", line.Attribute("size").Value);
            Assert.Equal("155,140 295,140 ", line.Attribute("points").Value);
            Assert.Equal("pc", saved.Element("text").Attribute("string").Value);
            File.Delete(file);
        }

        [Fact]
        public void verilog_export_declares_each_wire_and_instance()
        {
            diagram();
            string file = export("verilog_button", "v");
            string wire = svg_data.lines_list[0].id_layer_name;
            string alu = svg_data.shapes_list[0].id_layer_name;
            string mux = svg_data.shapes_list[1].id_layer_name;

            // The module takes its name from the file name without the extension, and each shape
            // instance lists the wire joined to it.
            Assert.Equal(new[]
            {
                "module " + Path.GetFileNameWithoutExtension(file) + "();",
                "wire [31:0] " + wire + ";",
                "alu " + alu + "(" + wire + ");",
                "mux " + mux + "(" + wire + ");",
                "endmodule"
            }, File.ReadAllLines(file));
            File.Delete(file);
        }

        [Fact]
        public void open_rebuilds_a_saved_diagram_on_the_canvas()
        {
            diagram();
            string file = App.Temp("mipserDP");
            mipserdpSAVER.save_mipseDP(new SaveFileDialog { FileName = file }, svg_data.shapes_list);
            App.Start();
            // A wire drawn before opening shows the open replaces the canvas, leaving only the
            // saved wire.
            App.Wire(new Point(10, 10), new Point(50, 50));

            App.Get<OpenFileDialog>(App.palette, "openFileDialog1").FileName = file;
            App.Accepting(() => App.Tool("open_button"));
            // The opened diagram starts a fresh log and history, so Ctrl+Z reverts nothing of it.
            App.Key(Keys.ControlKey | Keys.Control, Keys.Z | Keys.Control);
            App.KeyUp(Keys.ControlKey);
            Assert.Empty(App.History());
            Assert.Empty(App.Log().Root.Elements());

            Assert.Equal(new[] { "alu", "mux" }, svg_data.shapes_list.Select(s => s.GetType().Name));
            Assert.Equal(Color.Orange.ToArgb(), svg_data.shapes_list[0].color.ToArgb());
            // alu_path follows shapes_list order, so index 1 holds the mux's outline at (300,
            // 100).
            Assert.Equal(new PointF(300, 100), svg_data.alu_path[1].Path(null).GetBounds().Location);
            lines wire = Assert.Single(svg_data.lines_list);
            Assert.Equal(new[] { new Point(155, 140), new Point(295, 140) }, wire.point_line);
            // The arrow is rebuilt around the last point: (295 - 10, 140 - 10) gives (285, 130).
            Assert.Equal(new RectangleF(285, 130, 20, 20), wire.arrow_path_line.GetBounds());
            Assert.Equal(1, svg_data.line_counter);
            Assert.Equal("pc", Assert.Single(svg_data.text_list).text_);
            Assert.Single(svg_data.text_path_list);

            // Read over a diagram that has wires, each wire keeps its own end circle.
            new mipserREADER().read(file);
            Assert.Equal(2, svg_data.lines_list.Count);
            Assert.Equal(new RectangleF(285, 130, 20, 20), svg_data.lines_list[0].arrow_path_line.GetBounds());
            Assert.Equal(new RectangleF(285, 130, 20, 20), svg_data.lines_list[1].arrow_path_line.GetBounds());
            File.Delete(file);
        }
    }
}
