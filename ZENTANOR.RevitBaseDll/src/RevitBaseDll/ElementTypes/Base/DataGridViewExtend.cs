/*
 * Extension methods that bind a DataGridView to a parameter schema and a value dictionary.
 * LoadETypeBaseSchema builds one row per shown parameter, filling the NameShowUse, NameInRevit and
 * Value columns. SetETypeBaseData fills Value from a dictionary keyed by NameInRevit, and
 * GetETypeBaseData reads the values back the same way. The grid must already define those three
 * columns, with Value cells of type DataGridViewComboBoxCellExtend, and rows are matched to data
 * only through the NameInRevit text.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.ZentanorElementTypes;

namespace ZENTANOR.RevitBaseDll.ElementTypes.Base
{
    public static class DataGridViewExtend
    {
        public static void LoadETypeBaseSchema(this DataGridView dGv, List<ParameterSchema> pSchemas)
        {
            // Clearing first means a repeated load replaces the rows instead of appending to them.
            dGv.Rows.Clear();
            foreach (ParameterSchema pSchema in pSchemas)
            {
                // Only writable parameters in the Type group get a row; others are never shown or
                // returned by GetETypeBaseData.
                if (pSchema.ParameterGroup == ParameterGroup.Type && !pSchema.ReadOnly)
                {
                    int rowIndex = dGv.Rows.Add();
                    DataGridViewTextBoxCell cellNameShowUse = (DataGridViewTextBoxCell)dGv.Rows[rowIndex].Cells["NameShowUse"];
                    cellNameShowUse.Value = pSchema.DisplayName;
                    DataGridViewTextBoxCell cellName = (DataGridViewTextBoxCell)dGv.Rows[rowIndex].Cells["NameInRevit"];
                    cellName.Value = pSchema.Name;

                    DataGridViewComboBoxCellExtend cellvalue =(DataGridViewComboBoxCellExtend) dGv.Rows[rowIndex].Cells["Value"];
                    if (pSchema.Options != null)
                    {
                        cellvalue.Items.AddRange(pSchema.Options);
                    }
                    cellvalue.AutoComplete = false;
                }
            }
        }

        public static void SetETypeBaseData(this DataGridView dGv, Dictionary<string, object> dic)
        {
            // An empty dictionary leaves every Value cell untouched rather than failing on the
            // first lookup.
            if (dic.Count == 0)
            {
                return;
            }
            for (int i = 0; i < dGv.Rows.Count; i++)
            {
                // Every row's NameInRevit must be a key of dic, or the indexer throws
                // KeyNotFoundException; a null cell value throws on ToString.
                string key = dGv.Rows[i].Cells["NameInRevit"].Value.ToString();
                dGv.Rows[i].Cells["Value"].Value = dic[key];
            }
        }

        public static Dictionary<string, object> GetETypeBaseData(this DataGridView dGv)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            for (int i = 0; i < dGv.Rows.Count; i++)
            {
                // Dictionary.Add throws on a repeated NameInRevit, so names must be unique across
                // rows.
                dic.Add( dGv.Rows[i].Cells["NameInRevit"].Value.ToString(),  dGv.Rows[i].Cells["Value"].Value);
            }
            return dic;
        }

        /// <summary>
        /// Returns the index of the first row whose cellName cell text equals cellValue (ordinal,
        /// case-sensitive), or -1 when none does; every row must hold a non-null value in that
        /// column.
        /// </summary>
        public static int IndexOfRow(this DataGridView dGv, string cellName, string cellValue)
        {
            int index = -1;
            for (int i = 0; i < dGv.Rows.Count; i++)
            {
                string strName = dGv.Rows[i].Cells[cellName].Value.ToString();
                if (strName == cellValue)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }
    }
}
