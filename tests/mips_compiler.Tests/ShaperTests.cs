/*
 * Checks, for alu, mux and mem, that the drawn outline's bounding box starts at the translate
 * point and that a transform applied to it sticks.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using mips_compiler.shaper;
using Xunit;

namespace mips_compiler.Tests
{
    public class ShaperTests
    {
        [Fact]
        public void each_outline_starts_at_its_translate_point_and_keeps_a_move()
        {
            foreach (shapes shape in new shapes[] { new alu(), new mux(), new mem() })
            {
                shape.translateX = 30;
                shape.translateY = 40;
                Svg.SvgPath path = shape.draw_svg();
                Assert.Equal(new PointF(30, 40), path.Path(null).GetBounds().Location);

                Matrix move = new Matrix();
                move.Translate(5, 6);
                // Passes only if later Path(null) calls return this same transformed path: 30+5,
                // 40+6.
                path.Path(null).Transform(move);
                Assert.Equal(new PointF(35, 46), path.Path(null).GetBounds().Location);
            }
        }
    }
}
