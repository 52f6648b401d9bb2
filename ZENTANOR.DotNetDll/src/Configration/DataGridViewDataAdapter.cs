using System;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.Configration
{
    /// <summary>
    /// DataGridView: the data is the text of every cell, row by row (the new-row line left out).
    /// Restoring writes the texts back into the rows, adding rows that are missing.
    /// </summary>
    public class DataGridViewDataAdapter : IControlDataAdapter
    {
        private static readonly Type __ControlType = typeof(DataGridView);

        public virtual Type ControlType
        {
            get { return __ControlType; }
        }

        public virtual object GetCtrlData(Control control)
        {
            if (control == null) { throw new ArgumentNullException(); }
            DataGridView grid = control as DataGridView;
            if (grid == null) { throw new InvalidOperationException(); }

            int count = grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0);
            string[][] rows = new string[Math.Max(count, 0)][];
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = new string[grid.Columns.Count];
                for (int j = 0; j < grid.Columns.Count; j++)
                {
                    object value = grid.Rows[i].Cells[j].Value;
                    rows[i][j] = value == null ? null : value.ToString();
                }
            }
            return rows;
        }

        /// <summary>
        /// False when the value is not such data or the grid is bound to a data source.
        /// </summary>
        public virtual bool SetCtrlData(Control control, object value)
        {
            if (control == null) { throw new ArgumentNullException(); }
            DataGridView grid = control as DataGridView;
            if (grid == null) { throw new InvalidOperationException(); }
            string[][] rows = value as string[][];
            if (rows == null || grid.DataSource != null)
            {
                return false;
            }
            int count = grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0);
            for (int i = 0; i < rows.Length; i++)
            {
                if (i >= count)
                {
                    grid.Rows.Add();
                }
                for (int j = 0; j < rows[i].Length && j < grid.Columns.Count; j++)
                {
                    grid.Rows[i].Cells[j].Value = rows[i][j];
                }
            }
            return true;
        }
    }
}
