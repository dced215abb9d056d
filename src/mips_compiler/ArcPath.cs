/*
 * Builds, in its private constructor, a graphics path holding one 180-degree arc of a 20-by-20
 * circle.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace mips_compiler
{
    public class ArcPath
    {
        GraphicsPath path = new GraphicsPath();
        private ArcPath()
        { 
            path.AddArc(20,20,20,20,0,180);
        }
    }
}
