/*
 * Shows a column table in a WPF data grid through one lazily created control. Both Show and
 * ShowData pass a copy of the table to a shared routine. That routine renames the columns to their
 * captions and adds four byte array columns holding pictures drawn from the text of four rebar
 * columns. It then fills the Special item list and binds the grid.
 */
using System.Data;
using System.Windows.Controls;
using ZENTANOR.DotNetDll;
using ZENTANOR.PribeVo;

namespace ZENTANOR.FenlabexToRevit.Column
{
    // UcColumnInfo.xaml 的交互逻辑
    public partial class UcColumnInfo : ShowData
    {
        private static UcColumnInfo _ucColumnInfo;
        public UcColumnInfo()
        {
            InitializeComponent();
        }

        public static UcColumnInfo WinColumnInfo
        {
            // Created on first access and reused after, so every caller shares the same control
            // and grid.
            get { return _ucColumnInfo ?? (_ucColumnInfo = new UcColumnInfo()); }
        }

        public void ShowData(DataTable showTable, System.Collections.Generic.List<string> caption)
        {
            if (showTable != null)
            {
                // Working on a copy keeps the caller's table free of the renames and added
                // columns.
                ShowDataForDataGrid(showTable.Copy());
            }
        }

        private void ShowDataForDataGrid(DataTable dt)
        {
            foreach (DataColumn column in dt.Columns)
            {
                // The lookups by caption below depend on this rename. A column with no caption
                // keeps its name, and two equal captions would make the rename throw.
                column.ColumnName = column.Caption;
            }
            dt.Columns.Add(new DataColumn("JJ", typeof(byte[])));
            dt.Columns.Add(new DataColumn("BZJ", typeof(byte[])));
            dt.Columns.Add(new DataColumn("HZJ", typeof(byte[])));
            dt.Columns.Add(new DataColumn("GJ", typeof(byte[])));
            foreach (DataRow dataColumn in dt.Rows)
            {
                dataColumn["JJ"] = ComMethod.ImageToByte(CommonBusData.ConvertStringToBitmap(new System.Drawing.Size(80, 22), dataColumn["角筋"].ToString()));
                dataColumn["BZJ"] = ComMethod.ImageToByte(CommonBusData.ConvertStringToBitmap(new System.Drawing.Size(80, 22), dataColumn["b边纵筋"].ToString()));
                dataColumn["HZJ"] = ComMethod.ImageToByte(CommonBusData.ConvertStringToBitmap(new System.Drawing.Size(80, 22), dataColumn["h边纵筋"].ToString()));
                dataColumn["GJ"] = ComMethod.ImageToByte(CommonBusData.ConvertStringToBitmap(new System.Drawing.Size(120, 22), dataColumn["箍筋"].ToString()));
            }
            Special.ItemsSource = new[] { "标准柱", "变截面柱", "上柱筋>下柱", "下柱筋>上柱", "上柱筋直径>下柱", "越层柱", "梁上柱", "墙上柱", "连端柱" };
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
