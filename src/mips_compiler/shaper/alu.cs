/*
 * ALU outline, 50 wide and 80 tall, with its left side notched 15 deep; draw returns it as a
 * GraphicsPath.
 */
using System.Drawing.Drawing2D;

namespace mips_compiler.shaper
{
    public class alu : shapes
    {
        protected override string outline
        {
            get { return "l50,20 v40 l-50,20 v-30 l15,-10 l-15,-10 z"; }
        }

        public GraphicsPath draw()
        {
            return draw_svg().Path(null);
        }

        public shapes draw_shaper()
        {
            return this;
        }
    }
}
