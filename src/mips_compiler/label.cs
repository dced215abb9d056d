/*
 * Describes a text item on the drawing: where it sits, its string, and its font, which defaults to
 * regular Arial; the parameterless constructor leaves the point at (0,0) and the text null.
 */
using System.Windows.Forms;
using mips_compiler.shaper;
using System.Drawing;


namespace mips_compiler
{
    public class label
    {
        
        public PointF point_ ;
        public string text_;
        public FontFamily family = new FontFamily("Arial");
        public FontStyle style = FontStyle.Regular;
        public label() { }

        public label(PointF point, string text)
        {
            point_ = point;
            text_ = text;
        }
    }
}
