using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// Base class of the library's user controls.
    /// </summary>
    public class TUserControl : UserControl
    {
    }
}
