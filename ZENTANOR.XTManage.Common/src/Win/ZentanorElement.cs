using System.Drawing;
using System.Windows.Forms;

namespace ZENTANOR.Win
{
    /// <summary>
    /// The root element of a Zentanor control: the look settings that the designer code writes
    /// through RootElement. The controls draw as their WinForms bases, so these are kept as set.
    /// </summary>
    public class ZentanorElement
    {
        public Padding Padding { get; set; }

        public Color ForeColor { get; set; }

        public bool ApplyShapeToControl { get; set; }
    }

    /// <summary>
    /// Style of a ZentanorDropDownList: DropDownList only picks from the list, DropDown also lets
    /// the user type.
    /// </summary>
    public enum ZentanorDropDownStyle
    {
        DropDown,
        DropDownList
    }
}
