/*
 * Test helpers that reach the windows' private fields and handlers by reflection and feed mouse,
 * key and dialog input straight to the canvas. Start builds the main window once, after seeding
 * undo.txt in the Personal folder with a single step-0 action, and records the tutorial setting
 * and log length it began with. Later calls reset only the undo log, but every call clears the
 * static lists, the tool state and the private canvas flags a test can change. Wire picks the line
 * tool, presses at each point and sends Return; Type fills the canvas's textBox1 and sends Return.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Xunit;

// svg_data's lists and the undo log are static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace mips_compiler.Tests
{
    /// <summary>
    /// One main window for the whole run, as the program has one; each test starts it on an
    /// empty diagram and drives it as a user would, through the handlers the events reach.
    /// </summary>
    static class App
    {
        public static Form1 form;
        public static svg_data canvas;
        public static super_draw palette;
        public static navigator nav;
        public static undo_history history;
        /// <summary>
        /// Both values are captured right after Form1's constructor runs and before any test acts,
        /// so tests can check the saved tutorial setting and the log's starting element count.
        /// </summary>
        public static bool help_at_start;
        public static int actions_at_start;
        public static string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "undo.txt");

        public static void Start()
        {
            if (form == null)
            {
                // Seeded before the window is built, so whatever Form1's constructor does to the
                // log starts from one action at undo_step 0.
                File.WriteAllText(log, "<undo><action undo_step=\"0\" /></undo>");
                form = new Form1();
                help_at_start = helping_scenario.help;
                actions_at_start = Log().Root.Elements().Count();
                form.Show();
                canvas = Get<svg_data>(form, "svg_data1");
                palette = Get<super_draw>(form, "super_draw1");
                nav = Get<navigator>(form, "navigator1");
                history = Get<undo_history>(form, "undo_history1");
            }
            else
            {
                // Later starts keep the window and its children and only reset the undo log.
                new undo();
            }
            svg_data.shapes_list.Clear();
            svg_data.alu_path.Clear();
            svg_data.lines_list.Clear();
            svg_data.text_list.Clear();
            svg_data.text_path_list.Clear();
            svg_data.line_counter = 0;
            svg_data.action = "nothing";
            svg_data.tool = "";
            svg_data.position_of_auto_scroll = Point.Empty;
            // Both the static record and the canvas's own scroll return to the origin.
            canvas.AutoScrollPosition = Point.Empty;
            super_draw.super_color = Color.Aqua;
            history.listBox1.Items.Clear();
            helping_scenario.help = false;
            helping_scenario.step = "1";
            // The names and start values must match the canvas's private fields exactly; GetField
            // returns null for a missing name, so Set then throws a NullReferenceException.
            foreach (var field in new (string, object)[] { ("first", true), ("first_point_in_line", true), ("first_time_click", true), ("hand_first", true), ("selected", false), ("was_cntrl", false), ("point_counter", 0), ("a_star_lines", 0), ("text_ensuring", ""), ("selected_type", "") })
            {
                Set(canvas, field.Item1, field.Item2);
            }
            // Lets queued window messages run before the test acts.
            Application.DoEvents();
        }

        public static T Get<T>(object target, string name)
        {
            // Looks up public and private instance fields on the runtime type; private fields
            // declared only on a base class are not found this way.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            // Handlers are invoked directly rather than through the message loop, so they run
            // synchronously before Call returns.
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static void Tool(string button)
        {
            ((Button)palette.Controls[button]).PerformClick();
        }

        public static void Down(int x, int y)
        {
            // A left-button press with one click and no wheel movement.
            Call(canvas, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        public static void Move(int x, int y)
        {
            // A move with no button held down.
            Call(canvas, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
        }

        public static void DoubleClick(int x, int y)
        {
            Call(canvas, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, x, y, 0));
        }

        public static void Key(params Keys[] keys)
        {
            foreach (Keys k in keys)
            {
                // Only KeyDown is sent, for each key in order: Key(Keys.ControlKey, Keys.Z)
                // presses both keys and releases neither, so KeyUp needs its own call.
                Call(canvas, "svg_data_KeyDown", canvas, new KeyEventArgs(k));
            }
        }

        public static void KeyUp(Keys k)
        {
            Call(canvas, "svg_data_KeyUp", canvas, new KeyEventArgs(k));
        }

        public static void Type(string text)
        {
            Get<TextBox>(canvas, "textBox1").Text = text;
            Key(Keys.Return);
        }

        public static void Wire(params Point[] points)
        {
            Tool("line_button");
            foreach (Point p in points)
            {
                Down(p.X, p.Y);
            }
            Key(Keys.Return);
        }

        public static string[] History()
        {
            // Cast throws if the list holds any item that is not a MyListBoxItem.
            return history.listBox1.Items.Cast<MyListBoxItem>().Select(i => i.Message).ToArray();
        }

        public static XDocument Log()
        {
            return XDocument.Load(log);
        }

        /// <summary>
        /// Reads an XML file without fetching its DTD.
        /// </summary>
        public static XDocument Xml(string file)
        {
            using (XmlReader reader = XmlReader.Create(file, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
            {
                return XDocument.Load(reader);
            }
        }

        /// <summary>
        /// Runs a click that opens a file dialog, and answers the dialog with OK on the file name
        /// set beforehand. The dialog lists its folder in the background first, so it is answered
        /// after a few ticks.
        /// </summary>
        public static void Accepting(Action click)
        {
            // A Windows Forms timer ticks on the UI thread, and the modal dialog's message loop
            // keeps its ticks coming while click() blocks.
            Timer timer = new Timer();
            timer.Interval = 300;
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.AcceptButton != null);
                // ticks only counts ticks that find the dialog, thanks to short-circuiting, so the
                // answer comes on the fourth such tick, about 1.2 seconds after the dialog
                // appears.
                if (dialog != null && ++ticks > 3)
                {
                    timer.Stop();
                    dialog.AcceptButton.PerformClick();
                }
            };
            timer.Start();
            click();
            // Disposed once the click returns; if no dialog ever opened, the timer simply goes
            // away.
            timer.Dispose();
        }

        public static string Temp(string extension)
        {
            // The "N" format gives 32 hex digits with no hyphens; only the name is made and no
            // file is created.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "." + extension);
        }
    }
}
