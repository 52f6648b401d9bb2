/*
 * Shows a DataTable in dataGrid1: Show skips null, works on a copy, renames each column to its
 * caption, then binds the default view.
 */
using System.Data;
using System.Windows.Controls;

namespace ZENTANOR.FenlabexToRevit
{
    public partial class UcShowAll : ShowData
    {
        /// <summary>
        ///     构造
        /// </summary>
        public UcShowAll()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     使用DateGrid展示数据
        /// </summary>
        /// <param name="dt"></param>
        private void ShowDataForDataGrid(DataTable dt)
        {
            foreach (DataColumn item in dt.Columns)
            {
                // The grid's headers follow ColumnName, so this shows captions; a column with no
                // caption set keeps its name.
                item.ColumnName = item.Caption;
            }
            dataGrid1.ItemsSource = dt.DefaultView;
        }

        public override void Show(DataTable dtTable)
        {
            if (dtTable == null)
            {
                return;
            }

            ShowDataForDataGrid(dtTable.Copy());
        }
    }
}
