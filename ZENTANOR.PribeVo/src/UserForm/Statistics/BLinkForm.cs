using System.Data;
using ZENTANOR.PribeVo.DataModel;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 标准层钢筋接头汇总表：按直径统计当前接头方式的接头个数与长度
    /// </summary>
    public class BLinkForm : EntityLinkForm
    {
        public BLinkForm(int StandardFloor, int IsAdd)
            : this("标准层钢筋接头汇总表", BeamDealData.getBeamProject(StandardFloor, IsAdd))
        {
        }

        protected BLinkForm(string strTitle, DataRow[] drProjects)
        {
            Text = strTitle;
            StatisticsPages.Add(this, "接头个数", "接头长度");
            ReportType = ReportTypeOptions.BeamReport;
            InitLinkType(drProjects);
            InitLinkLength(drProjects);
        }

        /// <summary>
        /// 一行工程量代表的钢筋根数：每根钢筋数乘以同号梁数
        /// </summary>
        protected virtual int GetBarCount(DataRow drProject)
        {
            return (int)drProject["RebarCount"] * (int)drProject["Count"];
        }

        public override SerialDataBase.BLinkTypeRow GetCurrentTypeRow(DataRow drProject, SerialDataBase.BLinkTypeDataTable LinkTable)
        {
            return AddLink(drProject, LinkTable, (int)drProject["TieinCount"]);
        }

        public override SerialDataBase.BLinkTypeRow GetCurrentLengthRow(DataRow drProject, SerialDataBase.BLinkTypeDataTable LinkTable)
        {
            return AddLink(drProject, LinkTable, (int)System.Math.Round((double)drProject["TieinLen"]));
        }

        /// <summary>
        /// 把该行的值（每根）乘以根数，加到同直径的行上
        /// </summary>
        private SerialDataBase.BLinkTypeRow AddLink(DataRow drProject, SerialDataBase.BLinkTypeDataTable LinkTable, int intPerBar)
        {
            double dDia = (double)drProject["RebarDia"];
            SerialDataBase.BLinkTypeRow row = rowList[dDia] as SerialDataBase.BLinkTypeRow;
            if (row == null)
            {
                row = LinkTable.NewBLinkTypeRow();
                row["RebarDia"] = dDia;
                row[strBLinkTypeField] = 0;
                LinkTable.Rows.Add(row);
                rowList[dDia] = row;
            }
            int intValue = intPerBar * GetBarCount(drProject);
            row[strBLinkTypeField] = (int)row[strBLinkTypeField] + intValue;
            row.SubTotal += intValue;
            return row;
        }
    }
}
