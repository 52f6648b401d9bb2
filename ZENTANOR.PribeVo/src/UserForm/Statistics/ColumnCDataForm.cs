using System.Data;
using System.Linq;
using ZENTANOR.PribeVo.DataModel;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 结构层柱钢筋汇总表：每个柱号一行，按级别直径分列
    /// </summary>
    public class ColumnCDataForm : EntityCDataForm
    {
        private readonly int m_StructFloor;

        public ColumnCDataForm(int StructFloor)
        {
            m_StructFloor = StructFloor;
            Text = "结构层柱钢筋汇总表";
            StatisticsPages.Add(this, "钢筋长度", "钢筋重量");
            ReportType = ReportTypeOptions.ColumnReport;
            DataRow[] drProjects = ColumnDealData.GetColumnProjects(StructFloor.ToString());
            InitReportViewer(drProjects, TotalType.Length);
            InitReportViewer(drProjects, TotalType.Weight);
        }

        public override SerialDataBase.BeamRebarCLengthDataRow GetNewRow(DataRow ProjectRow, SerialDataBase SerialDb)
        {
            string strSerialNo = ProjectRow["SerialNo"].ToString();
            SerialDataBase.BeamRebarCLengthDataRow row = SerialTable[strSerialNo] as SerialDataBase.BeamRebarCLengthDataRow;
            if (row == null)
            {
                row = SerialDb.BeamRebarCLengthData.NewBeamRebarCLengthDataRow();
                row["StandardFloor"] = m_StructFloor.ToString();
                row["SerialNo"] = strSerialNo;
                row["SerialCount"] = (int)ProjectRow["Count"];
                DataRow drColumn = ColumnDealData.GetColumns(m_StructFloor).FirstOrDefault(r => r["SerialNo"].ToString() == strSerialNo);
                double dVolume = drColumn == null ? 0 : (double)drColumn["ConcreteVolume"];
                row["ConcreteVolume"] = dVolume;
                row["TotalConcreteVolume"] = dVolume * (int)ProjectRow["Count"];
                SerialDb.BeamRebarCLengthData.Rows.Add(row);
                SerialTable[strSerialNo] = row;
            }
            return row;
        }

        /// <summary>
        /// 同号柱的合计：单柱用量乘以同号柱数
        /// </summary>
        public override double GetTotalValue(DataRow ProjectRow, string strSourceDataField)
        {
            return (double)ProjectRow[strSourceDataField] * (int)ProjectRow["Count"];
        }
    }
}
