using System.Windows.Forms;

namespace ZENTANOR.Win.UI
{
    /// <summary>A group of commands on the main window's ribbon bar: a WinForms ToolStrip.</summary>
    public class ZentanorRibbonBarGroup : ToolStrip
    {
    }
}
