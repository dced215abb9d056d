/*
 * Holds app-wide static state: a help flag, off by default, and a step string that starts at "1".
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Svg;

namespace mips_compiler
{
    class helping_scenario
    {
        public static bool help = false;
        public static String step = "1";
    }
}
