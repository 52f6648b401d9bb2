/*
 * Merges rebar rows into one summary row per grade and diameter, summing length and weight per row
 * and as grand totals, and shows the result in a grid on this form. InitViewer can be called
 * several times with isEnd false to add more rows to the same table and key map; the call with
 * isEnd true renumbers the rows, sets number formats and hands the table to GridBase.CreateGrid.
 * CreateGrid clears the grand totals and formats after building, but the summary table and
 * RowsTable are not cleared, so a later pass adds onto the same summary rows. AddNewRow keeps the
 * table sorted by grade and then diameter as rows are created. GetSamCount is a virtual per-row
 * multiplier used only when rows are counted.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Collections;
using System.Data.SqlTypes;

using static ZENTANOR.PribeVo.DataModel.SerialDataBase;

namespace ZENTANOR.PribeVo.UserForm
{
    /// <summary>
    /// 实体材料报表基类,给实体钢筋、混凝土、电梯报表使用
    /// </summary>
    public class EntitySimpleForm : GridBase
    {
        /// <summary>
        /// The one summary table for the form's lifetime; every InitViewer call adds to it and the
        /// final call displays it.
        /// </summary>
        private BeamRebarSimpleDataDataTable dtSimpleData = new BeamRebarSimpleDataDataTable();
        /// <summary>
        /// Maps grade text concatenated with the diameter's ToString to its summary row; for
        /// example grade "B" and diameter 16 give the key "B16". A key that is found means the row
        /// is merged rather than created.
        /// </summary>
        protected Hashtable RowsTable = new Hashtable();
        /// <summary>
        /// 构造函数
        /// </summary>
        public EntitySimpleForm()
        {
            // The grid built at the end is placed directly on this form.
            this.PlParent1 = this;
            // FormatData applies these alignments and then clears the list, so they take effect on
            // the first grid this form builds.
            this.TextAlignList.Add("Index", TextAlignOptions.Conter);
            this.TextAlignList.Add("RebarGrade", TextAlignOptions.Conter);
            this.TextAlignList.Add("RebarDia", TextAlignOptions.Conter);
        }
        /// <summary>
        /// 用查询出来的数据集来生成Grid列表数据
        /// </summary>
        /// <param name="rows">查询出来的数据行</param>
        /// <param name="HasCount">是否按根数计算</param>
        /// <param name="isEnd">是否最后一次调用</param>
        protected void InitViewer(DataRow[] rows, bool HasCount, bool isEnd)
        {
            // Any exception, such as a missing column, a DBNull value or a column of another
            // numeric type, stops processing of the remaining rows and shows the message and stack
            // trace. Rows already merged stay in the table.
            try
            {
                string strRebarGrade = "";
                double douRebarDia = 0;
                BeamRebarSimpleDataRow drSimpleData = null;
                double douLength = 0;
                double douWeight = 0;

                string strRemark = string.Empty;

                // In counted mode each source row stands for Count pieces and is further scaled by
                // GetMutl and GetSamCount. Otherwise the stored totals are used as they are.
                if (HasCount)
                {
                    foreach (DataRow curRow in rows)
                    {
                        strRebarGrade = curRow["RebarGrade"].ToString();
                        // The unboxing casts need the column to hold exactly double (and int for
                        // Count); any other type throws InvalidCastException, which is caught
                        // below.
                        douRebarDia = (double)curRow["RebarDia"];
                        Int32 iCount = (int)curRow["Count"];
                        // Example: TotalLength 2500, Count 4, GetMutl 1, GetSamCount 1 give 2500 *
                        // 4 * 1 / 1000 * 1 = 10. Weight is scaled the same way but is not divided
                        // by 1000.
                        douLength = (double)curRow["TotalLength"] * iCount * GetMutl(curRow) / 1000 * GetSamCount(curRow);
                        douWeight = (double)curRow["TotalWeight"] * iCount * GetMutl(curRow) * GetSamCount(curRow);
                        if (RowsTable[strRebarGrade + douRebarDia.ToString()] != null)
                        {
                            drSimpleData = (BeamRebarSimpleDataRow)RowsTable[strRebarGrade + douRebarDia.ToString()];
                            // The stored length and weight are rounded to two decimals after every
                            // merge. The grand totals fed to AddSumValue use the unrounded values,
                            // so they can differ slightly from the sum of the displayed rows.
                            drSimpleData.Length = Math.Round(drSimpleData.Length + douLength, 2);
                            drSimpleData.Weight = Math.Round(drSimpleData.Weight + douWeight, 2);

                            strRemark = curRow["Remark"].ToString();
                            // Remarks merge by containment. If the existing remark already
                            // contains the new one, nothing changes. If the new remark contains
                            // the existing one, it replaces it: "A" then "AB" gives "AB".
                            // Otherwise the new remark is appended: "A" then "C" gives "AC". An
                            // empty existing remark is always replaced, and an empty new remark
                            // never changes anything. Only this path trims the new remark for the
                            // check; the appended text is untrimmed.
                            if (drSimpleData.Remark.IndexOf(strRemark.Trim()) < 0)
                            {
                                if (strRemark.IndexOf(drSimpleData.Remark) < 0)
                                {
                                    drSimpleData.Remark += strRemark;
                                }
                                else
                                {
                                    drSimpleData.Remark = strRemark;
                                }
                            }
                        }
                        else
                        {
                            // The Index is a placeholder, the row count before insertion. Sorted
                            // insertion can make it stale, so the final pass renumbers all rows.
                            drSimpleData = dtSimpleData.NewBeamRebarSimpleDataRow();
                            drSimpleData.Index = dtSimpleData.Rows.Count.ToString();
                            drSimpleData.RebarGrade = strRebarGrade;
                            drSimpleData.RebarDia = douRebarDia;
                            drSimpleData.Length = Math.Round(douLength, 2);
                            // The unit weight is looked up from the diameter, rounded to two
                            // decimals, and set only when the row is created.
                            drSimpleData.PjWeight = Math.Round(CommonBusData.GetRebarUnitWeight(drSimpleData.RebarDia), 2);
                            drSimpleData.Weight = Math.Round(douWeight, 2);

                            drSimpleData.Remark = curRow["Remark"].ToString();

                            // The row is registered under its key before insertion, so later rows
                            // with the same grade and diameter merge into it.
                            RowsTable[strRebarGrade + douRebarDia.ToString()] = drSimpleData;
                            // The row is inserted at its sorted position rather than appended.
                            this.AddNewRow(dtSimpleData, drSimpleData);
                        }
                        // Grand totals grow once per source row, whether it was merged or created.
                        AddSumValue("Length", douLength);
                        AddSumValue("Weight", douWeight);
                    }
                }
                else
                {
                    // Uncounted mode uses the totals directly; TotalLength 2500 becomes 2.5 and
                    // weight is unchanged.
                    foreach (DataRow curRow in rows)
                    {
                        strRebarGrade = curRow["RebarGrade"].ToString();
                        douRebarDia = (double)curRow["RebarDia"];
                        douLength = ((double)curRow["TotalLength"]) / 1000;
                        douWeight = (double)curRow["TotalWeight"];

                        if (RowsTable[strRebarGrade + douRebarDia.ToString()] != null)
                        {
                            drSimpleData = (BeamRebarSimpleDataRow)RowsTable[strRebarGrade + douRebarDia.ToString()];
                            drSimpleData.Length = Math.Round(drSimpleData.Length + douLength, 2);
                            drSimpleData.Weight = Math.Round(drSimpleData.Weight + douWeight, 2);

                            strRemark = curRow["Remark"].ToString();
                            if (drSimpleData.Remark.IndexOf(strRemark) < 0)
                            {
                                if (strRemark.IndexOf(drSimpleData.Remark) < 0)
                                {
                                    drSimpleData.Remark += strRemark;
                                }
                                else {
                                    drSimpleData.Remark = strRemark;
                                }
                            }
                        }
                        else
                        {
                            drSimpleData = dtSimpleData.NewBeamRebarSimpleDataRow();
                            drSimpleData.Index = dtSimpleData.Rows.Count.ToString();
                            drSimpleData.RebarGrade = strRebarGrade;
                            drSimpleData.RebarDia = douRebarDia;
                            drSimpleData.Length = Math.Round(douLength, 2);
                            drSimpleData.PjWeight = Math.Round(CommonBusData.GetRebarUnitWeight(drSimpleData.RebarDia), 2);
                            drSimpleData.Weight = Math.Round(douWeight, 2);

                            drSimpleData.Remark = curRow["Remark"].ToString();

                            RowsTable[strRebarGrade + douRebarDia.ToString()] = drSimpleData;
                            this.AddNewRow(dtSimpleData, drSimpleData);
                        }
                        AddSumValue("Length", douLength);
                        AddSumValue("Weight", douWeight);
                    }
                }
                if (isEnd)
                {
                    // These formats are stored in FieldFormat and applied to the grid columns
                    // inside CreateGrid.
                    SetFieldFormat("Length", "F2");
                    SetFieldFormat("PjWeight", "F2");
                    SetFieldFormat("Weight", "F2");
                    // Renumbers the rows 1-based in their final sorted order. For example, after
                    // (B,10) and (B,16) are added and (B,12) is inserted between them, the
                    // placeholders 0, 1, 2 become 1, 3, 2 in display order until this loop fixes
                    // them.
                    for (int iNum = 0; iNum < dtSimpleData.Rows.Count; iNum++)
                    {
                        dtSimpleData[iNum]["Index"] = iNum + 1;
                    }
                    // CreateGrid clears the grand totals and field formats afterwards, so a later
                    // pass starts new totals over the same summary rows.
                    CreateGrid(dtSimpleData, PlParent1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// 将新一行插入到Dt中，排序位置插入
        /// </summary>
        /// <param name="dtSimpleData">表</param>
        /// <param name="drSimpleData">行</param>
        private void AddNewRow(BeamRebarSimpleDataDataTable dtSimpleData, BeamRebarSimpleDataRow drSimpleData)
        {
            // A linear scan keeps the table ordered by grade (string CompareTo, which is
            // culture-sensitive) and then by ascending diameter, assuming the table is already in
            // that order. The new row goes before the first row of the same grade with a larger
            // diameter, or before the first row whose grade sorts after its own; otherwise it is
            // appended. Example: with (B,10), (B,16), (C,8), inserting (B,12) lands at index 1 and
            // (A,20) lands at index 0. Equal grade and diameter never reach here from InitViewer,
            // because RowsTable merges them.
            for (int i = 0; i < dtSimpleData.Rows.Count; i++)
            {
                if (dtSimpleData[i].RebarGrade == drSimpleData.RebarGrade)
                {
                    if (drSimpleData.RebarDia < dtSimpleData[i].RebarDia)
                    {
                        dtSimpleData.Rows.InsertAt(drSimpleData, i);
                        return;
                    }
                }
                else if (dtSimpleData[i].RebarGrade.CompareTo(drSimpleData.RebarGrade) > 0)
                {
                    dtSimpleData.Rows.InsertAt(drSimpleData, i);
                    return;
                }
            }
            dtSimpleData.Rows.Add(drSimpleData);
        }

        /// <summary>
        /// A per-row multiplier that subclasses can override; it is used only in InitViewer's
        /// counted path. The default of 1 leaves values unchanged.
        /// </summary>
        public virtual int GetSamCount(DataRow row){
            return  1;
        }
    }
}
