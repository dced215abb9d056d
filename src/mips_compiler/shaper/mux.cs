/*
 * mux outline: 20 wide, 80 tall, with rounded top and bottom.
 */
namespace mips_compiler.shaper
{
    public class mux : shapes
    {
        protected override string outline
        {
            get { return "m0,10 a10,10 0 0 1 20,0 v60 a10,10 0 0 1 -20,0 z"; }
        }
    }
}
