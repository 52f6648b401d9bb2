/*
 * Builds a concrete volume grid for beams, columns or slabs from project rows. InitViewer creates
 * a typed BeamBetonDetail table and removes the columns the current ReportType does not use. Beam
 * rows are merged by consecutive SerialNo, while column and slab rows map one to one. Same-number
 * volumes go to AddSumValue, and the table is shown through CreateGrid on PlParent1, which the
 * constructor sets to the form itself. ConcreteGrade and intBeamIsadd are read from fields, so
 * they must hold the wanted values before InitViewer runs.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZENTANOR.DotNetDll;
using ZENTANOR.PribeVo.DataModel;
namespace ZENTANOR.PribeVo.UserForm
{
    public class EntityConcreteForm : GridBase
    {
        /// <summary>
        /// Nonzero appends a W to every beam row's floor label; zero leaves the label as read.
        /// </summary>
        protected int intBeamIsadd;//梁W层
        protected DataTable dtData;
        /// <summary>
        /// Copied unchanged into every output row; no per-row grade is read from the source.
        /// </summary>
        protected string ConcreteGrade = "";
        public EntityConcreteForm()
        {
            PlParent1 = this;
        }
        #region OldMethod

        /// <summary>
        /// 初始化报表
        /// </summary>
        /// <param name="drProjects"></param>
        protected void InitViewer(DataRow[] drProjects)
        {
            string ReportTitle = string.Empty;
            string BeamWidth = string.Empty;
            string BeamHeight = string.Empty;

            try
            {
                // Alignment keys are added before the report type is known; the slab case later
                // removes the two whose columns it drops.
                TextAlignList.Add("StandardFloor", TextAlignOptions.Conter);
                TextAlignList.Add("SerialNo", TextAlignOptions.Conter);
                TextAlignList.Add("SerialCount", TextAlignOptions.Conter);
                TextAlignList.Add("ClassType", TextAlignOptions.Conter);
                TextAlignList.Add("ConcreteGrade", TextAlignOptions.Conter);

                //声明本地数据源
                SerialDataBase.BeamBetonDetailDataTable entBetonDetail = new SerialDataBase.BeamBetonDetailDataTable();
                SerialDataBase.BeamBetonDetailRow ConcreteDataRow = null;

                string strBeamSerialNo;

                switch (ReportType)
                {
                    case ReportTypeOptions.BeamReport:
                        #region 梁
                        // Beams read the floor from StandardFloor and the size from Width and
                        // Height, and hide StrideNo, Span and TotalConcreteVolume.
                        ReportTitle = "StandardFloor";
                        BeamWidth = "Width";
                        BeamHeight = "Height";
                        entBetonDetail.Columns.Remove("StrideNo");
                        entBetonDetail.Columns.Remove("Span");
                        entBetonDetail.Columns.Remove("TotalConcreteVolume");
                        strBeamSerialNo = "";

                        foreach (DataRow drProject in drProjects)
                        {
                            strBeamSerialNo = drProject["SerialNo"].ToString();

                            // Grouping relies on input order: a new output row starts whenever
                            // SerialNo differs from the previous row's. Rows with the same
                            // SerialNo must therefore be adjacent, or they become separate rows.
                            if (ConcreteDataRow == null || ConcreteDataRow.SerialNo != strBeamSerialNo)
                            {
                                // Before a new group starts, the previous one is rounded to three
                                // decimals and its AllConcreteVolume goes to AddSumValue. A
                                // group's total is reported only when the group closes.
                                if (ConcreteDataRow != null)
                                {
                                    ConcreteDataRow.ConcreteVolume = Math.Round(ConcreteDataRow.ConcreteVolume, 3);
                                    ConcreteDataRow.AllConcreteVolume = Math.Round(ConcreteDataRow.AllConcreteVolume, 3);
                                    AddSumValue("AllConcreteVolume", ConcreteDataRow.AllConcreteVolume);
                                }

                                ConcreteDataRow = entBetonDetail.NewBeamBetonDetailRow();
                                if (intBeamIsadd == 0)
                                {
                                    ConcreteDataRow.StandardFloor = drProject[ReportTitle].ToString();
                                }
                                else
                                {
                                    ConcreteDataRow.StandardFloor = drProject[ReportTitle].ToString() + "W";
                                }
                                ConcreteDataRow.SerialNo = drProject["SerialNo"].ToString();
                                ConcreteDataRow.ClassType = drProject["ClassType"].ToString();
                                // Count must be stored as int, and volume and sizes as double.
                                // Otherwise the unboxing casts throw and the whole report ends in
                                // the catch below.
                                ConcreteDataRow.SerialCount = (int)drProject["Count"];
                                ConcreteDataRow.ConcreteGrade = ConcreteGrade;
                                ConcreteDataRow.Width = Math.Round((double)drProject[BeamWidth], 2);
                                ConcreteDataRow.Height = Math.Round((double)drProject[BeamHeight], 2);
                                ConcreteDataRow.ConcreteVolume = Math.Round((double)drProject["ConcreteVolume"], 3);
                                // The same-number volume is the single volume times the count; for
                                // example, 0.5 with Count 2 gives 1.0.
                                ConcreteDataRow.AllConcreteVolume = Math.Round(ConcreteDataRow.ConcreteVolume * ConcreteDataRow.SerialCount, 3);
                                entBetonDetail.Rows.Add(ConcreteDataRow);
                            }
                            else
                            {
                                // Later rows of a group add their volume to ConcreteVolume and
                                // their volume times their own Count to AllConcreteVolume.
                                // SerialCount, width and height keep the first row's values. For
                                // example, a second row of 0.25 with Count 3 turns 0.5 and 1.0
                                // into 0.75 and 1.75.
                                ConcreteDataRow.ConcreteVolume += (double)drProject["ConcreteVolume"];
                                ConcreteDataRow.AllConcreteVolume += ((double)drProject["ConcreteVolume"]) * ((int)drProject["Count"]);
                            }
                        }

                        // The last group is never followed by a SerialNo change, so it is closed
                        // here. An empty input leaves ConcreteDataRow null and adds nothing.
                        if (ConcreteDataRow != null)
                        {
                            ConcreteDataRow.ConcreteVolume = Math.Round(ConcreteDataRow.ConcreteVolume, 3);
                            ConcreteDataRow.AllConcreteVolume = Math.Round(ConcreteDataRow.AllConcreteVolume, 3);
                            AddSumValue("AllConcreteVolume", ConcreteDataRow.AllConcreteVolume);
                        }
                        // The beam case sets no captions, unlike the column and slab cases.
                        SetFieldFormat("ConcreteVolume", "F3");
                        SetFieldFormat("AllConcreteVolume", "F3");
                        #endregion
                        break;
                    case ReportTypeOptions.ColumnReport:
                        #region 柱
                        ReportTitle = "StructFloor";
                        BeamWidth = "B";
                        BeamHeight = "H";
                        entBetonDetail.Columns.Remove("TotalConcreteVolume");
                        entBetonDetail.Columns.Remove("StrideNo");
                        entBetonDetail.Columns.Remove("Span");
                        // Each column row becomes one output row, and its same-number volume goes
                        // to AddSumValue at once.
                        foreach (DataRow drProject in drProjects)
                        {
                            ConcreteDataRow = entBetonDetail.NewBeamBetonDetailRow();
                            ConcreteDataRow.StandardFloor = drProject[ReportTitle].ToString();
                            ConcreteDataRow.SerialNo = drProject["SerialNo"].ToString();
                            ConcreteDataRow.ClassType = drProject["ClassType"].ToString();
                            ConcreteDataRow.SerialCount = (int)drProject["Count"];
                            ConcreteDataRow.ConcreteGrade = ConcreteGrade;
                            ConcreteDataRow.Width = Math.Round((double)drProject[BeamWidth], 2);
                            ConcreteDataRow.Height = Math.Round((double)drProject[BeamHeight], 2);
                            ConcreteDataRow.ConcreteVolume = Math.Round((double)drProject["ConcreteVolume"], 3);
                            ConcreteDataRow.AllConcreteVolume = Math.Round(ConcreteDataRow.ConcreteVolume * ConcreteDataRow.SerialCount, 3);
                            entBetonDetail.Rows.Add(ConcreteDataRow);
                            AddSumValue("AllConcreteVolume", ConcreteDataRow.AllConcreteVolume);
                        }
                        entBetonDetail.Columns["StandardFloor"].Caption = "结构层号";
                        entBetonDetail.Columns["SerialNo"].Caption = "柱号";
                        entBetonDetail.Columns["ClassType"].Caption = "柱型";
                        entBetonDetail.Columns["SerialCount"].Caption = "同号柱数";
                        entBetonDetail.Columns["Width"].Caption = "柱宽";
                        entBetonDetail.Columns["Height"].Caption = "柱高";
                        entBetonDetail.Columns["ConcreteVolume"].Caption = "柱砼量m³";
                        entBetonDetail.Columns["AllConcreteVolume"].Caption = "同号柱砼量m³";

                        SetFieldFormat("ConcreteVolume", "F3");
                        SetFieldFormat("AllConcreteVolume", "F3");
                        #endregion
                        break;
                    case ReportTypeOptions.SlabReport:
                        #region 板
                        {
                            // Slab rows take FloorRange as the floor and SlabNo as the number.
                            // They drop the count, size and same-number columns, and pass nothing
                            // to AddSumValue.
                            TextAlignList.Remove("SerialCount");
                            TextAlignList.Remove("ClassType");
                            ReportTitle = "FloorRange";

                            entBetonDetail.Columns.Remove("ClassType");
                            entBetonDetail.Columns.Remove("SerialCount");
                            entBetonDetail.Columns.Remove("Width");
                            entBetonDetail.Columns.Remove("Height");
                            entBetonDetail.Columns.Remove("AllConcreteVolume");
                            entBetonDetail.Columns.Remove("TotalConcreteVolume");
                            entBetonDetail.Columns.Remove("StrideNo");
                            entBetonDetail.Columns.Remove("Span");
                            foreach (DataRow drProject in drProjects)
                            {
                                ConcreteDataRow = entBetonDetail.NewBeamBetonDetailRow();
                                ConcreteDataRow.StandardFloor = drProject[ReportTitle].ToString();
                                ConcreteDataRow.SerialNo = drProject["SlabNo"].ToString();
                                ConcreteDataRow.ConcreteGrade = ConcreteGrade;
                                ConcreteDataRow.ConcreteVolume = Math.Round((double)drProject["ConcreteVolume"], 3);
                                entBetonDetail.Rows.Add(ConcreteDataRow);
                            }
                            entBetonDetail.Columns["StandardFloor"].Caption = "结构层号";
                            entBetonDetail.Columns["SerialNo"].Caption = "板号";
                            entBetonDetail.Columns["ConcreteVolume"].Caption = "板砼量m³";
                            SetFieldFormat("ConcreteVolume", "F3");
                        }
                        #endregion
                        break;
                }
                // Report types not matched above arrive here with no rows and no columns removed,
                // so an empty grid is built.
                CreateGrid(entBetonDetail, this.PlParent1);
                // dtData is set only after CreateGrid returns, so a failure anywhere leaves its
                // previous value.
                dtData = entBetonDetail;
            }
            catch (Exception e)
            {
                // Any exception, such as a missing column or a failed cast, is shown with its
                // stack trace.
                MessageBox.Show(e.Message + e.StackTrace);
            }
        }
        #endregion
    }
}
