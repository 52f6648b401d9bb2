/*
 * Builds a summary grid of rebar totals in which each distinct grade and diameter pair becomes its
 * own numeric column. InitReportViewer walks the project rows and asks the overridable GetNewRow
 * for the row to accumulate into and GetTotalValue for the amount. It adds that amount both to the
 * rebar column and to TotalLength. SetFieldName then sets captions, alignment and removed columns
 * by ReportType. The rebar columns are moved ahead of TotalLength, and the table goes to
 * CreateGrid on the panel chosen by length or weight mode.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZENTANOR.EvlaTo;

using ZENTANOR.DotNetDll;
using ZENTANOR.PribeVo.DataModel;
using System.Collections;

namespace ZENTANOR.PribeVo.UserForm
{
	public class EntityCDataForm:GridBase
	{
        protected Hashtable SerialTable = new Hashtable();
        protected Hashtable FieldTable = new Hashtable();

        public EntityCDataForm()
		{
		}

        protected void InitReportViewer(DataRow[] ProjectRows, TotalType typeTotalData)
        {
            SerialDataBase dataSerialDb = new SerialDataBase();
            SerialDataBase.BeamRebarCLengthDataRow BeamRebarRow = null;

            string sTotalValue = "";
            string sCaption = "";
            // SerialTable and DoubleList2 are cleared before the panel check, so an early return
            // still leaves both empty.
            SerialTable.Clear();
            DoubleList2.Clear();
            // Constant divides every amount: 1000 in length mode and 1 in weight mode. For
            // example, a GetTotalValue result of 2500 adds 2.5 in length mode and 2500 in weight
            // mode.
            int Constant = 1;
            if (typeTotalData == TotalType.Length)
            {
                // Length mode needs PlParent1 and weight mode needs PlParent2; without that panel
                // nothing is built and no message is shown.
                if (PlParent1 == null)
                {
                    return ;
                }
                sTotalValue = "TotalLength";
                sCaption = "长度合计m";
                Constant = 1000;
            }
            else
            {
                if (PlParent2 == null)
                {
                    return ;
                }
                sTotalValue = "TotalWeight";
                sCaption = "重量合计kg";
                Constant = 1;
            }

            string strRebarGrade = "";

            try
            {
                GetFieldQueue();       //获取字段列表信息

                string colName;
                double rebarValue;
                foreach (DataRow drProject in ProjectRows)
                {
                    // GetNewRow chooses the row that receives this project row's amount. The base
                    // version returns a new row on every call, so totals collect across project
                    // rows only when an override hands back the same row.
                    BeamRebarRow = GetNewRow(drProject, dataSerialDb);
                    ///----------------------------------------------钢筋属性信息
                    strRebarGrade = drProject["RebarGrade"].ToString();             //获取钢筋等级
                    // Project rows with an empty RebarGrade are skipped and add nothing to any
                    // column or sum.
                    if (strRebarGrade.Length != 0)
                    {
                        colName = "";
                        colName = CommonBusData.GetRebarFlag(strRebarGrade, drProject["RebarDia"].ToString());
                        // DoubleList2 records rebar columns in first-seen order, so a grade and
                        // diameter pair gets exactly one column however many rows carry it.
                        if (!DoubleList2.Contains(colName))
                        {
                            dataSerialDb.Tables["BeamRebarCLengthData"].Columns.Add(colName, typeof(Double));
                            AddDoubleList(DoubleList2, colName);
                            SetFieldFormat(colName, "F2");
                        }

                        rebarValue = GetTotalValue(drProject, sTotalValue);

                        // An unset cell reads as an empty string, so the first amount is stored as
                        // is and later ones are added. For example, 1.25 already present plus
                        // 2500/1000 gives 3.75, rounded to two decimals after each addition.
                        BeamRebarRow[colName] = Math.Round(BeamRebarRow[colName].ToString() != "" ? (double)BeamRebarRow[colName] + rebarValue / Constant : rebarValue / Constant, 2);
                        // Both modes write the running total into TotalLength; only the caption
                        // set after the loop tells length from weight.
                        BeamRebarRow.TotalLength = Math.Round(BeamRebarRow.TotalLength + (rebarValue / Constant), 2);
                        // The same divided amount is passed to AddSumValue under the rebar column
                        // name and under TotalLength.
                        AddSumValue(colName, rebarValue / Constant);
                        AddSumValue("TotalLength", rebarValue / Constant);
                    }
                }

                dataSerialDb.BeamRebarCLengthData.Columns["TotalLength"].Caption = sCaption;

                SetFieldName(dataSerialDb.BeamRebarCLengthData);

                // Rebar columns are placed from TotalLength's old position onward in first-seen
                // order, then TotalLength is moved last. For example, with TotalLength at ordinal
                // 5 and columns A and B, A takes 5, B takes 6 and TotalLength ends after them.
                int sumColumndIndex = dataSerialDb.BeamRebarCLengthData.Columns["TotalLength"].Ordinal;
                for (int i = 0; i < DoubleList2.Count; i++)
                {
                    dataSerialDb.BeamRebarCLengthData.Columns[(string)DoubleList2[i]].SetOrdinal(sumColumndIndex + i);
                }
                dataSerialDb.BeamRebarCLengthData.Columns["TotalLength"].SetOrdinal(dataSerialDb.BeamRebarCLengthData.Columns.Count - 1);
                if (typeTotalData == TotalType.Length)
                {
                    CreateGrid(dataSerialDb.BeamRebarCLengthData, PlParent1);
                }
                else
                {
                    CreateGrid(dataSerialDb.BeamRebarCLengthData, PlParent2);
                }
            }
            catch (Exception e)
            {
                // Any failure while reading, building or reordering is shown with its stack trace,
                // and the method stops there.
                MessageBox.Show(e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// 子类须实现此方法
        /// </summary>
        /// <param name="ProjectRow"></param>
        /// <param name="strSourceDataField"></param>
        /// <returns></returns>
        public virtual double GetTotalValue(DataRow ProjectRow, string strSourceDataField)
        {
            // The base returns 0, so without an override every rebar cell and every total stays at
            // 0.
            return 0;
        }
        #region 列数据格式设置
        /// <summary>
        /// 1、添加字段对照；2、设置水平对齐方式
        /// </summary>
        /// <param name="dtView"></param>
        private void SetFieldName(DataTable dtView)
        {
            try
            {
                // Report types other than the four handled leave captions, columns and alignment
                // unchanged. Columns.Remove throws when a column is already gone, so a second call
                // on the same table ends in the message box.
                switch (ReportType)
                {
                    case ReportTypeOptions.BeamReport:
                        dtView.Columns["StandardFloor"].Caption = "标准层号";
                        dtView.Columns["SerialNo"].Caption = "梁号";
                        dtView.Columns["SerialCount"].Caption = "同号梁数";
                        dtView.Columns["ConcreteVolume"].Caption = "梁混凝土量m³";
                        dtView.Columns["TotalConcreteVolume"].Caption = "同号梁混凝土量m³";

                        TextAlignList["StandardFloor"] = TextAlignOptions.Conter;
                        TextAlignList["SerialNo"] = TextAlignOptions.Conter;
                        TextAlignList["SerialCount"] = TextAlignOptions.Conter;
                        TextAlignList["StrideCount"] = TextAlignOptions.Conter;

                        SetFieldFormat("ConcreteVolume", "F3");
                        SetFieldFormat("TotalConcreteVolume", "F3");
                        SetFieldFormat("TotalLength", "F2");

                        break;
                    case ReportTypeOptions.ColumnReport:
                        dtView.Columns["StandardFloor"].Caption = "结构层号";
                        dtView.Columns["SerialNo"].Caption = "柱号";
                        dtView.Columns["SerialCount"].Caption = "同号柱数";
                        dtView.Columns["ConcreteVolume"].Caption = "柱混凝土量m³";
                        dtView.Columns["TotalConcreteVolume"].Caption = "同号柱混凝土量m³";
                        // Column reports drop only StrideCount, so SerialCount still shows the
                        // number of same-numbered columns.
                        dtView.Columns.Remove("StrideCount");

                        TextAlignList["StandardFloor"] = TextAlignOptions.Conter;
                        TextAlignList["SerialNo"] = TextAlignOptions.Conter;
                        TextAlignList["SerialCount"] = TextAlignOptions.Conter;

                        SetFieldFormat("ConcreteVolume", "F3");
                        SetFieldFormat("TotalConcreteVolume", "F3");
                        SetFieldFormat("TotalLength", "F2");
                        break;
                    case ReportTypeOptions.WallReport:
                        dtView.Columns["StandardFloor"].Caption = "结构层号";
                        dtView.Columns["SerialNo"].Caption = "构件号";
                        dtView.Columns["ConcreteVolume"].Caption = "构件混凝土量m³";
                        // Wall reports drop both same-number columns and the count, keeping only
                        // the single member's volume.
                        dtView.Columns.Remove("TotalConcreteVolume");
                        dtView.Columns.Remove("StrideCount");
                        dtView.Columns.Remove("SerialCount");

                        TextAlignList["StandardFloor"] = TextAlignOptions.Conter;
                        TextAlignList["SerialNo"] = TextAlignOptions.Conter;

                        SetFieldFormat("ConcreteVolume", "F3");
                        SetFieldFormat("TotalLength", "F2");
                        break;
                    case ReportTypeOptions.SlabReport:
                        dtView.Columns["StandardFloor"].Caption = "结构层号";
                        dtView.Columns["SerialNo"].Caption = "钢筋索引号";
                        // Slab reports reuse SerialCount as the rebar count and drop both volume
                        // columns.
                        dtView.Columns["SerialCount"].Caption = "钢筋根数";

                        dtView.Columns.Remove("ConcreteVolume");
                        dtView.Columns.Remove("TotalConcreteVolume");
                        dtView.Columns.Remove("StrideCount");

                        TextAlignList["StandardFloor"] = TextAlignOptions.Conter;
                        TextAlignList["SerialNo"] = TextAlignOptions.Conter;

                        SetFieldFormat("TotalLength", "F2");

                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ex.StackTrace);
            }
        }

        #endregion

        /// <summary>
        /// 子类须实现此方法
        /// </summary>
        /// <param name="ProjectRow"></param>
        /// <param name="SerialDb"></param>
        /// <returns></returns>
        public virtual SerialDataBase.BeamRebarCLengthDataRow GetNewRow(DataRow ProjectRow, SerialDataBase SerialDb)
        {
            // Returns a new detached row; whether it joins the table is up to the caller or an
            // override.
            return SerialDb.BeamRebarCLengthData.NewBeamRebarCLengthDataRow();
        }
    }
}
