/*
 * Fills a DataGridView from a view of column records, adding one grid row per record. Each row's
 * text cell gets the column name with its display name as tooltip. Its combo cell gets the
 * comma-separated Option values as items and DefaultValue as the selection. The grid must already
 * define columns named ColumnName and DefaultValue, the latter holding
 * DataGridViewComboBoxCellExtend cells.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZENTANOR.DotNetDll;

namespace SolroNex
{
    public static class DataGridViewExtend
    {
        /// <summary>
        /// 从数据库中加载表格列数据，填充表格，设置表格样式
        /// </summary>
        /// <param name="dGV">主调表格</param>
        /// <param name="dataSource">数据源</param>
        public static void LoadFromDB(this DataGridView dGV, DataView dataSource)
        {
            //设置表格编辑状态，编辑控件单点即显示
            dGV.EditMode = DataGridViewEditMode.EditOnEnter;
            dGV.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataTable dt = dataSource.ToTable();
            // An empty source returns before Rows.Clear, so the grid keeps its current rows.
            if (dt != null && dt.Rows.Count > 0)
            {
                dGV.Rows.Clear();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    dGV.Rows.Add();
                    DataGridViewTextBoxCell textCell = dGV.Rows[i].Cells["ColumnName"] as DataGridViewTextBoxCell;
                    textCell.Value = dr["ColumnName"].ToString();
                    textCell.ToolTipText = dr["ColumnDisplayName"].ToString();
                    DataGridViewComboBoxCellExtend cell = dGV.Rows[i].Cells["DefaultValue"] as DataGridViewComboBoxCellExtend;
                    // An Option value of "a,b" adds the items "a" and "b"; an empty value adds one
                    // empty item.
                    cell.Items.AddRange(dr["Option"].ToString().Split(new char[] { ',' }));
                    cell.Value = dr["DefaultValue"].ToString();
                    cell.AutoComplete = false;
                }
            }
        }
    }
}
