using System.Data;
using System.Linq;
using static ZENTANOR.PribeVo.DataModel.SerialDataBase;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 全楼柱钢筋汇总表：每个结构层一行
    /// </summary>
    public class ColumnLDataForm : EntityLDataForm
    {
        public ColumnLDataForm()
        {
            Text = "全楼柱钢筋汇总表";
            StatisticsPages.Add(this, "钢筋长度", "钢筋重量");
            ReportType = ReportTypeOptions.ColumnReport;
            DataRow[] drProjects = ColumnDealData.GetColumnProjects();
            InitViewer(drProjects, TotalType.Length, true);
            InitViewer(drProjects, TotalType.Weight, true);
        }

        public override BeamRebarLDataRow GetNewRow(DataRow ProjectRow, BeamRebarLDataDataTable dtRebarLData)
        {
            int intFloor = (int)ProjectRow["StructFloor"];
            BeamRebarLDataRow row = SerialTable[intFloor] as BeamRebarLDataRow;
            if (row == null)
            {
                row = dtRebarLData.NewBeamRebarLDataRow();
                row.Floor = intFloor.ToString();
                // 本层柱混凝土量：单柱量乘同号柱数
                row["ConcreteVolume"] = ColumnDealData.GetColumns(intFloor).Sum(r => (double)r["ConcreteVolume"] * (int)r["Count"]);
                dtRebarLData.Rows.Add(row);
                SerialTable[intFloor] = row;
            }
            return row;
        }

        public override double GetTotalValue(DataRow ProjectRow, string strSourceDataField)
        {
            return (double)ProjectRow[strSourceDataField] * (int)ProjectRow["Count"];
        }
    }
}
