/*
 * Declares a contract for elements exposing a readable and writable text string.
 */
namespace SvgNet
{
    public interface IElementWithText
    {
        string Text { get; set; }
    }
}
