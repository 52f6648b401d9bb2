using System.Windows.Forms;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// The drop-down shown while a DataGridViewComboBoxCellExtend is edited; forms hook its key
    /// presses in EditingControlShowing.
    /// </summary>
    public class DataGridViewComboBoxEditingControlExtend : DataGridViewComboBoxEditingControl
    {
    }
}
