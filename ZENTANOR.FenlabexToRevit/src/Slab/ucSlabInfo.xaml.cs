/*
 * Shows slab data in a grid. Show or ShowData copies the table, renames its columns to their
 * captions, adds one byte-array column holding each row's specification text drawn as a bitmap,
 * and binds the copy to dataGrid1. WinUcSlabInfo returns one shared instance.
 */
using System.Data;
using System.Collections.Generic;
using System.Windows.Controls;
using ZENTANOR.DotNetDll;
using ZENTANOR.PribeVo;

namespace ZENTANOR.FenlabexToRevit.Slab
{
    /// <summary>
    /// ucSlabInfo.xaml 的交互逻辑
    /// </summary>
    public partial class UcSlabInfo : ShowData
    {
        static UcSlabInfo _ucSlabInfo = null;

        public static UcSlabInfo WinUcSlabInfo
        {
            get
            {
                if (_ucSlabInfo == null)
                    _ucSlabInfo = new UcSlabInfo();
                return _ucSlabInfo;
            }
        }

        public UcSlabInfo()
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
                cols.ColumnName = cols.Caption;
            }

            // Filled from the column renamed to the 规格 header, so the rename above must come
            // first. A table without that header throws on lookup.
            dt.Columns.Add(new DataColumn("GG", typeof(System.Byte[])));
            foreach (DataRow item in dt.Rows)
            {
                item["GG"] = ComMethod.ImageToByte(CommonBusData.ConvertStringToBitmap(new System.Drawing.Size(80, 22), item["规格"].ToString()));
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
