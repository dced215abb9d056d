using System;
using System.Windows.Forms;

namespace mips_compiler
{
    static class Program
    {
        /// <summary>
        /// Runs the main window; the argument draw or dataPath_drawer runs that test screen
        /// instead.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string screen = args.Length > 0 ? args[0] : "";
            if (screen.Equals("draw"))
            {
                Application.Run(new draw());
            }
            else if (screen.Equals("dataPath_drawer"))
            {
                Application.Run(new dataPath_drawer());
            }
            else
            {
                Application.Run(new Form1());
            }
        }
    }
}
