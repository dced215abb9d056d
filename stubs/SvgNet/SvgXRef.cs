// Stand-in for SvgNet's SvgXRef: the SvgNet library is not served here. Only the type is
// named (by IElementWithXRef), and no code calls a member of it.
namespace SvgNet.SvgTypes
{
    public class SvgXRef
    {
    }
}
