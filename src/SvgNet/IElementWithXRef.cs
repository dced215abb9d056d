/*
 * Declares a contract for elements exposing both an SvgXRef value and an href string.
 */
namespace SvgNet
{
    public interface IElementWithXRef
    {
        SvgNet.SvgTypes.SvgXRef XRef { get; set; }
        string Href { get; set; }
    }
}
