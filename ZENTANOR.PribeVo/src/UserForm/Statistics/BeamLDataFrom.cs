using System.Data;
using System.Linq;
using static ZENTANOR.PribeVo.DataModel.SerialDataBase;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 全楼梁钢筋汇总表：每个标准层一行，用量乘以该标准层代表的楼层数
    /// </summary>
    public class BeamLDataFrom : EntityLDataForm
    {
        public BeamLDataFrom()
        {
            Text = "全楼梁钢筋汇总表";
            StatisticsPages.Add(this, "钢筋长度", "钢筋重量");
            ReportType = ReportTypeOptions.BeamReport;
            DataRow[] drProjects = BeamDealData.getBeamProject();
            InitViewer(drProjects, TotalType.Length, true);
            InitViewer(drProjects, TotalType.Weight, true);
        }

        public override BeamRebarLDataRow GetNewRow(DataRow ProjectRow, BeamRebarLDataDataTable dtRebarLData)
        {
            int intFloor = (int)ProjectRow["StandardFloor"];
            int intIsAdd = (int)ProjectRow["IsAdd"];
            string strKey = intFloor + "-" + intIsAdd;
            BeamRebarLDataRow row = SerialTable[strKey] as BeamRebarLDataRow;
            if (row == null)
            {
                row = dtRebarLData.NewBeamRebarLDataRow();
                row.Floor = StatisticsPages.BeamFloor(intFloor, intIsAdd);
                row["ConcreteVolume"] = BeamDealData.GetBeam(intFloor, intIsAdd).Sum(r => (double)r["ConcreteVolume"] * (int)r["Count"]) * StatisticsPages.SameCount(ProjectRow);
                dtRebarLData.Rows.Add(row);
                SerialTable[strKey] = row;
            }
            return row;
        }

        public override double GetTotalValue(DataRow ProjectRow, string strSourceDataField)
        {
            return (double)ProjectRow[strSourceDataField] * (int)ProjectRow["Count"] * StatisticsPages.SameCount(ProjectRow);
        }
    }
}
