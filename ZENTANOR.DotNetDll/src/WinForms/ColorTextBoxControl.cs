using System.Windows.Forms;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// A text box whose background colour is part of its value (see TextBoxDataAdapter).
    /// </summary>
    public class ColorTextBoxControl : TextBox
    {
    }
}
