/*
 * Memory outline: a 60 by 80 rectangle drawn from the top-left corner.
 */
namespace mips_compiler.shaper
{
    public class mem : shapes
    {
        protected override string outline
        {
            get { return "h60 v80 h-60 z"; }
        }
    }
}
