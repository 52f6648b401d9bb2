/*
 * Loads a DataSet from Tables.xml, which sits in the parent of the folder holding the assembly
 * that defines Form1, and serves rows of its "Tables" and "Columns" tables through filtered views.
 * The private constructor runs once, when the static Instance field is first set up, so every
 * caller shares one loaded DataSet. Each filter doubles single quotes in its arguments and treats
 * null as an empty string. Dispose writes the whole set, schema included, back to the same file,
 * but only if it holds unaccepted changes.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

namespace SolroNex
{
    public class DBManage : IDisposable
    {
        private string strDBFilePath;
        private DataSet m_DataSet = new DataSet();
        private DataTable m_Tables;
        private DataTable m_Columns;

        private DBManage()
        {
            strDBFilePath = Path.GetDirectoryName(Assembly.GetAssembly(typeof(Form1)).Location);
            // Moves up one folder: an assembly in ...\App\bin makes the file read
            // ...\App\Tables.xml.
            strDBFilePath = Directory.GetParent(strDBFilePath).FullName;
            m_DataSet.ReadXml(strDBFilePath + "\\Tables.xml", XmlReadMode.ReadSchema);
            m_Tables = m_DataSet.Tables["Tables"]; 
            m_Columns = m_DataSet.Tables["Columns"];
        }

        public static readonly DBManage Instance = new DBManage();

        /// <summary>
        /// 根据表名获取相关列数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>多行多列</returns>
        public DataView GetTableColumns(string tableName)
        {
            DataView dv = new DataView(m_Columns);
            dv.RowFilter = "TableName = '" + (tableName ?? "").Replace("'", "''") + "'";
            return dv;
        }

        /// <summary>
        /// 根据表名、类型获取相关列数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnUse">使用场景</param>
        /// <returns>多行多列</returns>
        public DataView GetTableColumns(string tableName,string columnUse)
        {
            // Unlike the other overload, this sets the table's shared DefaultView, so each call
            // also changes the filter of any view this method returned before. An empty columnUse
            // gives LIKE '%%', which matches every row of that table whose ColumnUse is not null.
            m_Columns.DefaultView.RowFilter = "TableName = '" + (tableName ?? "").Replace("'", "''") + "' AND ColumnUse LIKE '%" + (columnUse ?? "").Replace("'", "''") + "%'";
            return m_Columns.DefaultView;
        }

        /// <summary>
        /// 根据表名获取表格参数
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>数据表</returns>
        public DataTable GetTableParameters(string tableName)
        {
            DataView dv = new DataView(m_Tables);
            dv.RowFilter = "TableName = '" + (tableName ?? "").Replace("'", "''") + "'";
            // ToTable returns a detached copy, so edits to the result never reach m_Tables or the
            // saved file.
            return dv.ToTable();
        }

        #region IDisposable 成员

        public void Dispose()
        {
            MessageBox.Show("Dispose");
            // Only added, edited or deleted rows since load or the last AcceptChanges trigger a
            // rewrite of the file.
            if (m_DataSet.HasChanges())
            {
                m_DataSet.AcceptChanges();
                m_DataSet.WriteXml(this.strDBFilePath + "\\Tables.xml", XmlWriteMode.WriteSchema);
            }
        }

        #endregion
    }
}
