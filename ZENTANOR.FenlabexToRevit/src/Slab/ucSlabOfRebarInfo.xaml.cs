/*
 * Shows slab rebar rows in a grid. Each table passed in is copied, has its columns renamed to
 * their captions, and is bound through its default view, with no added columns.
 */
using System.Data;
using System.Collections.Generic;

namespace ZENTANOR.FenlabexToRevit.Slab
{
    /// <summary>
    /// ucSlabOfRebarInfo.xaml 的交互逻辑
    /// </summary>
    public partial class UcSlabOfRebarInfo : ShowData
    {
        public UcSlabOfRebarInfo()
        {
            InitializeComponent();
        }

        public void ShowData(DataTable showTable, List<string> caption)
        {
            if (showTable != null)
            {
                ShowDataForDataGrid(showTable.Copy());
            }
        }

        private void ShowDataForDataGrid(DataTable dt)
        {
            //把列名换成对应的中文
            foreach (DataColumn cols in dt.Columns)
            {
                // Unset captions leave names unchanged. Duplicate captions throw.
                cols.ColumnName = cols.Caption;
            }
            
            dataGrid1.ItemsSource = dt.DefaultView;
        }

        public override void Show(DataTable dtTable)
        {
            if (dtTable != null)
            {
                ShowDataForDataGrid(dtTable.Copy());
            }
        }
    }
}
