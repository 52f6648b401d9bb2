/*
 * Shows beam rebar data in a grid. Show or ShowData copies the table, renames each column to its
 * caption, adds nine byte-array columns holding each row's rebar text drawn as a bitmap, and binds
 * the copy's default view to dataGrid1. WinBeamInfo returns one shared instance.
 */
using System.Data;
using System.Collections.Generic;
using System.Windows.Controls;
using ZENTANOR.DotNetDll;
using ZENTANOR.PribeVo;

namespace ZENTANOR.FenlabexToRevit.Beam
{
    /// <summary>
    ///ucBeamInfo.xaml 的交互逻辑
    /// </summary>
    public partial class UcBeamInfo : ShowData
    {
        static UcBeamInfo m_ucBeamInfo = null;

        public static UcBeamInfo WinBeamInfo
        {
            get
            {
                // The instance is built on first read and the same one is returned afterwards, so
                // every caller fills the same grid.
                if (m_ucBeamInfo == null)
                    m_ucBeamInfo = new UcBeamInfo();
                return m_ucBeamInfo;
            }
        }

        public UcBeamInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null table is ignored. Working on a copy keeps the caller's table free of the renamed
        /// and added columns.
        /// </summary>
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
                // Caption falls back to ColumnName when it was never set, so such columns keep
                // their name. Two equal captions make this rename throw a duplicate-name
                // exception.
                cols.ColumnName = cols.Caption;
            }

            // The row loop below reads the source text by the renamed headers, so the renaming
            // must run first. A table lacking any of those headers throws on lookup.
            dt.Columns.Add(new DataColumn("SBTCJ", typeof(System.Byte[])));
            dt.Columns.Add(new DataColumn("ZZZSBZJ", typeof(System.Byte[])));
            dt.Columns.Add(new DataColumn("YZZSBZJ", typeof(System.Byte[])));
            dt.Columns.Add(new DataColumn("XBZJ", typeof(System.Byte[])));
            dt.Columns.Add(new DataColumn("YJ", typeof(System.Byte[])));
            dt.Columns.Add(new DataColumn("GJ", typeof(System.Byte[])));
            dt.Columns.Add(new DataColumn("JLJ", typeof(System.Byte[])));
            dt.Columns.Add(new DataColumn("FJDJ", typeof(System.Byte[])));
            dt.Columns.Add(new DataColumn("FJGJ", typeof(System.Byte[])));
            
            foreach (DataRow item in dt.Rows)
            {
                // Each text becomes an 80 by 22 bitmap stored as bytes. A DBNull cell renders as
                // empty text through either ToString or concatenation with an empty string.
                item["SBTCJ"] = ComMethod.ImageToByte(CommonBusData.ConvertStringToBitmap(new System.Drawing.Size(80, 22), item["上部通长筋"].ToString()));
                item["ZZZSBZJ"] = ComMethod.ImageToByte(CommonBusData.ConvertStringToBitmap(new System.Drawing.Size(80, 22), item["左支座上部纵筋"] +""));
                item["YZZSBZJ"] = ComMethod.ImageToByte(CommonBusData.ConvertStringToBitmap(new System.Drawing.Size(80, 22), item["右支座上部纵筋"] + ""));
                item["XBZJ"] = ComMethod.ImageToByte(CommonBusData.ConvertStringToBitmap(new System.Drawing.Size(80, 22), item["下部纵筋"].ToString()));
                item["YJ"] = ComMethod.ImageToByte(CommonBusData.ConvertStringToBitmap(new System.Drawing.Size(80, 22), item["腰筋"].ToString()));
                // This column alone gets a wider 120 by 22 bitmap.
                item["GJ"] = ComMethod.ImageToByte(CommonBusData.ConvertStringToBitmap(new System.Drawing.Size(120, 22), item["箍筋"].ToString()));
                item["JLJ"] = ComMethod.ImageToByte(CommonBusData.ConvertStringToBitmap(new System.Drawing.Size(80, 22), item["架立筋"].ToString()));
                item["FJDJ"] = ComMethod.ImageToByte(CommonBusData.ConvertStringToBitmap(new System.Drawing.Size(80, 22), item["附加吊筋"].ToString()));
                item["FJGJ"] = ComMethod.ImageToByte(CommonBusData.ConvertStringToBitmap(new System.Drawing.Size(80, 22), item["附加箍筋"].ToString()));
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
