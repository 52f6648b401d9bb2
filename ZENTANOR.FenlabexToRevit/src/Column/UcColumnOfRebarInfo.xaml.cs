/*
 * Shows a DataTable in the WPF grid dataGrid1. Both entry points copy the incoming table, rename
 * each column to its caption and bind the copy's default view as the grid's source, replacing any
 * earlier rows; a null table leaves the grid as it was.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Data;

namespace ZENTANOR.FenlabexToRevit.Column
{
    /// <summary>
    /// 钢筋信息
    /// </summary>
    public partial class UcColumnOfRebarInfo : ShowData
    {
        #region 构造函数

        /// <summary>
        /// 初始化 UcColumnOfRebarInfo 类实例
        /// </summary>
        public UcColumnOfRebarInfo()
        {
            InitializeComponent();           
        }

        #endregion 构造函数

        #region 绘制表

        public void ShowData(System.Data.DataTable showTable, List<string> caption)
        {
            if (showTable != null)
            {
                // The copy keeps the caller's table unchanged, because ShowDataForDataGrid renames
                // columns on whatever table it receives.
                ShowDataForDataGrid(showTable.Copy());
            }
        }

        /// <summary>
        /// 生成数据表
        /// </summary>
        /// <param name="dt"></param>
        private void ShowDataForDataGrid(System.Data.DataTable dt)
        {
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                dt.Columns[i].ColumnName = dt.Columns[i].Caption;
            }
            dataGrid1.ItemsSource = dt.DefaultView;
        }

        /// <summary>
        /// Takes the same null check, copy and bind path as ShowData.
        /// </summary>
        public override void Show(System.Data.DataTable dtTable)
        {
            if (dtTable != null)
            {
                ShowDataForDataGrid(dtTable.Copy());
            }
        }
        #endregion        
    }
}
