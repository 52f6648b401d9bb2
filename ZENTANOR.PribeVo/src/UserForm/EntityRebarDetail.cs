/*
 * Builds a rebar detail grid with one output row per project row, copying rebar fields into the
 * typed BeamSNData table and converting length and image values. For beam reports the floor label
 * may get a W suffix, and the same-number count comes from BeamDealData.GetBeamGeneral. That count
 * and the component count multiply the totals passed to AddSumValue. Captions depend on
 * ReportType, and the table goes to CreateGrid on PlParent1, which the constructor sets to the
 * form itself, before being kept in dtData.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZENTANOR.EvlaTo;
using ZENTANOR.DotNetDll;
using ZENTANOR.PribeVo.DataModel;

namespace ZENTANOR.PribeVo.UserForm
{
    public class EntityRebarDetail : GridBase
    {
        protected DataTable dtData;
        protected int intBeamIsadd;//梁W层
        public EntityRebarDetail()
        {

            PlParent1 = this;

        }

        #region OldMethod
        protected void InitViewer(DataRow[] drProjects)
        {
            // These alignment keys are added before the try block, so an exception here is not
            // caught by this method.
            TextAlignList.Add("StandardFloor", TextAlignOptions.Conter);
            TextAlignList.Add("SerialNo", TextAlignOptions.Conter);
            TextAlignList.Add("RebarOrder", TextAlignOptions.Conter);
            TextAlignList.Add("RebarGrade", TextAlignOptions.Conter);
            TextAlignList.Add("RebarDia", TextAlignOptions.Conter);

            string ColumnA = string.Empty;
            string ColumnB = string.Empty;
            string ColumnC = string.Empty;
            // Report types not listed leave ColumnC empty, so reading the floor column fails
            // inside the loop and the message box reports it.
            switch (ReportType)
            {
                case ReportTypeOptions.BeamReport:
                    ColumnA = "梁号";
                    ColumnB = "标准层号";
                    ColumnC = "StandardFloor";
                    break;
                case ReportTypeOptions.ColumnReport:
                    ColumnA = "柱号";
                    ColumnB = "结构层号";
                    ColumnC = "StructFloor";
                    break;
                case ReportTypeOptions.WallReport:
                    ColumnA = "构件号";
                    ColumnB = "结构层号";
                    ColumnC = "StructFloor";
                    break;
                case ReportTypeOptions.SlabReport:
                    ColumnA = "钢筋索引";
                    ColumnB = "结构层号";
                    ColumnC = "StructFloor";
                    break;
            }
            try
            {
                SerialDataBase entSerialDataBase = new SerialDataBase();
                DataRow dr;
                DataTable dt = entSerialDataBase.BeamSNData;
                ((DataColumn)dt.Columns["CountImage"]).DataType = typeof(System.Drawing.Image);
                int intRebarCount = 0;
                double douPerLength = 0;
                double douPerWeight = 0;
                int IsAdd = 0;      //梁W层标识码
                // Count carries over between rows. If a row has no Count column, the previous
                // row's value is used. SameCount is 1 when no beam summary is found.
                int Count = 1;     //梁构件编号数量
                int SameCount = 1;     //梁同号梁数量

                #region 读取已有钢筋明细数据
                foreach (DataRow drProject in drProjects)
                {
                    if (drProject.Table.Columns.Contains("Count"))
                    {
                        Count = StringExt.ToInt(drProject["Count"].ToString());
                    }
                    intRebarCount = (int)drProject["RebarCount"];
                    // TotalLength is divided by 1000 while TotalWeight is used as read; for
                    // example, 12500 becomes 12.5.
                    douPerLength = (double)drProject["TotalLength"] / 1000;
                    douPerWeight = (double)drProject["TotalWeight"];
                    dr = entSerialDataBase.BeamSNData.NewRow();

                    #region 梁相关的数据
                    if (ReportType == ReportTypeOptions.BeamReport)
                    {
                        // IsAdd must be stored as int; a nonzero value appends W to the floor
                        // label.
                        IsAdd = (int)drProject["IsAdd"];
                        if (IsAdd == 0)
                        {
                            dr["StandardFloor"] = drProject[ColumnC];
                        }
                        else
                        {
                            dr["StandardFloor"] = drProject[ColumnC] + "W";
                        }
                        // The beam summary is looked up by the floor parsed as an integer plus
                        // IsAdd, and its SameCount applies to this row, or 1 when none is
                        // returned. Non-beam reports keep SameCount at 1.
                        DataRow dr0 = BeamDealData.GetBeamGeneral(StringExt.ToInt(drProject[ColumnC].ToString()), IsAdd);
                        if (dr0 != null)
                        {
                            SameCount = (int)dr0["SameCount"];
                        }
                        else
                        {
                            SameCount = 1;
                        }
                    }
                    #endregion
                    else
                    {
                        dr["StandardFloor"] = drProject[ColumnC];
                    }
                    dr["SerialNo"] = drProject["SerialNo"];
                    dr["Count"] = Count;
                    dr["SameCount"] = SameCount;
                    dr["RebarOrder"] = drProject["RebarOrder"];
                    dr["RebarGrade"] = drProject["RebarGrade"];
                    dr["RebarDia"] = drProject["RebarDia"];
                    dr["CountImage"] = LoadImage(drProject["CountImage"]);
                    dr["PerLength"] = drProject["PerLength"];
                    dr["RebarCount"] = intRebarCount;
                    dr["TotalLength"] = douPerLength;
                    // The per-item weight is total weight over rebar count, stored as text with
                    // two decimals. A RebarCount of 0 gives a non-finite value rather than an
                    // exception.
                    dr["PerWeight"] = (douPerWeight / intRebarCount).ToString("F2");
                    dr["TotalWeight"] = douPerWeight;
                    dr["RebarDivision"] = drProject["RebarDivision"];
                    entSerialDataBase.BeamSNData.Rows.Add(dr);
                    // Row cells stay per item, but the sums scale by both counts; for example,
                    // RebarCount 4, Count 2 and SameCount 3 add 24.
                    AddSumValue("RebarCount", intRebarCount * Count * SameCount);
                    AddSumValue("TotalLength", douPerLength * Count * SameCount);
                    AddSumValue("TotalWeight", douPerWeight * Count * SameCount);
                }
                #endregion
                dt.Columns["StandardFloor"].Caption = ColumnB;
                dt.Columns["SerialNo"].Caption = ColumnA;

                SetFieldFormat("PerWeight", "F2");
                SetFieldFormat("TotalWeight", "F2");
                SetFieldFormat("TotalLength", "F2");
                CreateGrid(dt, PlParent1);
                // dtData is assigned only when the build reaches its end without an exception.
                dtData = dt;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ex.StackTrace);
            }
        }
        #endregion
    }
}
