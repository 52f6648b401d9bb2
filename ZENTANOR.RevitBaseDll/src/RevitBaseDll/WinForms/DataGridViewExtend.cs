using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZENTANOR.RevitBaseDll.WinForms
{
    /// <summary>
    /// 表格扩展
    /// </summary>
    public static class DataGridViewExtend
    {
        /// <summary> 表格的列 </summary>
        public static List<DataGridViewColumn> ToList(this DataGridViewColumnCollection columns)
        {
            return columns.Cast<DataGridViewColumn>().ToList();
        }
    }
}
