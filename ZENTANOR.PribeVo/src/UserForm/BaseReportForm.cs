/*
 * Supplies the bottom of the report form hierarchy, a Windows Forms form that later grid and
 * summary forms derive from, plus two helpers used by derived reports: a fixed queue of field and
 * label pairs, and a per-row multiplier that EntitySimpleForm uses in its counted totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using C1.Win.C1FlexGrid;

namespace ZENTANOR.PribeVo.UserForm
{
    #region 导出基类
    public class ReportsExportBase : Form
    {
        private void ShowMessage(String strMessage)
        {


        }


    }
    #endregion
    /// <summary>
    /// 报表基类
    /// </summary>
    public class ReportBaseForm : ReportsExportBase
    {
        public ReportBaseForm()
        {
            
        }
        /// <summary>
        /// Each call builds a new queue, so a caller can dequeue it fully without affecting later
        /// calls. It holds 20 comma-separated "field,label" strings in FIFO order: DField1 to
        /// DField19 pair with Line46 down to Line28, and DField20 pairs with Line55.
        /// </summary>
        protected Queue GetFieldQueue()
        {
            Queue myFieldFormula = new Queue();
            myFieldFormula.Enqueue("DField1,Line46");
            myFieldFormula.Enqueue("DField2,Line45");
            myFieldFormula.Enqueue("DField3,Line44");
            myFieldFormula.Enqueue("DField4,Line43");
            myFieldFormula.Enqueue("DField5,Line42");
            myFieldFormula.Enqueue("DField6,Line41");
            myFieldFormula.Enqueue("DField7,Line40");
            myFieldFormula.Enqueue("DField8,Line39");
            myFieldFormula.Enqueue("DField9,Line38");
            myFieldFormula.Enqueue("DField10,Line37");
            myFieldFormula.Enqueue("DField11,Line36");
            myFieldFormula.Enqueue("DField12,Line35");
            myFieldFormula.Enqueue("DField13,Line34");
            myFieldFormula.Enqueue("DField14,Line33");
            myFieldFormula.Enqueue("DField15,Line32");
            myFieldFormula.Enqueue("DField16,Line31");
            myFieldFormula.Enqueue("DField17,Line30");
            myFieldFormula.Enqueue("DField18,Line29");
            myFieldFormula.Enqueue("DField19,Line28");
            myFieldFormula.Enqueue("DField20,Line55");

            return myFieldFormula;
        }

        /// <summary>
        /// 获取根数乘法
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public double GetMutl(DataRow row)
        {
            // The row is not read and the result is always 1, so in EntitySimpleForm's counted
            // path this factor leaves length and weight unchanged.
            double douValue = 1;


          return douValue;
        }
    }
}
