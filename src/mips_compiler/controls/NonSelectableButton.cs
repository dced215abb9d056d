using System.Windows.Forms;

namespace mips_compiler.controls
{
    /// <summary>
    /// A button that never takes the focus, so clicking it leaves the keys with the form.
    /// </summary>
    public class NonSelectableButton : Button
    {
        public NonSelectableButton()
        {
            SetStyle(ControlStyles.Selectable, false);
        }
    }
}
