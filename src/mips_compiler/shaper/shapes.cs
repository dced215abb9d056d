using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Svg;

namespace mips_compiler.shaper
{
    /// <summary>
    /// A part of the data path: its place, colour, name and the wires into and out of it.
    /// </summary>
    public class shapes
    {
        public float translateX;
        public float translateY;
        public Color color;
        public string id_layer_name;
        public List<lines> input = new List<lines>();
        public List<lines> output = new List<lines>();

        /// <summary>
        /// The outline in relative path commands, starting from the top-left corner.
        /// </summary>
        protected virtual string outline
        {
            get { return ""; }
        }

        /// <summary>
        /// The outline's bounds start at (translateX, translateY). The path is built once with a
        /// real renderer, so Path(null) returns that same path afterwards and moves made on it
        /// stay.
        /// </summary>
        public SvgPath draw_svg()
        {
            SvgPath path = new SvgPath();
            path.PathData = SvgPathBuilder.Parse(string.Format(CultureInfo.InvariantCulture, "M{0},{1} {2}", translateX, translateY, outline));
            path.Path(SvgRenderer.FromNull());
            return path;
        }
    }
}
